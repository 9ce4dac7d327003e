/*
 * Holds the trace switches for the common code, grouped by area (common, conversion, PL/SQL
 * parsing, configuration and service). Each switch is a boolean and starts as false.
 */
namespace Common.Definitions
{
	/// <summary>
	/// The class has only switches, so code reads them through the class name without creating an
	/// instance.
	/// </summary>
	public class CommonTrcDefinitions
	{
		//------------
		//  Common
		//------------
		public const bool TRC_LOGGING_OBJS_CREATED = false;

		//---------------------
		//  Conversion codes
		//---------------------
		public const bool TRC_CONVERSION_HUB_LINES_CONVERTED = false;
		/// <summary>
		/// Switches declared const are compile-time values: code guarded by them is fixed when
		/// built, and other assemblies keep the value they were compiled with until they are
		/// rebuilt.
		/// </summary>
		public const bool TRC_STRIP_COMMENTS_CHANGES = false;
		public const bool TRC_CONFIG_ADAPTER_FILEPATHS = false;

		//-----------------------------
		//  PL/SQL Conversion codes
		//-----------------------------
		public const bool TRC_PARSED_DDL_PACKAGE_NAMES = false;
		public const bool TRC_PARSED_DDL_PROCEDURE_PHRASES = false;
		public const bool TRC_PARSED_DDL_FUNCTION_PHRASES = false;
		public const bool TRC_PARSER_TIMINGS = false;
		public const bool TRC_DDL_METHOD_NAME_SIGNATURES_GENERATED = false;
		public const bool TRC_DDL_PARSING_PROGRESS = false;
		public const bool TRC_DDL_METHOD_BASELINE_STRINGS_PRODUCED = false;
		public const bool TRC_DDL_FUNCTION_FIRST_PARAM_TYPE_NOT_IDENTIFIED = false;
		public const bool TRC_PROCEDURES_SPLIT_NAME_FROM_PARAMETERS_RESULTS = false;
		public const bool TRC_FUNCTIONS_SPLIT_NAME_FROM_PARAMETERS_RESULTS = false;
		public const bool TRC_FUNCTIONS_PARAMETERS_FROM_PHRASE = false;
		public const bool TRC_PROCEDURES_PARAMETERS_FROM_PHRASE = false;

		//-----------------
		//  Configuration
		//-----------------
		public const bool TRC_CONFIG_ITEM_SET_PERSISTED = false;
		public const bool TRC_CONFIG_ITEM_MODIFIED = false;

		//----------
		//  Service
		//----------
		public const bool TRC_INITIALIZATIONS_PERFORMED = false;
		public const bool TRC_SERVICE_IMPLEMENTATION_INVOCATIONS_SEPARATIONS = false;
		public const bool TRC_TIME_TO_EXECUTE_INVOCATIONS = false;
		/// <summary>
		/// These three are static fields rather than constants, so service tracing can be switched
		/// on while the program runs.
		/// </summary>
		public static bool TRC_SERVICE_INVOCATIONS = false;
		public static bool TRC_SERVICE_INVOCATION_PARAMS = false;
		public static bool TRC_SERVICE_INVOCATIONS_RESULTING_XML = false;
		public const bool TRC_REDIRECTOR_KEY_CHANGES = false;
		public const bool TRC_REDIRECTOR_INVOCATION_OBJECTS = false;
	}
}
