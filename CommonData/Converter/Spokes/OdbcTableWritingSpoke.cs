/*
 * Writes records to a table over a single ODBC connection for the TableWritingSpoke base. The
 * connection is either supplied or created from a connection string, then opened with a
 * transaction and closed through the overrides. Inserts and updates go through QueryHelper.
 * Updates match rows on the unique key field's value taken from the record's own parameters.
 */
using System;
using System.Data;
using System.Data.Odbc;
using Common.Logging;
using CommonData.BaseClasses;
using CommonData.Util;


namespace CommonData.Converter.Spokes
{

	public class OdbcTableWritingSpoke : TableWritingSpoke
	{

		/// <summary>
		/// One connection serves every call on this spoke; it stays null when the protected
		/// parameterless constructor is used.
		/// </summary>
		private OdbcConnection m_connection						= null;


		public OdbcTableWritingSpoke(OdbcConnection connection, string tableName, UpdateType updateType,
			string uniqueKeyFieldName, string[] fieldList, bool ignoreNullInsertions, bool ignoreEmptyStrings):
			base(tableName, updateType, uniqueKeyFieldName, fieldList, ignoreNullInsertions, ignoreEmptyStrings)
		{
			Logs.Dbg.Log(connection, this, "Constructor", "No connection provided");

			m_connection										= connection;
		}

		public OdbcTableWritingSpoke(string connectionString, string tableName, UpdateType updateType,
			string uniqueKeyFieldName, string[] fieldList, bool ignoreNullInsertions, bool ignoreEmptyStrings):
			base(tableName, updateType, uniqueKeyFieldName, fieldList, ignoreNullInsertions, ignoreEmptyStrings)
		{
			Logs.Dbg.Log(connectionString, this, "Constructor", "No connection string provided");

			m_connection										= new OdbcConnection(connectionString);
		}

		protected OdbcTableWritingSpoke():
			base()
		{
			// No implementation
		}


		/// <summary>
		/// Opens the connection and begins a transaction only when it is not already open. If the
		/// connection is missing or already open, the method returns null, so no transaction is
		/// started.
		/// </summary>
		protected override IDbTransaction OpenConnection()
		{
			IDbTransaction transaction							= null;

			Logs.Dbg.Log(m_connection, this, "OpenConnection", "No connection available");
			if(m_connection != null && m_connection.State != ConnectionState.Open)
			{
				m_connection.Open();
				transaction										= m_connection.BeginTransaction();
			}

			return transaction;
		}

		/// <summary>
		/// Closes only an open connection, so a second call, or a call on a missing connection,
		/// does nothing.
		/// </summary>
		protected override void CloseConnection()
		{
			if(m_connection != null && m_connection.State == ConnectionState.Open)
			{
				m_connection.Close();
			}
		}

		protected override void InsertRecord(string tableName, ParameterSet[] parameters, IDbTransaction transaction)
		{
			QueryHelper.InsertRecord(m_connection, tableName, parameters, transaction);
		}

		/// <summary>
		/// The whereClause argument is not used; the row is matched on the unique key field. If
		/// that field is absent from parameters, null is bound as the key value.
		/// </summary>
		protected override int UpdateRecord(string tableName, ParameterSet[] parameters, string whereClause,
			bool dontLogExceptions, IDbTransaction transaction)
		{
			// ODBC binds '?' markers only: the unique key's value is bound as the WHERE parameter
			ParameterSet key									= new ParameterSetCollection(parameters)[GetUniqueFieldName()];
			int recordsUpdated									= 
				QueryHelper.UpdateRecord(m_connection, tableName, parameters, new ParameterSet[] { new ParameterSet(GetUniqueFieldName(), key != null ? key.Value : null) }, dontLogExceptions, transaction);

			return recordsUpdated;
		}

		protected override IDbConnection GetConnection()
		{
			return m_connection;
		}

	}

}
