/*
 * Builds the GET request for a project's top folders under a hub and sends the projectFilesOnly
 * flag from the request.
 */
namespace Autodesk.C4R.Client.Forge.Model.Marshal
{
   using System.Net.Http;
   using System.Threading.Tasks;
   using Autodesk.Bcg.Net;

   using Autodesk.Extensions;
   using System.Collections.Generic;

   /// <summary>
   /// The marshaller for GetTopFoldersRequest
   /// </summary>
   internal class GetTopFoldersRequestMarshaller : JsonApiRequestMarshaller<GetTopFoldersRequest>
   {
      public override async Task<IRequestMetadata> MarshalAsync(GetTopFoldersRequest input)
      {
         Check.IsNotNull(input, nameof(input));
         // The bool is written with ToString, so the query value is "True" or "False" in a
         // single-value set.
         var projectFilesparam = new KeyValuePair<string, HashSet<string>>("projectFilesOnly", new HashSet<string> { input.ProjectFilesOnly.ToString() });

         // Base metadata is created before the method, path and flag are added to it.
         IRequestMetadata metadata = await base.MarshalAsync(input).ConfigureAwait(false);

         metadata.Method = HttpMethod.Get;

         metadata.PathComponents.Add("dm");
         metadata.PathComponents.Add("v1");
         metadata.PathComponents.Add("hubs");
         metadata.PathComponents.Add(input.HubId);
         metadata.PathComponents.Add("projects");
         metadata.PathComponents.Add(input.ProjectId);
         // The finished path is dm/v1/hubs/{HubId}/projects/{ProjectId}/topFolders.
         metadata.PathComponents.Add("topFolders");
         // The flag is added whatever its value, so false is sent explicitly.
         metadata.Parameters.Add(projectFilesparam);
         return metadata;
      }

   }
}
