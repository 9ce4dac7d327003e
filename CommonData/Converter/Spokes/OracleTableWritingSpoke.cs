using System;
using System.Data;
using System.Data.OracleClient;

using Common.Logging;

using CommonData.BaseClasses;
using CommonData.Util;

namespace CommonData.Converter.Spokes
{
	/// <summary>
	/// Writes data to a Table in an Oracle database.  See base class for details on the architecture of spokes.
	/// </summary>
	public class OracleTableWritingSpoke : TableWritingSpoke
	{
		#region Class Member Declarations
		/// <summary>
		/// Null when the protected constructor is used; OpenConnection and CloseConnection then do
		/// nothing.
		/// </summary>
		private OracleConnection m_connection;
		#endregion Class Member Declarations

		#region Constructors
        /// <summary>
        /// Initializes a new instance of the OracleTableWritingSpoke class, using the specified configuration parameters.
        /// </summary>
        /// <param name="connection">the Oracle connection to use</param>
        /// <param name="tableName">the name of the table to write records to</param>
        /// <param name="updateType">whether the record being written is new or updated (see enum for more details)</param>
        /// <param name="uniqueKeyFieldName">the name of the field to use to uniquely identify a record</param>
        /// <param name="fieldList">the list of fields to write (w/ element zero containing the unique key)</param>
        /// <param name="ignoreNullInsertions">
        /// whether to try to insert null column values or skip the column.  
        /// true to skip any null fields
        /// </param>
        /// <param name="ignoreEmptyStrings">
        /// whether to try to insert empty strings
        /// true to skip any empty fields
        /// </param>
        public OracleTableWritingSpoke(OracleConnection connection, 
                                       string tableName, 
                                       UpdateType updateType, 
                                       string uniqueKeyFieldName, 
                                       string[] fieldList, 
                                       bool ignoreNullInsertions,
                                       bool ignoreEmptyStrings) : base(tableName, updateType, uniqueKeyFieldName, fieldList, ignoreNullInsertions, ignoreEmptyStrings)
		{
            // The connection is stored even when null. Nothing is opened until OpenOutput.
            Logs.Dbg.Log(connection, this, "Constructor", "No connection provided");

            // Save the connection...
			m_connection = connection;
        }

        /// <summary>
        /// Initializes a new instance of the OracleTableWritingSpoke class, using the specified configuration parameters.
        /// </summary>
        /// <param name="connectionString">the Oracle connection string to use</param>
        /// <param name="tableName">the name of the table to write records to</param>
        /// <param name="updateType">whether the record being written is new or updated (see enum for more details)</param>
        /// <param name="uniqueKeyFieldName">the name of the field to use to uniquely identify a record</param>
        /// <param name="fieldList">the list of fields to write (w/ element zero containing the unique key)</param>
        /// <param name="ignoreNullInsertions">
        /// whether to try to insert null column values or skip the column.  
        /// true to skip any null fields
        /// </param>
        /// <param name="ignoreEmptyStrings">
        /// whether to try to insert empty strings
        /// true to skip any empty fields
        /// </param>
        public OracleTableWritingSpoke(string connectionString, 
                                       string tableName,
                                       UpdateType updateType, 
                                       string uniqueKeyFieldName, 
                                       string[] fieldList, 
                                       bool ignoreNullInsertions,
                                       bool ignoreEmptyStrings) : base(tableName, updateType, uniqueKeyFieldName, fieldList, ignoreNullInsertions, ignoreEmptyStrings)
		{
            // The connection is only created here, not opened; OpenOutput opens it through
            // OpenConnection.
            Logs.Dbg.Log(connectionString, this, "Constructor", "No connection string provided");

            // Save the connection...
			m_connection = new OracleConnection(connectionString);
        }

        /// <summary>
        /// Initializes a new instance of the OracleTableWritingSpoke class, using the specified configuration parameters.
        /// </summary>
        protected OracleTableWritingSpoke()
        {
        }
		#endregion Constructors

		#region Method Implementations

        /// <summary>
        /// Opens the database connection that the writing spoke will use.
        /// </summary>
        protected override IDbTransaction OpenConnection()
        {
            IDbTransaction transaction = null;

            Logs.Dbg.Log(m_connection, this, nameof(OpenConnection), "No connection available");
            if (m_connection != null)
            {
                // Is the connection not yet open?
                if (m_connection.State != ConnectionState.Open)
                {
                    // We need to open the connection...
                    m_connection.Open();
                    // The transaction exists only when this call opened the connection. If the
                    // connection was already open, null is returned and CloseOutput then neither
                    // commits nor rolls back, so writes run outside any transaction started here.
                    transaction = m_connection.BeginTransaction();
                }
            }

            return transaction;
        }

        /// <summary>
        /// Closes the database connection that the writing spoke uses.
        /// </summary>
        protected override void CloseConnection()
        {
            // Closes the connection whatever opened it, including one that was passed in already
            // open. This runs after the base class has committed or rolled back.
            if (m_connection != null)
            {
                // Is the connection still open?
                if (m_connection.State == ConnectionState.Open)
                {
                    // We need to close the connection...
                    m_connection.Close();
                }
            }
        }

        /// <summary>
        /// Inserts the specified record into the database.
        /// </summary>
        /// <param name="tableName">the table to insert the record into</param>
        /// <param name="parameters">the parameters (column names, and their values) of the insertion statement</param>
        /// <param name="transaction">the transaction definition (e.g., can be null)</param>
        protected override void InsertRecord(string tableName, ParameterSet[] parameters, IDbTransaction transaction)
        {
            // The transaction may be null (see OpenConnection), in which case the insert runs on
            // the bare connection.
            QueryHelper.InsertRecord(m_connection, tableName, parameters, transaction);
        }

        /// <summary>
        /// Updates the specified record into the database.
        /// </summary>
        /// <param name="tableName">the table to insert the record into</param>
        /// <param name="parameters">the parameters (column names, and their values) of the update statement</param>
        /// <param name="whereClause">the where clause to use on the update statement</param>
        /// <param name="dontLogExceptions">whether to suppress (process) or throw an exception if an error occurs</param>
        /// <param name="transaction">the transaction definition (e.g., can be null)</param>
        protected override int UpdateRecord(string tableName, ParameterSet[] parameters, string whereClause, bool dontLogExceptions, IDbTransaction transaction)
        {
            // Unlike the ODBC spoke, the base class's where clause ("Key=@Key") is passed on
            // unchanged. dontLogExceptions comes from Write: true for update-then-insert, false
            // for update-only.
            return QueryHelper.UpdateRecord(m_connection, tableName, parameters, whereClause, dontLogExceptions, transaction);
        }

        /// <summary>
        /// See interface for method documentation.
        /// </summary>
        protected override IDbConnection GetConnection()
        {
            // The base class calls this once, on the first parameter build, to read the table's
            // column types.
            return m_connection;
        }
		#endregion Method Implementations
	}
}
