/*
 * One version's attributes. VersionMarshallerHelper fills it from a versions resource and leaves
 * the times at DateTime.MinValue and VersionNumber at zero when those attributes are absent.
 */
namespace Autodesk.C4R.Client.Forge.Model.Generic
{
   using System;

   using Autodesk.Extensions;

   public class Version
   {
      public string Name { get; set; }

      public string DisplayName { get; set; }

      public string MimeType { get; set; }

      public int VersionNumber { get; set; }

      public string CreateUserId { get; set; }

      public string LastModifiedUserId { get; set; }

      public DateTime LastModifiedTime { get; set; }

      public DateTime CreateTime { get; set; }

      public Urn Id { get; set; }
   }
}
