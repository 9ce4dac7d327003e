/*
 * Holds debug trap settings: a package name and a routine name, each paired with a static on/off
 * flag, for procedures and for functions being parsed. Both flags start off.
 */
namespace Common.Definitions
{
	/// <summary>
	/// Debug trap definitions.
	/// </summary>
	class CommonDbgDefinitions
	{
		#region Dbg trap constants
		#region FluidLanguageRecognizerGrammer
		#region BUILD_TREE package
		#region lov_project
		public const string DBG_TRAP_ON_PROCEDURE_BEING_PARSED_PACKAGE_NAME = "BUILD_TREE";
		public const string DBG_TRAP_ON_PROCEDURE_BEING_PARSED_NAME = "lov_project";

		/// <summary>
		/// Static rather than const, so the trap can be switched on at run time.
		/// </summary>
		public static bool DBG_TRAP_ON_PROCEDURE_BEING_PARSED = false;
		#endregion

		public const string DBG_TRAP_ON_FUNCTION_BEING_PARSED_PACKAGE_NAME = "BUILD_TREE";
		public const string DBG_TRAP_ON_FUNCTION_BEING_PARSED_NAME = "lov_project";

		public static bool DBG_TRAP_ON_FUNCTION_BEING_PARSED = false;
		#endregion
		#endregion
		#endregion
	} // end class CommonDbgDefinitions
} // end namespace
