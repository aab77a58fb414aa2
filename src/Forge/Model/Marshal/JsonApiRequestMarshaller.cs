/*
 * Shared base for the request marshallers in this namespace; each calls base.MarshalAsync first
 * and then sets the method, path and query on the returned metadata. It also turns a JSON API
 * document into HTTP content: a serializer with the document converter and null-dropping settings
 * writes the document to a string, which is sent as UTF-8 bytes labelled application/vnd.api+json.
 */
namespace Autodesk.C4R.Client.Forge.Model.Marshal
{
   using System.Net.Http;
   using System.Net.Http.Headers;
   using System.Text;

   using Autodesk.Bcg;
   using Autodesk.Bcg.Diagnostics;
   using Autodesk.Bcg.Diagnostics.Logging;
   using Autodesk.Bcg.Net.Http;
   using Autodesk.Extensions;
   using Autodesk.JsonApi.Model;
   using Autodesk.JsonApi.Serialization;
   using Autodesk.C4R.Client.Forge.Model.Generic;

   using Newtonsoft.Json;

   /// <summary>
   /// Base RestService Request Marshal for JSON API request.
   /// </summary>
   /// <typeparam name="TOutput"><see cref="ForgeBasedRequest"/> inherited request type.</typeparam>
   internal class JsonApiRequestMarshaller<TOutput> : RestServiceRequestMarshaller<TOutput>
      where TOutput : ForgeBasedRequest
   {
      #region Properties

      #endregion

      #region Constructors

      /// <summary>
      /// Protected constructor.
      /// </summary>
      protected JsonApiRequestMarshaller()
      {
      }

      #endregion

      #region Methods

      protected HttpContent CreateJsonApiContent(ApiDocument apiDocument)
      {
         // A new serializer is built on each call; null properties are left out of the JSON, and
         // DocumentJsonConverter handles writing the document.
         JsonSerializer jsonSerializer = JsonSerializer.CreateDefault(
            new JsonSerializerSettings
            {
               NullValueHandling = NullValueHandling.Ignore,
               Converters = { new DocumentJsonConverter() }
            });

         StringBuilder builder = new StringBuilder();
         // The writer is disposed before the builder is read, so all serialized text is in the
         // builder.
         using (var writer = new System.IO.StringWriter(builder))
         {
            jsonSerializer.Serialize(writer, apiDocument);
         }
         string json = builder.ToString();

         // GetBytes writes no byte-order mark, so the body starts directly with the JSON text.
         return new ByteArrayContent(new UTF8Encoding().GetBytes(json))
         {
            Headers = { ContentType = new MediaTypeHeaderValue("application/vnd.api+json") }
         };
      }

      #endregion
   }
}
