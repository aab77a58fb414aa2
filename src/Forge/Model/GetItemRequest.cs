using Autodesk.C4R.Client.Forge.Model.Generic;
using Autodesk.Extensions;

namespace Autodesk.C4R.Client.Forge.Model
{
    /// <summary>
    /// The request used to get a specific item
    /// </summary>
    public class GetItemRequest : ProjectBasedRequest
    {
        /// <summary>
        /// The item id
        /// </summary>
        public Urn ItemId { get; set; }

        /// <summary>
        /// Whether to include "path_information" in the response.
        /// </summary>
        public bool IncludePathInProject { get; set; }
    }
}
