using System.Collections.Generic;
using Autodesk.C4R.Client.Forge.Model.Generic;

namespace Autodesk.C4R.Client.Forge.Model
{
    /// <summary>
    /// The response from a get top folders request
    /// </summary>
    /// <seealso cref="Autodesk.Bcg.Net.Http.RestServiceResponse"/>
    public class GetTopFoldersResponse : JsonApiResponse
    {
        /// <summary>
        /// Filled from the reply by GetTopFoldersResponseMarshaller. The request's ProjectFilesOnly
        /// flag narrows it.
        /// </summary>
        public IEnumerable<Folder> Folders { get; set; }
    }
}
