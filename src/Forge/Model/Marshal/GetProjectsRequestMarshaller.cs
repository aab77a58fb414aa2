/*
 * Builds the GET request that lists a hub's projects at dm/v1/hubs/{HubId}/projects, with optional
 * paging.
 */
namespace Autodesk.C4R.Client.Forge.Model.Marshal
{
   using System;
   using System.Net.Http;
   using System.Threading.Tasks;

   using Autodesk.Bcg.Diagnostics;
   using Autodesk.Bcg.Diagnostics.Logging;
   using Autodesk.Bcg.Net;

   using Autodesk.Extensions;

   /// <summary>
   /// The marshaller for GetProjectsRequest
   /// </summary>
   internal class GetProjectsRequestMarshaller : JsonApiRequestMarshaller<GetProjectsRequest>
   {
      public override async Task<IRequestMetadata> MarshalAsync(GetProjectsRequest request)
      {
         Check.IsNotNull(request, nameof(request));

         // Base metadata first; the segments below are appended to it in path order.
         IRequestMetadata metadata = await base.MarshalAsync(request).ConfigureAwait(false);

         metadata.Method = HttpMethod.Get;

         metadata.PathComponents.Add("dm");
         metadata.PathComponents.Add("v1");
         metadata.PathComponents.Add("hubs");
         metadata.PathComponents.Add(request.HubId);
         metadata.PathComponents.Add("projects");

         // Paging parameters are appended only when PageParams is set; without it the request has
         // no paging query.
         if (request.PageParams != null)
         {
            metadata.Parameters.Add(request.PageParams.ToQueryParameters());
         }

         return metadata;
      }
   }
}
