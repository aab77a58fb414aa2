/*
 * Converts a JSON API resource into a Version when its type is versions, and returns null
 * otherwise. Both item response marshallers pass it the included resource that matches an item's
 * tip id.
 */
namespace Autodesk.C4R.Client.Forge.Model.Marshal
{
   using System;

   using Autodesk.Extensions;
   using Autodesk.JsonApi.Model;
   using Autodesk.C4R.Client.Forge.Model.Generic;
   using Newtonsoft.Json;

   /// <summary>
   /// RestService Response Marshal Helper for JSON API Version.
   /// </summary>
   internal static class VersionMarshallerHelper
   {
      /// <summary>
      /// Marshals the version resource to <see cref="Generic.Version"/>.
      /// </summary>
      /// <param name="versionResource">The JSON API resource to be marshalled.</param>
      /// <returns>
      /// Marshalled version.
      /// </returns>
      public static Generic.Version MarshalAsVersion(this ApiResource versionResource)
      {
         // The result stays null for a null resource or for any type other than versions.
         Generic.Version version = null;

         // The null-conditional lets this extension run on a null receiver, which SingleOrDefault
         // supplies when no tip resource matches.
         if (versionResource?.Type == "versions")
         {
            // Each optional attribute is read with a null-conditional, so a missing string
            // attribute gives null instead of throwing.
            version = new Generic.Version
            {
               Id = Urn.FromString(versionResource.Id),
               Name = versionResource.Attributes["name"]?.ToString(),
               DisplayName = versionResource.Attributes["displayName"]?.ToString(),
               CreateTime = versionResource.Attributes["createTime"]?.ToObject<DateTime>() ?? DateTime.MinValue,
               CreateUserId = versionResource.Attributes["createUserId"]?.ToString(),
               LastModifiedUserId = versionResource.Attributes["lastModifiedUserId"]?.ToString(),
               LastModifiedTime = versionResource.Attributes["lastModifiedTime"]?.ToObject<DateTime>() ?? DateTime.MinValue,
               MimeType = versionResource.Attributes["mimeType"]?.ToString(),
               VersionNumber = versionResource.Attributes["versionNumber"]?.ToObject<int>() ?? 0
            };
         }

         // Callers store this directly as TipVersion, so a null here becomes a null tip version.
         return version;
      }
   }
}
