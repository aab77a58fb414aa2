/*
 * Turns a folder-contents JSON API document into FolderContents entries and paging links. Each
 * resource is deserialized from its attributes, then classified by its type string and filled as
 * either a Folder or an Item. Items whose extension type marks a model are upgraded to
 * C4RModelItem, using the included versions resource that points back at them. When the document
 * has links, its prev and next links become page parameters for follow-up requests.
 */
namespace Autodesk.C4R.Client.Forge.Model.Marshal
{
   using System;
   using System.Linq;
   using Autodesk.Extensions;
   using Autodesk.JsonApi.Model;

   using Newtonsoft.Json;
   using Autodesk.C4R.Client.Forge.Model.Generic;
   using Autodesk.C4R.Client.Entities;

   /// <summary>
   /// RestService Response Marshal for GetFolderContents response.
   /// </summary>
   internal class GetFolderContentsResponseMarshaller : JsonApiResponseMarshaller<GetFolderContentsResponse>
   {
      #region Methods

      /// <summary>
      /// Marshals the response data from <see cref="JsonApiResponse.Document"/>.
      /// </summary>
      /// <param name="output">The <see cref="GetFolderContentsResponse"/> instance to be marshalled.</param>
      protected override void Marshal(GetFolderContentsResponse output)
      {
         Check.IsNotNull(output, nameof(output));
         // The selector reads attributes by name; an attribute missing from a resource makes its
         // conversion fail instead of producing a partial entry.
         output.FolderContents = output.Document.Resources.Select(x =>
         {
            FolderContents content = JsonConvert.DeserializeObject<FolderContents>(x.Attributes.ToString());
            // The type is parsed case-insensitively, so "folders" maps to
            // FolderContentsType.Folders; a type string with no matching member makes Enum.Parse
            // throw.
            content.Type = (FolderContentsType)Enum.Parse(typeof(FolderContentsType), x.Type, true);

            switch (content.Type)
            {
               case FolderContentsType.Folders:
                  // The folder fields are taken straight from their attribute keys, and the id
                  // comes from the resource rather than its attributes.
                  content.Folder = new Folder
                  {
                     Id = x.Id,
                     Name = x.Attributes["name"].ToString(),
                     DisplayName = x.Attributes["displayName"].ToString(),
                     ObjectCount = x.Attributes["objectCount"].ToObject<int>(),
                     CreateUserId = x.Attributes["createUserId"].ToString(),
                     CreateTime = x.Attributes["createTime"].ToObject<DateTime>(),
                     LastModifiedUserId = x.Attributes["lastModifiedUserId"].ToString(),
                     LastModifiedTime = x.Attributes["lastModifiedTime"].ToObject<DateTime>()
                  };

                  break;
               case FolderContentsType.Items:
                  // The tip relationship must hold exactly one entry; Single throws on none or
                  // several.
                  string tipVersionId = x.Relationships["tip"].Data.Value.Single().Id;
                  // If no included resource has the tip id, SingleOrDefault yields null and
                  // MarshalAsVersion returns null for it, so TipVersion stays null rather than
                  // throwing.
                  Generic.Version tipVersion = output.Document.Included.SingleOrDefault(t => t.Id.Equals(tipVersionId)).MarshalAsVersion();

                  var item = new Item
                  {
                     Id = x.Id,
                     DisplayName = x.Attributes["displayName"].ToString(),
                     CreateUserId = x.Attributes["createUserId"].ToString(),
                     CreateTime = x.Attributes["createTime"].ToObject<DateTime>(),
                     LastModifiedUserId = x.Attributes["lastModifiedUserId"].ToString(),
                     LastModifiedTime = x.Attributes["lastModifiedTime"].ToObject<DateTime>(),
                     ExtensionType = x.Attributes["extension"]["type"].ToString(),
                     TipVersionUrn= Urn.FromString(tipVersionId),
                     TipVersion = tipVersion
                  };
                  if (item.ExtensionType == C4RModelItem.C4RModelExtensionType)
                  {
                     // Finds the included versions resource whose item relationship points back at
                     // this item; there must be exactly one, or Single throws.
                     ApiResource c4rModelExtResource = output.Document.Included.Single(
                        y => y.Type == "versions"
                        && y.Relationships["item"].Data.Value.Single().Id == x.Id);
                     // The converted object replaces item, so the entry ends up holding the
                     // C4RModelItem returned here.
                     item = C4RModelItemResponseMarshaller.Marshall(item, c4rModelExtResource);
                  }

                  content.Item = item;
                  break;
            }

            return content;
         });

         // handle page params for the next and previous pages
         if (output.Document.Links != null)
         {
            // Both links are read from the same Links collection; when the document has no links,
            // PreviousPage and NextPage are not set here.
            output.PreviousPage = PageParams.FromDocumentLinks(output.Document.Links, "prev");
            output.NextPage = PageParams.FromDocumentLinks(output.Document.Links, "next");
         }
      }
      #endregion
   }
}
