/*
 * Builds the GET request that lists hubs by adding the path dm/v1/hubs to the base JSON API
 * metadata.
 */
namespace Autodesk.C4R.Client.Forge.Model.Marshal
{
   using Autodesk.Bcg.Diagnostics;
   using Autodesk.Bcg.Diagnostics.Logging;
   using Autodesk.Bcg.Net;

   using Autodesk.Extensions;
   using System;
   using System.Net.Http;
   using System.Threading.Tasks;

   /// <summary>
   /// The marshaller for GetHubsRequest
   /// </summary>
   internal class GetHubsRequestMarshaller : JsonApiRequestMarshaller<GetHubsRequest>
   {
      public override async Task<IRequestMetadata> MarshalAsync(GetHubsRequest request)
      {
         Check.IsNotNull(request, nameof(request));

         // The base call must come first because the path segments are appended to the metadata it
         // returns; this request adds no query parameters.
         IRequestMetadata metadata = await base.MarshalAsync(request).ConfigureAwait(false);

         metadata.Method = HttpMethod.Get;

         metadata.PathComponents.Add("dm");
         metadata.PathComponents.Add("v1");
         metadata.PathComponents.Add("hubs");

         return metadata;
      }
   }
}
