/*
 * Builds the GET request for one item in a project and adds an includePathInProject query flag
 * taken from the request.
 */
namespace Autodesk.C4R.Client.Forge.Model.Marshal
{
   using Autodesk.Bcg.Diagnostics;
   using Autodesk.Bcg.Diagnostics.Logging;
   using Autodesk.Bcg.Net;
   using System;
   using System.Collections.Generic;
   using System.Net.Http;
   using System.Threading.Tasks;
   using Autodesk.Extensions;

   /// <summary>
   /// The RestService client marshaller that forms the request metadata for GetItemRequest.
   /// </summary>
   internal class GetItemRequestMarshaller : JsonApiRequestMarshaller<GetItemRequest>
   {

      #region Methods \ Protected methods

      public override async Task<IRequestMetadata> MarshalAsync(GetItemRequest input)
      {
         Check.IsNotNull(input, nameof(input));
         // The flag becomes a single-value set built from the bool's ToString, so the query
         // carries "True" or "False".
         var includePathInProjectparam = new KeyValuePair<string, HashSet<string>>("includePathInProject", new HashSet<string> { input.IncludePathInProject.ToString() });
         // Base metadata is created after the parameter is prepared but before anything is added
         // to it, so the additions below land on the base result.
         IRequestMetadata metadata = await base.MarshalAsync(input).ConfigureAwait(false);

         metadata.Method = HttpMethod.Get;

         metadata.PathComponents.Add("dm");
         metadata.PathComponents.Add("v1");
         metadata.PathComponents.Add("projects");
         metadata.PathComponents.Add(input.ProjectId);
         metadata.PathComponents.Add("items");
         // The finished path is dm/v1/projects/{ProjectId}/items/{ItemId}.
         metadata.PathComponents.Add(input.ItemId.ToString());
         // Added unconditionally, so the flag is sent even when it is false.
         metadata.Parameters.Add(includePathInProjectparam);
         return metadata;
      }
      #endregion
   }

}
