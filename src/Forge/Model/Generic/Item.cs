/*
 * Data for one item. The item and folder-contents marshallers fill it from resource attributes,
 * the tip relationship and the included version that matches the tip.
 */
using Autodesk.Bcg;
using Autodesk.Extensions;
using Newtonsoft.Json;
using System;

namespace Autodesk.C4R.Client.Forge.Model.Generic
{
   public class Item
   {
      public string DisplayName { get; set; }
      public string CreateUserId { get; set; }
      public string LastModifiedUserId { get; set; }
      public DateTime LastModifiedTime { get; set; }
      public DateTime CreateTime { get; set; }
      public string Id { get; set; }
      public string ExtensionType { get; set; }
      public Urn TipVersionUrn { get; set; }
      public Version TipVersion { get; set; }
      /// <summary>
      /// GetItemResponseMarshaller fills this from the pathInProject attribute; it stays null when
      /// that attribute is missing.
      /// </summary>
      public string PathInProject { get; set; }
   }
}
