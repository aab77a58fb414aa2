/*
 * One folder-listing entry; Type tells whether Folder or Item is filled.
 */
namespace Autodesk.C4R.Client.Forge.Model.Generic
{
   public class FolderContents
   {
      public Item Item { get; set; }
      public Folder Folder { get; set; }

      public FolderContentsType Type { get; set; }
   }
}
