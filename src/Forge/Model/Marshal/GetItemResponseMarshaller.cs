/*
 * Builds the single Item of an item response from the document's resources, the tip version and,
 * for model items, the matching included versions resource. The path in project is read last so
 * that it also lands on a C4RModelItem returned by the conversion.
 */
namespace Autodesk.C4R.Client.Forge.Model.Marshal
{
   using System;
   using System.Linq;
   using System.Net.Http;

   using Autodesk.Extensions;
   using Autodesk.JsonApi.Model;
   using Autodesk.C4R.Client.Forge.Model.Generic;

   using Newtonsoft.Json;

   /// <summary>
   /// RestService Response Marshal for GetItem response.
   /// </summary>
   internal class GetItemResponseMarshaller : JsonApiResponseMarshaller<GetItemResponse>
   {
      #region Properties

      #endregion

      #region Constructors

      #endregion

      #region Methods

      /// <summary>
      /// Marshals the response data from <see cref="JsonApiResponse.Document"/> into the single
      /// <see cref="Item"/> of <paramref name="output"/>.
      /// </summary>
      /// <param name="output">The <see cref="GetItemResponse"/> instance to be marshalled.</param>
      protected override void Marshal(GetItemResponse output)
      {
         Check.IsNotNull(output, nameof(output));

         // The trailing Single requires the document to hold exactly one resource; an empty or
         // multi-resource document throws.
         output.Item = output.Document.Resources.Select(x =>
         {
            var item = JsonConvert.DeserializeObject<Item>(x.Attributes.ToString());
            // The id comes from the resource itself because it is not part of the deserialized
            // attributes.
            item.Id = x.Id;
            // The extension type is nested as attributes.extension.type and decides below whether
            // the item is converted.
            item.ExtensionType = x.Attributes["extension"]["type"].ToString();
            string tipVersionId = x.Relationships["tip"].Data.Value.Single().Id;
            item.TipVersionUrn = Urn.FromString(tipVersionId);
            // A tip id with no matching included resource gives a null TipVersion here rather than
            // an exception.
            item.TipVersion = output.Document.Included.SingleOrDefault(t => t.Id.Equals(tipVersionId)).MarshalAsVersion();
            if (item.ExtensionType == C4RModelItem.C4RModelExtensionType)
            {
               // Exactly one included versions resource must point back at this item through its
               // item relationship, or Single throws.
               ApiResource c4rModelExtResource = output.Document.Included.Single(
                  y => y.Type == "versions" && y.Relationships["item"].Data.Value.Single().Id == x.Id);
               item = C4RModelItemResponseMarshaller.Marshall(item, c4rModelExtResource);
            }

            // The null-conditional leaves PathInProject null when the attribute is absent.
            item.PathInProject = x.Attributes["pathInProject"]?.ToString();
            return item;
         }).Single();
      }

      #endregion
   }
}
