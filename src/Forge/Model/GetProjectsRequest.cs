using Autodesk.C4R.Client.Entities;
using Autodesk.C4R.Client.Forge.Model.Generic;

namespace Autodesk.C4R.Client.Forge.Model
{
    /// <summary>
    /// The request used to get a list of projects
    /// </summary>
    public class GetProjectsRequest : HubBasedRequest
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="GetProjectsRequest" /> class.
        /// </summary>
        public GetProjectsRequest()
        {
        }

        /// <summary>
        /// Gets or sets the pagination parameters for the request.
        /// </summary>
        public PageParams PageParams { get; set; }
    }
}
