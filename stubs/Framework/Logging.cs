// Stand-in for the host framework's diagnostics (Autodesk.Bcg.Diagnostics.Logging), which can't be had here.
using System.Collections.Generic;

namespace Autodesk.Bcg.Diagnostics.Logging
{
    /// <summary>A log entry: its properties and the facets it includes.</summary>
    public class LogItem
    {
        public IDictionary<string, object> Properties { get; } = new Dictionary<string, object>();

        public ISet<string> IncludedFacets { get; } = new HashSet<string>();

        public void AddIncludedFacet(string name)
        {
            IncludedFacets.Add(name);
        }
    }
}
