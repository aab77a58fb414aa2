namespace Autodesk.C4R.Client.Forge.Model.Marshal
{
   using System.Net.Http;
   using System.Threading.Tasks;
   using System.IO;

   using Autodesk.Bcg.Diagnostics;
   using Autodesk.Bcg.Diagnostics.Logging;
   using Autodesk.Bcg.Net.Http;
   using Autodesk.JsonApi.Model;
   using Autodesk.JsonApi.Serialization;
   using Autodesk.C4R.Client.Forge.Model.Generic;
   using Autodesk.C4R.Client.Diagnostics;

   using Newtonsoft.Json;

   /// <summary>
   /// Base RestService Response Marshal for JSON API response.
   /// </summary>
   /// <typeparam name="TOutput"><see cref="JsonApiResponse"/> inherited response type.</typeparam>
   internal class JsonApiResponseMarshaller<TOutput> : RestServiceResponseMarshaller<TOutput>
      where TOutput : JsonApiResponse
   {
      #region Constructors

      /// <summary>
      /// Protected constructor.
      /// </summary>
      protected JsonApiResponseMarshaller()
      {
         // configure Formatter[JSON] to (de)serialize JSON API assumptions.
         this.Formatters.JsonFormatter.SerializerSettings.Converters.Add(new DocumentJsonConverter());
      }

      #endregion

      #region Methods

      /// <summary>
      /// Fills the response from the already parsed <see cref="JsonApiResponse.Document"/>.
      /// Called by <see cref="MarshalAsync"/> for successful responses only.
      /// </summary>
      /// <param name="output"><typeparamref name="TOutput"/> instance to be filled with marshalled data.</param>
      protected virtual void Marshal(TOutput output)
      {
         // do nothing by default.
      }

      /// <summary>
      /// Asynchronously marshals an <see cref="HttpResponseMessage"/> to fill <typeparamref name="TOutput"/> instance 
      /// that is passed as <paramref name="output"/>.
      /// </summary>
      /// <param name="output">The <typeparamref name="TOutput"/> instance to be marshalled.</param>
      /// <param name="input">The HTTP response message to marshal.</param>
      /// <returns></returns>
      protected override async Task MarshalAsync(TOutput output, HttpResponseMessage input)
      {
         // The body is parsed as a JSON:API document on every status, so error responses also keep
         // their document for the caller.
         using (JsonReader jsonReader = new JsonTextReader(new StreamReader(await input.Content.ReadAsStreamAsync().ConfigureAwait(false))))
         {
            // Reuses the formatter settings so the document converter added in the constructor
            // takes part in reading.
            JsonSerializer jsonSerializer = JsonSerializer.CreateDefault(this.Formatters.JsonFormatter.SerializerSettings);
            output.Document = jsonSerializer.Deserialize<ApiDocument>(jsonReader);

            // Typed fields are filled only on success, because error bodies need not carry the
            // resources the subclasses index into.
            if (input.IsSuccessStatusCode)
            {
               this.Marshal(output);
            }
         }
      }

      /// <summary>
      /// Only JSON:API error bodies are parsed into the document; other media types go to the base
      /// handling alone.
      /// </summary>
      protected override async Task SerializeErrorResponseAsync(HttpResponseMessage input, TOutput response)
      {
         if (input?.Content?.Headers?.ContentType?.MediaType == "application/vnd.api+json")
         {
            await MarshalAsync(response, input).ConfigureAwait(false);
         }

         // Runs after the document has been read, so the base error handling sees a response that
         // already holds it.
         await base.SerializeErrorResponseAsync(input, response).ConfigureAwait(false);
      }
      #endregion
   }
}
