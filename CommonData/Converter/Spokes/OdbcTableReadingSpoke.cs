/*
 * Reads rows from a database table over ODBC for the converter, turning each result row into a
 * ValueLine of strings. The base class holds the table name, field list and WHERE and ORDER BY
 * clauses. The overrides share one connection and one data reader: OpenReader needs the connection
 * opened by OpenConnection, GetNextLineFromReader takes one row per call, and CloseReader and
 * CloseConnection release them.
 */
using System;
using System.Data;
using System.Data.Odbc;

using ValueLine = Common.Converter.ValueLines.ValueLine;
using ConnectionHelper = CommonData.Util.ConnectionHelper;
using QueryHelper = CommonData.Util.QueryHelper;

namespace CommonData.Converter.Spokes
{
	public class OdbcTableReadingSpoke : TableReadingSpoke
	{
		public OdbcTableReadingSpoke(OdbcConnection connection,
									 string tableName,
									 string [] fieldList,
									 string whereClause,
									 string orderByClause)
										: base(tableName, fieldList, whereClause, orderByClause)
		{
			Common.Logging.Logs.Dbg.Log(connection, this, "Constructor", "No connection provided");

			m_connection			= connection;
		}

		public OdbcTableReadingSpoke(string connectionString,
									 string tableName,
									 string [] fieldList,
									 string whereClause,
									 string orderByClause)
										: base(tableName, fieldList, whereClause, orderByClause)
		{
			Common.Logging.Logs.Dbg.Log(connectionString, this, "Constructor", "No connection string provided");

			try
			{
				// Constructing an OdbcConnection does not open it; OpenConnection does that later.
				m_connection			= new OdbcConnection(connectionString);
			}
			catch (Exception exception)
			{
				Common.Logging.Logs.Dbg.LogExceptionErrorAndRethrow(this, "Constructor", "Failed to create OdbcConnection", exception);
			}
		}


		protected override void OpenConnection()
		{
			// The helper's return value replaces the field, so whatever connection it returns is
			// the one the reader then uses.
			m_connection			= (OdbcConnection) ConnectionHelper.InsureConnectionIsOpen(m_connection);
		}


		protected override void CloseConnection()
		{
			if (m_connection != null)
			{
				if (m_connection.State == ConnectionState.Open)
				{
					m_connection.Close();
				}
			}
		}


		protected override bool OpenReader(string selectPhrase, string whereClause, string orderByClause)
		{
			bool				success				= false;

			// The command is built from the base class getters, not from this method's parameters.
			OdbcCommand			command				= (OdbcCommand) QueryHelper.GetSelectCommand(m_connection, GetSelectPhrase(), GetWhereClause(), GetOrderByClause());

			Common.Logging.Logs.Dbg.Log(command, this, "OpenReader", "No command generated");

			if (command != null)
			{
				m_reader				= command.ExecuteReader();

				Common.Logging.Logs.Dbg.Log(m_reader, this, "OpenReader", "No reader generated");

				if (m_reader != null)
				{
					success				= true;
				}
			}

			return success;
		}

		protected override ValueLine GetNextLineFromReader()
		{
			ValueLine				line				= null;

			Common.Logging.Logs.Dbg.Log(m_reader, this, "GetNextLineFromReader", "No reader available");

			if (m_reader != null)
			{
				// Null is returned once the reader is exhausted or missing, marking the end of
				// input; a row with no fields also gives null, because the line is only created
				// inside the loop.
				if (m_reader.Read())
				{
					for (int i = 0, n = m_reader.FieldCount; i < n; i ++)
					{
						string				retStr				= QueryHelper.GetStringFromReaderField(m_reader, i);

						if (line == null)
						{
							line					= new ValueLine();
						}

						line.Add(retStr);
					}
				}
			}

			return line;
		}

		protected override void CloseReader()
		{
			if (m_reader != null)
			{
				m_reader.Close();
				// Clearing the field makes a repeated close do nothing and makes later reads
				// return null.
				m_reader			= null;
			}
		}

		private OdbcConnection						m_connection;
		private OdbcDataReader						m_reader;
	}
}
