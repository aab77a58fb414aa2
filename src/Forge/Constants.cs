/*
 * String constants for Forge data-management calls: a permission-check command type, entity type
 * names and action names.
 */
namespace Autodesk.C4R.Client.Forge
{
	public static class ForgeDmTypes
	{
		/// <summary>
		/// Starts with the same "commands" word as ForgeDmEntityTypes.Commands, followed by a
		/// namespaced CheckPermission command name.
		/// </summary>
		public const System.String CommandsCheckPermission = "commands:autodesk.core:CheckPermission";
	}

	public static class ForgeDmEntityTypes
	{
		public const System.String Items = "items";
		public const System.String Folders = "folders";
		public const System.String Commands = "commands";
	}

	public static class ForgeDmActions
	{
		public const System.String Create = "create";
		public const System.String View = "view";
		public const System.String UpdateMetaData = "updateMetaData";
	}
}
