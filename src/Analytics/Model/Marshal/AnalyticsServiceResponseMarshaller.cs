/*
 * Fills an analytics response by reading the reply body as text and copying its JSON properties
 * onto the new response object with Json.NET, using the formatter's serializer settings.
 */
using System.Net.Http;
using System.Threading.Tasks;
using Autodesk.Bcg.Net.Http;
using Newtonsoft.Json;

namespace Autodesk.C4R.Client.Analytics.Model.Marshal
{
    internal class AnalyticsServiceResponseMarshaller : RestServiceResponseMarshaller<AnalyticsServiceResponse>
    {
        protected override async Task MarshalAsync(AnalyticsServiceResponse output, HttpResponseMessage input)
        {
            JsonConvert.PopulateObject(await input.Content.ReadAsStringAsync().ConfigureAwait(false), output, Formatters.JsonFormatter.SerializerSettings);
        }
    }
}
