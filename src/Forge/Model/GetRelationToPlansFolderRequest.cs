using Autodesk.C4R.Client.Forge.Model.Generic;
using Autodesk.Extensions;

namespace Autodesk.C4R.Client.Forge.Model
{
    ///  <summary>
    /// The request used to get the relation of a folder to the Plans folder
    ///  </summary>
    public class GetRelationToPlansFolderRequest : FolderBasedRequest
    {
        ///  <summary>
        /// Initializes a new instance of the <see cref="GetRelationToPlansFolderRequest"/> class.
        ///  </summary>
        public GetRelationToPlansFolderRequest()
        {
        }

        ///  <summary>
        /// Initializes a new instance of the <see cref="GetRelationToPlansFolderRequest"/> class.
        ///  </summary>
        /// <param name="projectId">The project id.</param>
        /// <param name="folderUrn">The folder urn.</param>
        public GetRelationToPlansFolderRequest(string projectId, Urn folderUrn)
        {
            // Both values end up in the request path. With the parameterless constructor they must
            // be set before marshalling, because a null FolderUrn throws there.
            ProjectId = projectId;
            FolderUrn = folderUrn;
        }
    }
}
