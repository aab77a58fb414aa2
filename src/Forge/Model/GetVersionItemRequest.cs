using Autodesk.C4R.Client.Forge.Model.Generic;
using Autodesk.Extensions;

namespace Autodesk.C4R.Client.Forge.Model
{
    /// <summary>
    /// The request used to get a specific version of an item
    /// </summary>
    public class GetVersionItemRequest : ProjectBasedRequest
    {
        /// <summary>
        /// The version id of the item
        /// </summary>
        public Urn VersionId { get; set; }
    }
}
