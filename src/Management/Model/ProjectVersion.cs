namespace Autodesk.C4R.Client.Management.Model
{
	/// <summary>
	/// The PIM schema version
	/// </summary>
	public enum ProjectVersion : int
	{
		/// <summary>
		/// Undefined version. This value should not be used
		/// </summary>
		Undefined = 0,

		/// <summary>
		/// PIM v1 schema, pre-build 39xx
		/// </summary>
		V1 = 1,

		/// <summary>
		/// PIM v2 schema, build 39xx through 3960xx
		/// </summary>
		V2 = 2,

		/// <summary>
		/// PIM v3 schema, build 3960xx through 39635
		/// </summary>
		V3 = 3,

		/// <summary>
		/// PIM v4 schema, build after 39635
		/// </summary>
		V4 = 4,

		/// <summary>
		/// PIM v5 schema, build after 39783
		/// </summary>
		V5 = 5,

		/// <summary>
		/// PIM v6 schema, build after 44196
		/// </summary>
		V6 = 6,

		/// <summary>
		/// PIM v7 schema, build after 44810
		/// </summary>
		V7 = 13,

		/// <summary>
		/// PIM v8 schema, build after 51999
		/// </summary>
		V8 = 14,

		/// <summary>
		/// PIM v9 schema, build after 58224
		/// </summary>
		V9 = 15,

		/// <summary>
		/// PIM v10 schema, build after 61786
		/// </summary>
		V10 = 16,

		/// <summary>
		/// PIM v11 schema, build after 67274
		/// </summary>
		V11 = 17
	}
}
