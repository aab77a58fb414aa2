/*
 * Maps each resource of a hubs document to a Hub by deserializing its attributes and copying the
 * resource id.
 */
namespace Autodesk.C4R.Client.Forge.Model.Marshal
{
   using Autodesk.Extensions;

   using Newtonsoft.Json;
   using System.Linq;
   using Autodesk.C4R.Client.Forge.Model.Generic;

   /// <summary>
   /// The Marshaller for GetHubsResponse
   /// </summary>
   internal class GetHubsResponseMarshaller : JsonApiResponseMarshaller<GetHubsResponse>
   {
      protected override void Marshal(GetHubsResponse output)
      {
         Check.IsNotNull(output, nameof(output));
         output.Hubs = output.Document.Resources.Select(x =>
         {
            var hub = JsonConvert.DeserializeObject<Hub>(x.Attributes.ToString());
            // The id sits on the resource, not among its attributes, so it is set after
            // deserialization.
            hub.Id = x.Id;
            return hub;

         });
      }

   }
}
