/*
 * Reads rows from an Oracle table through an OracleDataReader and hands each one to the
 * TableReadingSpoke base as a ValueLine of strings. The connection either comes from the caller or
 * is built from a connection string. The reader opened by OpenReader is kept in a field until
 * CloseReader.
 */
#region usings

using System;
using System.Data;
using System.Data.OracleClient;

using Common.Converter.ValueLines;
using Common.Logging;

using CommonData.Util;

#endregion

namespace CommonData.Converter.Spokes
{
	public class OracleTableReadingSpoke : TableReadingSpoke
    {
		#region fields

			private OracleConnection m_connection;
			private OracleDataReader m_reader;

		#endregion

		#region methods

			public OracleTableReadingSpoke(OracleConnection connection, string tableName, string[] fieldList,
					string whereClause, string orderByClause) :
						base(tableName, fieldList, whereClause, orderByClause)
			{
				Logs.Dbg.Log(connection, this, "Constructor", "No connection provided");
				m_connection = connection;
			}

			public OracleTableReadingSpoke(string connectionString, string tableName, string[] fieldList,
					string whereClause, string orderByClause) :
						base(tableName, fieldList, whereClause, orderByClause)
			{
				Logs.Dbg.Log(connectionString, this, "Constructor", "No connection string provided");
				try
				{
					m_connection = new OracleConnection(connectionString);
				}
				catch (Exception e)
				{
					Logs.Dbg.LogExceptionErrorAndRethrow(this, "Constructor", "Failed to create OracleConnection", e);
				}
			}

			/// <summary>
			/// Keeps whatever connection the helper returns, which may replace the stored one.
			/// </summary>
			protected override void OpenConnection()
		{
			m_connection = (OracleConnection) ConnectionHelper.InsureConnectionIsOpen(m_connection);
		}

		/// <summary>
		/// Does nothing for a missing or unopened connection.
		/// </summary>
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

		/// <summary>
		/// The query is built from the spoke's stored select, where and order-by phrases. True only
		/// means a reader was created; no row is read until GetNextLineFromReader. The connection
		/// must already be open, since ExecuteReader throws on a closed connection.
		/// </summary>
		protected override bool OpenReader(string selectPhrase, string whereClause, string orderByClause)
		{
			bool firstRowFound = false;
			OracleCommand command = (OracleCommand)
					QueryHelper.GetSelectCommand(m_connection, GetSelectPhrase(), GetWhereClause(), GetOrderByClause());
			Logs.Dbg.Log(command, this, "OpenReader", "No command generated");
			if (command != null)
			{
				m_reader = command.ExecuteReader();
				Logs.Dbg.Log(m_reader, this, "OpenReader", "No reader generated");
				if (m_reader != null)
				{
					firstRowFound = true;
				}
			}
			return firstRowFound;
		}

		/// <summary>
		/// Advances one row and converts each field to a string in column order; returns null at
		/// the end of the data, when there is no reader, or for a row with no fields.
		/// </summary>
		protected override ValueLine GetNextLineFromReader()
		{
			ValueLine strList = null;
			Logs.Dbg.Log(m_reader, this, "GetNextLineFromReader", "No reader available");
			if (m_reader != null)
			{
				if (m_reader.Read())
				{
					int count = m_reader.FieldCount;
					for (int i = 0; i < count; i++)
					{
						string strField = QueryHelper.GetStringFromReaderField(m_reader, i);
						if (strList == null)
						{
							strList = new ValueLine();
						}
						strList.Add(strField);
					}
				}
			}
			return strList;
		}

		protected override void CloseReader()
		{
			// Clearing the field makes a second call do nothing.
			if (m_reader != null)
			{
				m_reader.Close();
				m_reader = null;
			}
		}

		#endregion
	}
}
