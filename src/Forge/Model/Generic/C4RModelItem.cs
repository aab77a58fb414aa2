/*
 * An Item that also carries model metadata: model and project Guids, model version, MIME type and
 * composite-design details. The constructor copies the base item's shared fields and leaves the
 * extra properties at their defaults for a later marshalling step to fill.
 */
namespace Autodesk.C4R.Client.Forge.Model.Generic
{
   using Autodesk.Bcg;

   using Autodesk.C4R.Client.Entities;

   using Autodesk.Extensions;
   using Newtonsoft.Json;
   using System;
   public class C4RModelItem : Item
   {
      /// <summary>
      /// The response marshallers compare Item.ExtensionType with this value to decide whether an
      /// item becomes a C4RModelItem.
      /// </summary>
      public const string C4RModelExtensionType = "items:autodesk.bim360:C4RModel";

      #region Constructors
      public C4RModelItem(Item item)
      {
         // PathInProject is not among the copied fields; GetItemResponseMarshaller sets it after
         // this conversion.
         Guard.IsNull(item, nameof(item));

         this.DisplayName = item.DisplayName;
         this.CreateUserId = item.CreateUserId;
         this.LastModifiedUserId = item.LastModifiedUserId;
         this.LastModifiedTime = item.LastModifiedTime;
         this.CreateTime = item.CreateTime;
         this.Id = item.Id;
         this.ExtensionType = item.ExtensionType;
         this.TipVersionUrn = item.TipVersionUrn;
         this.TipVersion = item.TipVersion;
      }

      #endregion
      public string MimeType { get; set; }
      public Guid ModelGuid { get; set; }
      public Guid ProjectGuid { get; set; }
      public int ModelVersion { get; set; }
      public bool IsCompositeDesign { get; set; }
      public string CompositeParentFile { get; set; }
      public Urn OriginalItemUrn { get; set; }
   }
}
