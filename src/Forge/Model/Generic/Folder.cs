/*
 * Holds one folder's attributes. The top-folders and folder-contents response marshallers fill it
 * from a resource's attributes and id.
 */
using Autodesk.JsonApi.Model;
using System;
using Newtonsoft.Json;

namespace Autodesk.C4R.Client.Forge.Model.Generic
{
   public class Folder
   {
      public string DisplayName { get; set; }
      public string Name { get; set; }
      /// <summary>
      /// Read from the objectCount attribute as an int.
      /// </summary>
      public int ObjectCount { get; set; }
      public string CreateUserId { get; set; }
      public string LastModifiedUserId { get; set; }
      public DateTime LastModifiedTime { get; set; }
      public DateTime CreateTime { get; set; }
      public string Id { get; set; }
   }
}
