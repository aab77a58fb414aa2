/*
 * Parses HTTP response bodies as JSON:API documents into ForgeBasedResponse objects. The
 * constructor adds DocumentJsonConverter to the formatter settings that MarshalAsync then builds
 * its serializer from. On success, the virtual Marshal hook lets subclasses map Document into
 * typed data.
 */
using Autodesk.Bcg.Net.Http;
using Autodesk.C4R.Client.Forge.Model.Generic;
using Autodesk.JsonApi.Model;
using Autodesk.JsonApi.Serialization;
using Newtonsoft.Json;
using System;
using System.Net.Http;
using System.Threading.Tasks;
using System.IO;

namespace Autodesk.C4R.Client.Forge.Model.Marshal
{
    internal class ForgeDmResponseMarshaller<TOutput> : RestServiceResponseMarshaller<TOutput>
        where TOutput : ForgeBasedResponse
    {
        protected ForgeDmResponseMarshaller()
        {
            Formatters.JsonFormatter.SerializerSettings.Converters.Add(new DocumentJsonConverter());
        }

        /// <summary>
        /// Marshal a response content to real data object.
        /// </summary>
        /// <param name="output">A response object.</param>
        protected virtual void Marshal(TOutput output)
        {
        }

        protected override async Task MarshalAsync(TOutput output, HttpResponseMessage input)
        {
            var stream = await input.Content.ReadAsStreamAsync().ConfigureAwait(false);
            using (var reader = new JsonTextReader(new StreamReader(stream)))
            {
                var serializer = JsonSerializer.CreateDefault(Formatters.JsonFormatter.SerializerSettings);
                output.Document = serializer.Deserialize<ApiDocument>(reader);
                // On a failure status the document is still stored, so error details stay
                // reachable through Document while Marshal is skipped.
                if (input.IsSuccessStatusCode)
                {
                    Marshal(output);
                }
            }
        }

        protected override async Task SerializeErrorResponseAsync(HttpResponseMessage input, TOutput response)
        {
            // Any missing link in this chain skips document parsing, leaving only the base error
            // handling.
            if (input?.Content?.Headers?.ContentType?.MediaType == "application/vnd.api+json")
            {
                await MarshalAsync(response, input).ConfigureAwait(false);
            }
            await base.SerializeErrorResponseAsync(input, response).ConfigureAwait(false);
        }
    }
}
