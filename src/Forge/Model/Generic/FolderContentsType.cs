/*
 * Classifies folder contents as folders, items or Unknown.
 */
namespace Autodesk.C4R.Client.Forge.Model.Generic
{
	public enum FolderContentsType
	{
		Folders,
		Items,
		Unknown
	}
}
