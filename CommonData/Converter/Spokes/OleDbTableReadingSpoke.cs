using System;
using System.Data.OleDb;
using Common.Converter.Collections;
using Common.Converter.ValueLines;
using Common.Logging.Logs;
using CommonData.Util;

namespace CommonData.Converter.Spokes
{
	/// <summary>
	/// A C# implementation of a table reading spoke corresponding to reading from an OleDb database connection.
	/// </summary>
	public class OleDbTableReadingSpoke : TableReadingSpoke
	{
		/// <summary>
		/// The underlying connection to open and close after each read batch.
		/// </summary>
		private System.Data.OleDb.OleDbConnection m_connection;

		/// <summary>
		/// The underlying reader to open read from and close after each read batch.
		/// </summary>
		private System.Data.OleDb.OleDbDataReader m_reader;

		/// <summary>
		/// Initializes a new instance of the <see cref="OleDbTableReadingSpoke"/> class.
		/// </summary>
		/// <param name="connection">The connection to open and close after each read batch.</param>
		/// <param name="tableName">The name of the table to read from.</param>
		/// <param name="fieldList">The list of fields to read from.</param>
		/// <param name="whereClause">The where clause to perform the query with.</param>
		/// <param name="orderByClause">The order by clause to perform the query with.</param>
		public OleDbTableReadingSpoke(System.Data.OleDb.OleDbConnection connection, string tableName, string[] fieldList, string whereClause, string orderByClause) : base(tableName, fieldList, whereClause, orderByClause)
		{
			// A null connection is only logged, not rejected, so the spoke is still constructed.
			Dbg.Log(connection, this, "Constructor", "No connection provided");
			m_connection = connection;
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="OleDbTableReadingSpoke"/> class.
		/// </summary>
		/// <param name="connectionString">The connection string to open and close after each read batch.</param>
		/// <param name="tableName">The name of the table to read from.</param>
		/// <param name="fieldList">The list of fields to read from.</param>
		/// <param name="whereClause">The where clause to perform the query with.</param>
		/// <param name="orderByClause">The order by clause to perform the query with.</param>
		public OleDbTableReadingSpoke(string connectionString, string tableName, string[] fieldList, string whereClause, string orderByClause) : base(tableName, fieldList, whereClause, orderByClause)
		{
			Dbg.Log(connectionString, this, "Constructor", "No connection string provided");
			try
			{
				// The connection is created here but not opened; OpenConnection opens it for each
				// read batch.
				m_connection = new System.Data.OleDb.OleDbConnection(connectionString);
			}
			catch(Exception e)
			{
				// A malformed connection string makes the OleDbConnection constructor throw; that
				// exception is passed to the logging helper along with the method name.
				Dbg.LogExceptionErrorAndRethrow(this, "Constructor", "Failed to create OleDbConnection", e);
			}
		}

		#region BaseRead Methods
		/// <summary>
		/// Opens the connection for another read batch.
		/// </summary>
		protected override void OpenConnection()
		{
			// The helper's return value replaces the field, so later calls use whichever
			// connection instance the helper hands back.
			m_connection = (System.Data.OleDb.OleDbConnection) ConnectionHelper.InsureConnectionIsOpen(m_connection);
		}

		/// <summary>
		/// Closes the connection after another read batch.
		/// </summary>
		protected override void CloseConnection()
		{
			// Only an open connection is closed, so calling this twice, or before any open, does
			// nothing.
			if (m_connection != null && m_connection.State == System.Data.ConnectionState.Open)
			{
				m_connection.Close();
			}
		}

		/// <summary>
		/// Open the reader for another read batch.
		/// </summary>
		/// <param name="selectPhrase">The select phrase to read from.</param>
		/// <param name="whereClause">The where clause to perform the query with.</param>
		/// <param name="orderByClause">The order by clause to perform the query with.</param>
		/// <returns>True if the reader was opened successfully, false otherwise.</returns>
		protected override bool OpenReader(string selectPhrase, string whereClause, string orderByClause)
		{
			bool result = false;

			// The command is built on m_connection, so OpenConnection has to run first;
			// ExecuteReader needs an open connection.
			System.Data.OleDb.OleDbCommand command = (System.Data.OleDb.OleDbCommand) QueryHelper.GetSelectCommand(m_connection, GetSelectPhrase(), GetWhereClause(), GetOrderByClause());
			Dbg.Log(command, this, "OpenReader", "No command generated");
			if (command != null)
			{
				// Exceptions from ExecuteReader are not caught here and reach the caller.
				m_reader = command.ExecuteReader();
				Dbg.Log(m_reader, this, "OpenReader", "No reader generated");
				if (m_reader != null)
				{
					result = true;
				}
			}

			return result;
		}

		/// <summary>
		/// Gets the next line from the reader.
		/// </summary>
		/// <returns>The next line from the reader if there is another line, null otherwise.</returns>
		protected override ValueLine GetNextLineFromReader()
		{
			ValueLine line = null;

			Dbg.Log(m_reader, this, "GetNextLineFromReader", "No reader available");
			// Each call advances the reader by one row; once Read returns false the result is
			// null, which ends the batch.
			if (m_reader != null && m_reader.Read())
			{
				// The field count is read once into i, so j covers columns 0 to FieldCount-1; a
				// row with 3 fields gives a line of 3 strings.
				for (int i = m_reader.FieldCount, j = 0; j < i; j++)
				{
					string val = QueryHelper.GetStringFromReaderField(m_reader, j);
					// The line is created lazily, so a row with zero fields also returns null, the
					// same result as having no more data.
					if (line == null)
					{
						line = new ValueLine();
					}
					line.Add(val);
				}
			}

			return line;
		}

		/// <summary>
		/// Closes the reader after another read batch.
		/// </summary>
		protected override void CloseReader()
		{
			if (m_reader != null)
			{
				m_reader.Close();
				// Clearing the field makes a second CloseReader do nothing, and
				// GetNextLineFromReader returns null after a close.
				m_reader = null;
			}
		}
		#endregion
	}
}
