/*
 * Maps each resource of a top-folders document to a Folder. The attributes are deserialized first,
 * then the id and each known attribute are assigned explicitly from the resource, so the explicit
 * reads decide the final values.
 */
namespace Autodesk.C4R.Client.Forge.Model.Marshal
{
   using System.Linq;
   using Autodesk.Extensions;
   using Newtonsoft.Json;
   using Autodesk.C4R.Client.Forge.Model.Generic;
   using Autodesk.C4R.Client.Entities;

   /// <summary>
   /// RestService Response Marshal for GetTopFolders response.
   /// </summary>
   internal class GetTopFoldersResponseMarshaller : JsonApiResponseMarshaller<GetTopFoldersResponse>
   {
      #region Methods

      /// <summary>
      /// Marshals the response data from <see cref="JsonApiResponse.Document"/>.
      /// </summary>
      /// <param name="output">The <see cref="GetTopFoldersResponse"/> instance to be marshalled.</param>
      protected override void Marshal(GetTopFoldersResponse output)
      {
         Check.IsNotNull(output, nameof(output));
         output.Folders = output.Document.Resources.Select(x =>
         {
            Folder folder = JsonConvert.DeserializeObject<Folder>(x.Attributes.ToString());
            // The id comes from the resource rather than from its attributes.
            folder.Id = x.Id;
            // These reads take each value straight from its attribute key and replace whatever
            // deserialization put in the same property.
            folder.Name = x.Attributes["name"].ToString();
            folder.DisplayName = x.Attributes["displayName"].ToString();
            // objectCount is converted with ToObject<int>, so a value that is not an integer fails
            // here.
            folder.ObjectCount = x.Attributes["objectCount"].ToObject<int>();
            folder.CreateUserId = x.Attributes["createUserId"].ToString();
            // Creation and modification times are converted to DateTime the same way.
            folder.CreateTime = x.Attributes["createTime"].ToObject<System.DateTime>();
            folder.LastModifiedUserId = x.Attributes["lastModifiedUserId"].ToString();
            folder.LastModifiedTime = x.Attributes["lastModifiedTime"].ToObject<System.DateTime>();
            return folder;
         });
      }
      #endregion
   }
}
