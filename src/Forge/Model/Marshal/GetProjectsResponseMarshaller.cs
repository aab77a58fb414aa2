/*
 * Maps a projects document to Project objects and reads prev and next links into page parameters.
 * Each project takes its attributes, the resource id, its root folder from a required relationship
 * and its Guid from an optional one.
 */
namespace Autodesk.C4R.Client.Forge.Model.Marshal
{
   using System.Linq;
   using Autodesk.Extensions;
   using Newtonsoft.Json;
   using Autodesk.C4R.Client.Entities;
   using Autodesk.C4R.Client.Forge.Model.Generic;
   using Autodesk.JsonApi.Model;

   /// <summary>
   /// The Marshaller for GetProjectsResponse
   /// </summary>
   internal class GetProjectsResponseMarshaller : JsonApiResponseMarshaller<GetProjectsResponse>
   {
      /// <summary>
      /// An optional relationship; when it is present, its single id must parse as a Guid.
      /// </summary>
      private const string C4RProjectRelationship = "c4rProject";
      /// <summary>
      /// A required relationship that supplies the project's root folder URN.
      /// </summary>
      private const string RootFolderRelationship = "rootFolder";
      protected override void Marshal(GetProjectsResponse output)
      {
         Check.IsNotNull(output, nameof(output));
         output.Projects = output.Document.Resources.Select(x =>
         {
            var project = JsonConvert.DeserializeObject<Project>(x.Attributes.ToString());
            project.Id = x.Id;
            // The rootFolder relationship must hold exactly one entry or Single throws.
            project.RootFolderUrn = Urn.FromString(x.Relationships[RootFolderRelationship].Data.Value.Single().Id);
            if (x.Relationships.ContainsKey(C4RProjectRelationship))
            {
               // Guid.Parse throws when the id is not in Guid form; without the relationship, Guid
               // stays Guid.Empty.
               project.Guid = System.Guid.Parse(x.Relationships[C4RProjectRelationship].Data.Value.Single().Id);
            }
            return project;
         });

         // handle page params for the next and previous pages
         if (output.Document.Links != null)
         {
            // When the document has no links, the page properties are left untouched.
            output.PreviousPage = PageParams.FromDocumentLinks(output.Document.Links, "prev");
            output.NextPage = PageParams.FromDocumentLinks(output.Document.Links, "next");
         }
      }

   }
}
