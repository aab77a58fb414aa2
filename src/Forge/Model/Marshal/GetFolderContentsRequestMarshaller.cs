/*
 * Builds the GET request for a folder's contents on top of the base JSON API request metadata,
 * adding paging parameters when the request has them.
 */
namespace Autodesk.C4R.Client.Forge.Model.Marshal
{
   using Autodesk.Bcg.Net;
   using Autodesk.Extensions;

   using System.Net.Http;
   using System.Threading.Tasks;

   /// <summary>
   /// The marshaller for GetFolderContentsRequest
   /// </summary>
   internal class GetFolderContentsRequestMarshaller : JsonApiRequestMarshaller<GetFolderContentsRequest>
   {
      public override async Task<IRequestMetadata> MarshalAsync(GetFolderContentsRequest request)
      {
         Check.IsNotNull(request, nameof(request));

         // Base marshalling runs first, so the method and path segments below are added to the
         // metadata it returns.
         IRequestMetadata metadata = await base.MarshalAsync(request).ConfigureAwait(false);

         metadata.Method = HttpMethod.Get;

         metadata.PathComponents.Add("dm");
         metadata.PathComponents.Add("v1");
         metadata.PathComponents.Add("projects");
         metadata.PathComponents.Add(request.ProjectId);
         metadata.PathComponents.Add("folders");
         // The finished path is dm/v1/projects/{ProjectId}/folders/{FolderUrn}/contents; for
         // project p1 that is dm/v1/projects/p1/folders/{urn}/contents.
         metadata.PathComponents.Add(request.FolderUrn.ToString());
         metadata.PathComponents.Add("contents");

         // Paging query parameters are added only when the caller supplied page parameters.
         if (request.PageParams != null)
         {
            metadata.Parameters.Add(request.PageParams.ToQueryParameters());
         }

         return metadata;
      }
   }
}
