/*
 * Serializes a JSON:API document into HTTP request content for marshallers of ForgeBasedRequest
 * types. CreateJsonApiContent serializes the document to a string, then wraps its UTF-8 bytes and
 * labels them with the JSON:API media type.
 */
using Autodesk.Bcg.Net.Http;
using Autodesk.C4R.Client.Forge.Model.Generic;
using Autodesk.JsonApi.Model;
using Autodesk.JsonApi.Serialization;
using Newtonsoft.Json;
using System.IO;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;

namespace Autodesk.C4R.Client.Forge.Model.Marshal
{
    internal class ForgeDmRequestMarshaller<TOutput> : RestServiceRequestMarshaller<TOutput>
        where TOutput : ForgeBasedRequest
    {
        protected ForgeDmRequestMarshaller() { }

        /// <summary>
        /// Create a JsonContent with specific Json-Api document.
        /// </summary>
        /// <param name="apiDocument">A Json-Api document.</param>
        protected HttpContent CreateJsonApiContent(ApiDocument apiDocument)
        {
            // The serializer is built on each call; null members are left out of the body instead
            // of being written as JSON null.
            var serializer = JsonSerializer.CreateDefault(new JsonSerializerSettings
            {
                NullValueHandling = NullValueHandling.Ignore,
                Converters = { new DocumentJsonConverter() }
            });

            var sb = new StringBuilder();
            using (var sw = new StringWriter(sb))
            {
                serializer.Serialize(sw, apiDocument);
            }
            var content = new ByteArrayContent(new UTF8Encoding().GetBytes(sb.ToString()));
            // The response marshaller checks for this same media type before parsing an error
            // body.
            content.Headers.ContentType = new MediaTypeHeaderValue("application/vnd.api+json");
            return content;
        }
    }
}
