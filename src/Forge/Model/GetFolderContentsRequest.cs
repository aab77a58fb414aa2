using Autodesk.C4R.Client.Entities;
using Autodesk.C4R.Client.Forge.Model.Generic;

namespace Autodesk.C4R.Client.Forge.Model
{
    /// <summary>
    /// The request used to get folder contents
    /// </summary>
    public class GetFolderContentsRequest : FolderBasedRequest
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="GetFolderContentsRequest" /> class.
        /// </summary>
        public GetFolderContentsRequest()
        {
        }

        /// <summary>
        /// Gets or sets the pagination parameters for the request.
        /// </summary>
        public PageParams PageParams { get; set; }
    }
}
