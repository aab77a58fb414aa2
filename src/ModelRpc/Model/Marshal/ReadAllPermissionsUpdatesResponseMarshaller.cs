using Autodesk.Bcg.Net.Http;
using Autodesk.Extensions;
using System.Net.Http;
using System.Threading.Tasks;

namespace Autodesk.C4R.Client.ModelRpc.Model.Marshal
{
    /// <summary>
    /// Marshaller for ReadAllPermissionsUpdates operation
    /// </summary>
    public class ReadAllPermissionsUpdatesResponseMarshaller : RestServiceResponseMarshaller<RpcReadAllPermissionsUpdatesResponse>
    {
        /// <summary> Marshals the given input object asynchronously.</summary>
        /// <param name="output">The given output object to marshal.</param>
        /// <param name="input">The input HTTP response object to marshal from.</param>
        /// <returns>A task, which completes upon actual completion of the marshalling of the response.</returns>
        protected override async Task MarshalAsync(RpcReadAllPermissionsUpdatesResponse output, HttpResponseMessage input)
        {
            // The whole body is read as a string and fields are populated onto the existing
            // output, so properties that are absent from the JSON keep their defaults.
            var content = await input.Content.ReadAsStringAsync().ConfigureAwait(false);

            // Uses the JSON formatter's serializer settings so that naming and converters match
            // those of the request side.
            Newtonsoft.Json.JsonConvert.PopulateObject(content, output, this.Formatters.JsonFormatter.SerializerSettings);
        }
    }
}
