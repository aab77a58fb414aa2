using Autodesk.C4R.Client.Forge.Model.Generic;

namespace Autodesk.C4R.Client.Forge.Model
{
    /// <summary>
    /// The request used to get top folders
    /// </summary>
    public class GetTopFoldersRequest : HubProjectBasedRequest
    {
        /// <summary> Gets or sets a value indicating whether only project files should be fetched via the projectFilesOnly query parameter. </summary>
        public bool ProjectFilesOnly { get; set; }
    }
}
