namespace CommonData.Definitions
{
	/// <summary>
	/// This class just contains flags fto turn on/off tracing of CommonData functions
	/// </summary>
	public class DataTrcDefinitions
	{
		/// <summary> Even though connection strings contain passwords this still saves time for admin when there 
		///	    are problems with them.</summary>	
		public const bool TRACE_CONNECTION_STRINGS = false;

		/// <summary> turn on to trace business object sets of sql commands </summary>	
		public const bool TRC_BUSINESS_OBJ_SET_SQL_COMMANDS = false;

		/// <summary> turn on to trace business object sets of added row values </summary>
		public const bool TRC_BUSINESS_OBJ_SET_ADDED_ROW_VALUES = false;

		/// <summary> turn on to trace business object sets of updating sql commands </summary>
		public const bool TRC_BUSINESS_OBJ_SET_ON_UPDATING_SQL_COMMANDS = false;

		/// <summary> turn on to trace business object sets of updated sql commands </summary>
		public const bool TRC_BUSINESS_OBJ_SET_ON_UPDATED_SQL_COMMANDS = false;

		/// <summary> turn on to trace business object sets of updating command parameters </summary>
		public const bool TRC_BUSINESS_OBJ_SET_ON_UPDATING_CMD_PARAMETERS = false;

		/// <summary> turn on to trace business object sets of updated command parameters </summary>
		public const bool TRC_BUSINESS_OBJ_SET_ON_UPDATED_CMD_PARAMETERS = false;			

		/// <summary> turn on to trace each dataset fills parameter</summary>
		public const bool TRC_BUSINESS_OBJ_SET_SELECT_COMMANDS = false;

		/// <summary> turn on to trace each business object delete commands </summary>
		public const bool TRC_BUSINESS_OBJ_SET_DELETE_COMMANDS = false;

		/// <summary> turn on to trace each business object update commands </summary>
		public const bool TRC_BUSINESS_OBJ_SET_UPDATE_COMMANDS = false;

		/// <summary> turn on to trace each command transaction assignment </summary>
		public const bool TRC_COMMAND_TRANSACTION_ASSIGNMENTS = false;

		/// <summary> turn on to trace each (query multi-row) dataset fills affected row count. thiss happens a lot...</summary>
		public static bool TRACE_DATASET_FILL_ROWCOUNT = false;

		/// <summary> turn on to trace each update dataset affected row count. this happens once for few sets of Update datasets..</summary>
		public static bool TRACE_DATASET_ROWS_UPDATED = true;

		/// <summary> turn on to trace each datasets fills time </summary>
		public const bool TRC_TIME_TO_FILL_QUERY_DATASETS = false;

		/// <summary> turn on to trace each datasets udpate time </summary>
		public const bool TRC_TIME_TO_UPDATE_DATASETS = false;

		/// <summary> turn on to trace each scalar query execution time </summary>
		public const bool TRC_TIME_TO_EXECUTE_SCALAR_QUERIES = false;

		/// <summary> turn on to trace each database->queryXXX() that assignsparameter values to guid expecting queries</summary>	
		public static bool TRACE_DATABASE_SET_SELECT_EMPTY_GUID_PARAMETERS = false;

		/// <summary>  turn on to trace each database->queryXXX() and TableSetBase.DisplayCurrentTable()</summary>
		public static bool TRACE_DATABASE_TABLESET_OPERATIONS = false;

		/// <summary> turn on to trace tableset empty guids found in selected rows </summary>	
		public static bool TRACE_EMPTY_GUIDS_FROM_SELECTED_ROWS = false;

		/// <summary> turn on to trace tableset guids found in selected rows </summary>	
		public static bool TRACE_GUIDS_FROM_SELECTED_ROWS = false;

		/// <summary> turn on to trace databinding results row count </summary>	
		public static bool TRACE_DATABIND_RESULTS_COUNT = false;

		/// <summary> turn on to trace, in detail, stored business objects </summary>	
		public static bool TRACE_STORED_BUSINESS_OBJECTS = false;

		/// <summary> turn on to trace, in detail, stored business objects contents </summary>	
		public static bool TRACE_STORED_BUSINESS_OBJECTS_CONTENTS = false;

		/// <summary> turn on to trace services invocations rows updated count </summary>		
		public const bool TRC_SERVICE_UPDATE_INVOCATION_ROWS_UPDATED = true; 
	}
}
