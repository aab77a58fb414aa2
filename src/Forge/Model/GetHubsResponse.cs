using System.Collections.Generic;
using Autodesk.C4R.Client.Forge.Model.Generic;

namespace Autodesk.C4R.Client.Forge.Model
{
    /// <summary>
    /// The response from a get hubs request
    /// </summary>
    /// <seealso cref="Autodesk.Bcg.Net.Http.RestServiceResponse"/>
    public class GetHubsResponse : JsonApiResponse
    {
        /// <summary>
        /// Filled from the reply by GetHubsResponseMarshaller.
        /// </summary>
        public IEnumerable<Hub> Hubs { get; set; }
    }
}
