using System.Collections.Generic;
using Autodesk.C4R.Client.Entities;
using Autodesk.C4R.Client.Forge.Model.Generic;
using Autodesk.Extensions;

namespace Autodesk.C4R.Client.Forge.Model
{
    /// <summary>
    /// The response from a get projects request
    /// </summary>
    /// <seealso cref="Autodesk.Bcg.Net.Http.RestServiceResponse"/>
    public class GetProjectsResponse : JsonApiResponse
    {
        /// <summary>
        /// Holds only the page selected by the request's PageParams.
        /// </summary>
        public IEnumerable<Project> Projects { get; set; }

        public Maybe<PageParams> PreviousPage { get; set; }

        /// <summary>
        /// Parameters for the following page, fed back as the request's PageParams.
        /// </summary>
        public Maybe<PageParams> NextPage { get; set; }
    }
}
