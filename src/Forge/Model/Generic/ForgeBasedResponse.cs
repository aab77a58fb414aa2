using Autodesk.JsonApi.Model;
using Autodesk.Bcg.Net.Http;

namespace Autodesk.C4R.Client.Forge.Model.Generic
{
    /// <summary>
    /// Document is set while the response is read, including for JSON:API error replies.
    /// </summary>
    public class ForgeBasedResponse : RestServiceResponse
    {
        /// <summary>
        /// The whole response document, including Data as well as Included resources.
        /// </summary>
        public ApiDocument Document { get; internal set; }
    }
}
