/*
 * Fills the relation-to-Plans-folder response by copying matching JSON properties from the raw
 * HTTP body onto it.
 */
using System.Net.Http;
using System.Threading.Tasks;
using Autodesk.Bcg.Net.Http;
using Newtonsoft.Json;

namespace Autodesk.C4R.Client.Forge.Model.Marshal
{
    internal class GetRelationToPlansFolderResponseMarshaller : RestServiceResponseMarshaller<GetRelationToPlansFolderResponse>
    {
        protected override async Task MarshalAsync(GetRelationToPlansFolderResponse output, HttpResponseMessage input)
        {
            // Deserialize the body
            var body = await input.Content.ReadAsStringAsync().ConfigureAwait(false);

            // PopulateObject writes into the existing output instance instead of creating a new
            // one, using the shared JSON formatter settings.
            JsonConvert.PopulateObject(body, output, Formatters.JsonFormatter.SerializerSettings);
        }
    }
}
