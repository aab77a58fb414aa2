using Autodesk.C4R.Client.Forge.Model.Generic;

namespace Autodesk.C4R.Client.Forge.Model
{
    /// <summary>
    /// The request used to get a list of hubs
    /// </summary>
    public class GetHubsRequest : ForgeBasedRequest
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="GetHubsRequest" /> class.
        /// </summary>
        public GetHubsRequest()
        {
        }
    }
}
