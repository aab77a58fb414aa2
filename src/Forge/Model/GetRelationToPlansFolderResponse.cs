using Autodesk.Bcg.Net.Http;

namespace Autodesk.C4R.Client.Forge.Model
{
    ///  <summary>
    /// The response from a get relation to Plans folder request
    ///  </summary>
    public class GetRelationToPlansFolderResponse : RestServiceResponse
    {
        /// <summary>
        /// Filled by name from the reply body, and left as it is when the body lacks the field.
        /// </summary>
        public string FolderId { get; set; }

        /// <summary>
        /// True when the folder is the Plans folder or lies under it. It stays false if the reply
        /// omits the field.
        /// </summary>
        public bool IsPlansFolderOrDescendantOf { get; set; }

        ///  <summary>
        /// Initializes a new instance of the <see cref="GetRelationToPlansFolderResponse" /> class.
        ///  </summary>
        public GetRelationToPlansFolderResponse()
        {
        }
    }
}
