using System.Data;
using System.Data.SqlClient;

using Common.Logging;

using CommonData.BaseClasses;
using CommonData.Util;

namespace CommonData.Converter.Spokes
{
	/// <summary>
	/// Writes data to a database table using SqlClient client, and uses it as a "spoke"
	/// </summary>
	public class SQLServerTableWritingSpoke : TableWritingSpoke
	{
		private SqlConnection m_connection;

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="connection">The SQL connection to use when reading the data.</param>
		/// <param name="tableName">The name of the table to write to.</param>
		/// <param name="updateType">Whether inserting or updating.</param>
		/// <param name="uniqueKeyFieldName">The unique key field name (can be null if the update type is Insert).</param>
		/// <param name="fieldList">The list of fields that we want to write.</param>
		/// <param name="ignoreNullInsertions">True if null is to be ignored for insertions, that is, not inserted.</param>
		/// <param name="ignoreEmptyStrings">True if Empty strings (""s) are to be ignored, that is, not inserted.</param>
		public SQLServerTableWritingSpoke(SqlConnection connection, string tableName, UpdateType updateType,
			string uniqueKeyFieldName, string[] fieldList, bool ignoreNullInsertions, bool ignoreEmptyStrings)
			: base(tableName, updateType, uniqueKeyFieldName, fieldList,
			ignoreNullInsertions, ignoreEmptyStrings)
		{
			// A null connection is still stored; OpenConnection then skips opening and returns no
			// transaction.
			Logs.Dbg.Log (connection, this, "Constructor", "No connection provided");
			m_connection = connection;
		}

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="connectionString">The SQL connection string to use when reading the data.</param>
		/// <param name="tableName">The name of the table to write to.</param>
		/// <param name="updateType">Whether inserting or updating.</param>
		/// <param name="uniqueKeyFieldName">The unique key field name (can be null if the update type is Insert).</param>
		/// <param name="fieldList">The list of fields that we want to write.</param>
		/// <param name="ignoreNullInsertions">True if null is to be ignored for insertions, that is, not inserted.</param>
		/// <param name="ignoreEmptyStrings">True if Empty strings (""s) are to be ignored, that is, not inserted.</param>
		public SQLServerTableWritingSpoke(string connectionString, string tableName, UpdateType updateType,
			string uniqueKeyFieldName, string[] fieldList, bool ignoreNullInsertions, bool ignoreEmptyStrings)
			: base(tableName, updateType, uniqueKeyFieldName, fieldList,
			ignoreNullInsertions, ignoreEmptyStrings)
		{
			Logs.Dbg.Log (connectionString, this, "Constructor", "No connection string provided");
			// This spoke creates the connection from the string, so it owns it; it is opened only
			// in OpenConnection.
			m_connection = new SqlConnection (connectionString);
		}

		/// <summary>
		/// Protected Constructor.
		/// </summary>
		protected SQLServerTableWritingSpoke()
		{
		}

		/// <summary>
		/// Opens the connection to the database table.
		/// </summary>
		/// <returns>The transaction.</returns>
		protected override IDbTransaction OpenConnection()
		{
			// Stays null when there is no connection, so callers must accept a null transaction.
			IDbTransaction transaction = null;
			Logs.Dbg.Log (m_connection, this, "OpenConnection", "No connection available");
			if (m_connection != null)
			{
				// A transaction is begun only when this call opens the connection. If the
				// connection was already open, null is returned and the inserts and updates run
				// without a transaction.
				if (m_connection.State != ConnectionState.Open)
				{
					m_connection.Open();
					transaction = m_connection.BeginTransaction();
				}
			}

			return transaction;
		}

		/// <summary>
		/// Closes the connection to the database table.
		/// </summary>
		protected override void CloseConnection()
		{
			if (m_connection != null)
			{
				// Closing is skipped for any other state, so calling this before opening, or
				// twice, has no effect.
				if (m_connection.State == ConnectionState.Open)
				{
					m_connection.Close();
				}
			}
		}

		/// <summary>
		/// Inserts a record
		/// </summary>
		/// <param name="tableName">The table name to insert into</param>
		/// <param name="parameters">The set of parameters.</param>
		/// <param name="transaction">The transaction for the command. It will be set to null if it's not applicable.</param>
		protected override void InsertRecord(string tableName, ParameterSet[] parameters, IDbTransaction transaction)
		{
			// The transaction is passed on as received and may be null when the connection was
			// already open.
			QueryHelper.InsertRecord (m_connection, tableName, parameters, transaction);
		}

		/// <summary>
		/// Updates a record.
		/// </summary>
		/// <param name="tableName">The table name to update.</param>
		/// <param name="parameters">The parameters to use for the update.</param>
		/// <param name="whereClause">The where clause to use.</param>
		/// <param name="dontLogExceptions">True if exceptions should NOT be logged!</param>
		/// <param name="transaction">The transaction for the command. It will be set to null if it's not applicable.</param>
		protected override int UpdateRecord(string tableName, ParameterSet[] parameters, string whereClause, bool dontLogExceptions, IDbTransaction transaction)
		{
			return QueryHelper.UpdateRecord(m_connection, tableName, parameters, whereClause, dontLogExceptions, transaction);
		}

		/// <summary>
		/// Gets the SQLServer connection
		/// </summary>
		/// <returns>The connection.</returns>
		protected override IDbConnection GetConnection()
		{
			// May be null when the constructor was given no connection or the protected
			// constructor was used.
			return m_connection;
		}
	}
}
