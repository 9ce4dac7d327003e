/*
 * Static ADO.NET helpers that work across four providers: ODBC, OLE DB, Oracle and SQL Server.
 * They build connections from a type and a connection string, open and close them, tell a
 * connection's or command's provider from its runtime class, fill a DataTable from a query, run
 * parameterised non-queries, and map DbType values to each provider's type enum. Provider dispatch
 * goes through the ConnectionType enum, either passed in or derived by GetConnectionType, and
 * unknown values fall to a logged default. Most methods log problems to Logs.Dbg and return null,
 * false or a default, while ExecuteFullQuery and, unless told otherwise, GetConnection rethrow.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Common.Collections;
using Common.Util;
using Common.Logging;
using Common.Converter.Values;
using System.Configuration;
using System.Data.OracleClient;
using CommonData.BaseClasses;

namespace CommonData.Util
{
	public class ConnectionHelper : HelperClassBase
	{
		/// <summary>
		/// Name of the appSettings key that UseProductionTables reads.
		/// </summary>
		const string USE_PRODUCTION_TABLES = "UseProductionTables";

		#region Connect and Disconnect Methods
		/// <summary>
		/// Returns the connection once it is open, opening it whenever IsConnectionOpen reports any
		/// state other than Open. Returns null when the argument is null or Open throws, so callers
		/// should check the returned value rather than the argument to learn the outcome.
		/// </summary>
		public static IDbConnection InsureConnectionIsOpen(IDbConnection connection)
		{
			IDbConnection val = null;
			if (connection != null)
			{
				if(!IsConnectionOpen(connection))
				{
					try
					{
						// Type and database are traced before opening so that a failed Open can be
						// matched to the connection it was tried on.
						Logs.Trc.Log(false, "ConnectionHelper", "InsureConnectionIsOpen", "Actual Connection Type: " + connection.GetType().ToString());
						Logs.Trc.Log(false, "ConnectionHelper", "InsureConnectionIsOpen", "Actual Connection Database: " + connection.Database);

						connection.Open();
						val = connection;
					}
					catch (Exception ex)
					{
						Logs.Dbg.LogExceptionError("ConnectionHelper", "InsureConnectionIsOpen", ex);
					}
				}
				else
				{
					val = connection;
				}
			}
			else
			{
				Logs.Dbg.Log("ConnectionHelper", "InsureConnectionIsOpen", "No connection provided");
			}
			return val;
		}
		/// <summary>
		/// True only for a non-null connection whose State is exactly Open; null gives false after
		/// logging.
		/// </summary>
		public static bool IsConnectionOpen(IDbConnection connection)
		{
			bool val = false;
			if (connection != null)
			{
				val = connection.State == ConnectionState.Open;
			}
			else
			{
				Logs.Dbg.Log("ConnectionHelper", "IsConnectionOpen", "No connection provided");
			}
			return val;
		}
		/// <summary>
		/// Closes the connection when it is not already Closed and returns it. Returns null when
		/// the argument is null, when Close throws, and also when the connection was already
		/// Closed, since val is set only after a successful Close.
		/// </summary>
		public static IDbConnection InsureConnectionIsClosed(IDbConnection connection)
		{
			IDbConnection val = null;
			if (connection != null)
			{
				if(!IsConnectionClosed(connection))
				{
					try
					{
						connection.Close();
						val = connection;
					}
					catch (Exception ex)
					{
						Logs.Dbg.LogExceptionError("ConnectionHelper", "InsureConnectionIsClosed", ex);
					}
				}
			}
			else
			{
				Logs.Dbg.Log("ConnectionHelper", "InsureConnectionIsClosed", "No connection provided");
			}
			return val;
		}
		/// <summary>
		/// Null gives false here too, so for a null connection both IsConnectionOpen and
		/// IsConnectionClosed report false.
		/// </summary>
		public static bool IsConnectionClosed(IDbConnection connection)
		{
			bool val = false;
			if (connection != null)
			{
				val = connection.State == ConnectionState.Closed;
			}
			else
			{
				Logs.Dbg.Log("ConnectionHelper", "IsConnectionClosed", "No connection provided");
			}
			return val;
		}
		#endregion

		#region Query the connection and return the results in a datatable
		/// <summary>
		/// Same as the three-argument overload, with no transaction.
		/// </summary>
		public static DataTable ExecuteQuery(IDbConnection connection, string queryString)
		{
			return ExecuteQuery(connection, queryString, null);
		}
		/// <summary>
		/// Runs queryString as a select through a provider-specific data adapter and returns the
		/// filled DataTable. Returns null for a null connection or query, an unknown provider, or
		/// any exception; exceptions are logged with the query text and database name. The
		/// transaction must belong to the same provider as the connection, because it is cast to
		/// that provider's transaction class and a mismatch throws into the catch.
		/// </summary>
		public static DataTable ExecuteQuery(IDbConnection connection, string queryString, IDbTransaction transaction)
		{
			DataTable val = null;
			if (connection != null)
			{
				if (queryString != null)
				{
					try
					{
						// tempResult is assigned to val only after Fill succeeds, so a table is
						// never returned from a failed fill.
						DataTable tempResult = new DataTable();

						// The switch relies on the connection's runtime class, so any other class
						// implementing IDbConnection lands in the default branch.
						ConnectionType type = GetConnectionType(connection);
						switch(type)
						{
							case ConnectionType.Odbc:
								System.Data.Odbc.OdbcDataAdapter odbcDataAdapter = new System.Data.Odbc.OdbcDataAdapter(queryString, (System.Data.Odbc.OdbcConnection)connection);
								// An adapter built from a query string and a connection has only
								// SelectCommand set; the null checks let the same pattern skip the
								// other three commands.
								if (transaction != null)
								{
									if (odbcDataAdapter.DeleteCommand != null)
									{
										odbcDataAdapter.DeleteCommand.Transaction = (System.Data.Odbc.OdbcTransaction)transaction;
									}
									if (odbcDataAdapter.InsertCommand != null)
									{
										odbcDataAdapter.InsertCommand.Transaction = (System.Data.Odbc.OdbcTransaction)transaction;
									}
									if (odbcDataAdapter.SelectCommand != null)
									{
										odbcDataAdapter.SelectCommand.Transaction = (System.Data.Odbc.OdbcTransaction)transaction;
									}
									if (odbcDataAdapter.UpdateCommand != null)
									{
										odbcDataAdapter.UpdateCommand.Transaction = (System.Data.Odbc.OdbcTransaction)transaction;
									}
								}
								// Fill opens a closed connection for the call and closes it again
								// afterwards, so the caller need not open it first.
								odbcDataAdapter.Fill(tempResult);
								val = tempResult;
								break;
							case ConnectionType.OleDb:
								System.Data.OleDb.OleDbDataAdapter oleDbDataAdapter = new System.Data.OleDb.OleDbDataAdapter(queryString, (System.Data.OleDb.OleDbConnection)connection);
								if (transaction != null)
								{
									if (oleDbDataAdapter.DeleteCommand != null)
									{
										oleDbDataAdapter.DeleteCommand.Transaction = (System.Data.OleDb.OleDbTransaction)transaction;
									}
									if (oleDbDataAdapter.InsertCommand != null)
									{
										oleDbDataAdapter.InsertCommand.Transaction = (System.Data.OleDb.OleDbTransaction)transaction;
									}
									if (oleDbDataAdapter.SelectCommand != null)
									{
										oleDbDataAdapter.SelectCommand.Transaction = (System.Data.OleDb.OleDbTransaction)transaction;
									}
									if (oleDbDataAdapter.UpdateCommand != null)
									{
										oleDbDataAdapter.UpdateCommand.Transaction = (System.Data.OleDb.OleDbTransaction)transaction;
									}
								}
								oleDbDataAdapter.Fill(tempResult);
								val = tempResult;
								break;
							case ConnectionType.Oracle:
								System.Data.OracleClient.OracleDataAdapter oracleDataAdapter = new System.Data.OracleClient.OracleDataAdapter(queryString, (System.Data.OracleClient.OracleConnection)connection);
								if (transaction != null)
								{
									if (oracleDataAdapter.DeleteCommand != null)
									{
										oracleDataAdapter.DeleteCommand.Transaction = (System.Data.OracleClient.OracleTransaction)transaction;
									}
									if (oracleDataAdapter.InsertCommand != null)
									{
										oracleDataAdapter.InsertCommand.Transaction = (System.Data.OracleClient.OracleTransaction)transaction;
									}
									if (oracleDataAdapter.SelectCommand != null)
									{
										oracleDataAdapter.SelectCommand.Transaction = (System.Data.OracleClient.OracleTransaction)transaction;
									}
									if (oracleDataAdapter.UpdateCommand != null)
									{
										oracleDataAdapter.UpdateCommand.Transaction = (System.Data.OracleClient.OracleTransaction)transaction;
									}
								}
								oracleDataAdapter.Fill(tempResult);
								val = tempResult;
								break;
							case ConnectionType.SqlServer:
								SqlDataAdapter sqlDataAdapter = new SqlDataAdapter(queryString, (SqlConnection)connection);
								if (transaction != null)
								{
									if (sqlDataAdapter.DeleteCommand != null)
									{
										sqlDataAdapter.DeleteCommand.Transaction = (SqlTransaction)transaction;
									}
									if (sqlDataAdapter.InsertCommand != null)
									{
										sqlDataAdapter.InsertCommand.Transaction = (SqlTransaction)transaction;
									}
									if (sqlDataAdapter.SelectCommand != null)
									{
										sqlDataAdapter.SelectCommand.Transaction = (SqlTransaction)transaction;
									}
									if (sqlDataAdapter.UpdateCommand != null)
									{
										sqlDataAdapter.UpdateCommand.Transaction = (SqlTransaction)transaction;
									}
								}
								sqlDataAdapter.Fill(tempResult);
								val = tempResult;
								break;
							// Reached for ConnectionType.Unknown or any other value; val stays
							// null.
							default:
								Logs.Dbg.Log("ConnectionHelper", "ExecuteQuery", "Unknown type of connection: " + type.ToString());
								break;
						}
					}
					catch(Exception ex)
					{
						// The query and database are logged indented under this line before the
						// exception, and UnIndent restores the indent level for later entries.
						Logs.Dbg.Log("ConnectionHelper", "ExecuteQuery", "An exception occurred while trying to execute:");
						Logs.Dbg.Indent();
						Logs.Dbg.Log("ConnectionHelper", "ExecuteQuery", queryString + " [" + connection.Database + "]");
						Logs.Dbg.UnIndent();
						Logs.Dbg.LogExceptionError("ConnectionHelper", "ExecuteQuery", ex);
					}
				}
				else
				{
					Logs.Dbg.Log("ConnectionHelper", "ExecuteQuery", "No query provided");
				}
			}
			else
			{
				Logs.Dbg.Log("ConnectionHelper", "ExecuteQuery", "No connection provided");
			}
			return val;
		}
		#endregion

		#region GetConnection
		/// <summary>
		/// Same as the three-argument overload with ignoreExceptions false, so constructor failures
		/// are rethrown.
		/// </summary>
		public static IDbConnection GetConnection(ConnectionType connectionType, string connectionString)
		{
			return GetConnection(connectionType, connectionString, false);
		}
		/// <summary>
		/// Builds, but does not open, a connection of the requested provider class from
		/// connectionString; a null string or unknown type returns null after logging. If a
		/// constructor throws, for example on a malformed connection string, the exception is
		/// logged twice and rethrown when ignoreExceptions is false. When it is true, the exception
		/// is swallowed and null is returned.
		/// </summary>
		public static IDbConnection GetConnection(ConnectionType connectionType, string connectionString, bool ignoreExceptions)
		{
			IDbConnection val = null;
			try
			{
				if (connectionString != null)
				{
					switch(connectionType)
					{
						case ConnectionType.Odbc:
							val = new System.Data.Odbc.OdbcConnection(connectionString);
							break;
						case ConnectionType.OleDb:
							val = new System.Data.OleDb.OleDbConnection(connectionString);
							break;
						case ConnectionType.Oracle:
							val = new System.Data.OracleClient.OracleConnection(connectionString);
							break;
						case ConnectionType.SqlServer:
							val = new SqlConnection(connectionString);
							break;
						default:
							Logs.Dbg.Log("ConnectionHelper", "GetConnection", "Unknown type of connection: " + connectionType.ToString());
							break;
					}
				}
				else
				{
					Logs.Dbg.Log("ConnectionHelper", "GetConnection", "No connection string provided");
				}
			}
			catch (Exception ex)
			{
				if(ignoreExceptions == false)
				{
					LoggingHelper.DoublyLogExceptionError("ConnectionHelper", "GetConnection", ex);
					throw ex;
				}
			}
			return val;
		}
		#endregion

		#region GetConnectionType
		/// <summary>
		/// Maps a connection to ConnectionType by testing its class against each provider in turn,
		/// and the first match wins. Null or any other class yields Unknown. ExecuteQuery depends
		/// on this to pick its adapter.
		/// </summary>
		public static ConnectionType GetConnectionType(IDbConnection connection)
		{
			ConnectionType val = ConnectionType.Unknown;
			if (connection != null)
			{
				if (connection is System.Data.Odbc.OdbcConnection)
				{
					val = ConnectionType.Odbc;
				}
				else if (connection is System.Data.OleDb.OleDbConnection)
				{
					val = ConnectionType.OleDb;
				}
				else if (connection is System.Data.OracleClient.OracleConnection)
				{
					val = ConnectionType.Oracle;
				}
				else if (connection is SqlConnection)
				{
					val = ConnectionType.SqlServer;
				}
				else
				{
					Logs.Dbg.Log("QueryHelper", "GetConnectionType", "Unknown type of connection: " + ShortClassName(connection));
				}
			}
			else
			{
				Logs.Dbg.Log("ConnectionHelper", "GetConnectionType", "No connection provided");
			}
			return val;
		}
		/// <summary>
		/// Same mapping as the connection overload, applied to the providers' command classes, with
		/// Unknown for null or any other class.
		/// </summary>
		public static ConnectionType GetConnectionType(IDbCommand command)
		{
			ConnectionType val = ConnectionType.Unknown;
			if (command != null)
			{
				if (command is System.Data.Odbc.OdbcCommand)
				{
					val = ConnectionType.Odbc;
				}
				else if (command is System.Data.OleDb.OleDbCommand)
				{
					val = ConnectionType.OleDb;
				}
				else if (command is System.Data.OracleClient.OracleCommand)
				{
					val = ConnectionType.Oracle;
				}
				else if (command is SqlCommand)
				{
					val = ConnectionType.SqlServer;
				}
				else
				{
					Logs.Dbg.Log("QueryHelper", "GetConnectionType", "Unknown type of command: " + ShortClassName(command));
				}
			}
			else
			{
				Logs.Dbg.Log("ConnectionHelper", "GetConnectionType", "No command provided");
			}
			return val;
		}
		#endregion

		#region ExecuteFullQuery
		/// <summary>
		/// Runs fullQueryString as a non-query on a command from QueryHelper.GetCommand bound to
		/// the given transaction, adding one parameter per entry. Null entries and entries with a
		/// null Name are skipped, and the affected-row count is discarded. Any exception is logged
		/// and rethrown, while a null query is only logged and nothing runs.
		/// </summary>
		public static void ExecuteFullQuery(IDbConnection connection, string fullQueryString, NameValuePair[] parameters, IDbTransaction transaction)
		{
			if (fullQueryString != null)
			{
				try
				{
					IDbCommand fullDataQuery = QueryHelper.GetCommand(connection, fullQueryString, transaction);
					if(parameters != null)
					{
						foreach(NameValuePair pair in parameters)
						{
							if(pair != null && pair.Name != null)
							{
								QueryHelper.AddCommandParameter(fullDataQuery, pair.Name, pair.Val);
							}
						}
					}
					fullDataQuery.ExecuteNonQuery();
				}
				catch (Exception ex)
				{
					Logs.Dbg.LogExceptionErrorAndRethrow("ConnectionHelper", "ExecuteFullQuery", ex);
				}
			}
			else
			{
				Logs.Dbg.Log("ConnectionHelper", "ExecuteFullQuery", "No query string provided");
			}
		}
		/// <summary>
		/// Same as the NameValuePair overload, but reads each parameter from ParameterSet.Name and
		/// ParameterSet.Value.
		/// </summary>
		public static void ExecuteFullQuery(IDbConnection connection, string fullQueryString, ParameterSet[] parameters, IDbTransaction transaction)
		{
			if (fullQueryString != null)
			{
				try
				{
					IDbCommand fullDataQuery = QueryHelper.GetCommand(connection, fullQueryString, transaction);
					if(parameters != null)
					{
						foreach(ParameterSet parameter in parameters)
						{
							if(parameter != null && parameter.Name != null)
							{
								QueryHelper.AddCommandParameter(fullDataQuery, parameter.Name, parameter.Value);
							}
						}
					}
					fullDataQuery.ExecuteNonQuery();
				}
				catch (Exception ex)
				{
					Logs.Dbg.LogExceptionErrorAndRethrow("ConnectionHelper", "ExecuteFullQuery", ex);
				}
			}
			else
			{
				Logs.Dbg.Log("ConnectionHelper", "ExecuteFullQuery", "No query string provided");
			}
		}
		#endregion

		#region GetConnectionTypePrefix
		/// <summary>
		/// Returns the prefix shared by the provider's ADO.NET class names, for example Sql for
		/// SqlConnection and SqlCommand. Any other type, Unknown included, gives null after
		/// logging.
		/// </summary>
		public static string GetConnectionTypePrefix(ConnectionType type)
		{
			string val = null;
			switch (type)
			{
				case ConnectionType.Odbc:
					val = "Odbc";
					break;
				case ConnectionType.OleDb:
					val = "OleDb";
					break;
				case ConnectionType.Oracle:
					val = "Oracle";
					break;
				case ConnectionType.SqlServer:
					val = "Sql";
					break;
				default:
					Logs.Dbg.Log("ConnectionHelper", "GetConnectionTypePrefix", "Unknown connection type: " + type.ToString());
					break;
			}
			return val;
		}
		#endregion

		#region GetSqlDbTypeFromDbType
		/// <summary>
		/// Maps a generic DbType to SqlDbType. Several mappings change the kind of value: Double
		/// becomes Decimal, Byte and SByte become Binary, and every unsigned type including UInt64
		/// becomes Int. Any DbType not listed, such as Xml, is logged and keeps the initial
		/// VarChar, so a caller can't tell a fallback from a real VarChar result.
		/// </summary>
		public static SqlDbType GetSqlDbTypeFromDbType(DbType dbType)
		{
			SqlDbType val = SqlDbType.VarChar;
			switch (dbType)
			{
				// Both ANSI string kinds map to VarChar, so AnsiStringFixedLength does not become
				// Char here, unlike StringFixedLength below.
				case DbType.AnsiString:
					val = SqlDbType.VarChar;
					break;
				case DbType.AnsiStringFixedLength:
					val = SqlDbType.VarChar;
					break;
				case DbType.Binary:
					val = SqlDbType.Binary;
					break;
				case DbType.Boolean:
					val = SqlDbType.Bit;
					break;
				case DbType.Byte:
					val = SqlDbType.Binary;
					break;
				case DbType.Currency:
					val = SqlDbType.Money;
					break;
				case DbType.Date:
					val = SqlDbType.DateTime;
					break;
				case DbType.DateTime:
					val = SqlDbType.DateTime;
					break;
				case DbType.Decimal:
					val = SqlDbType.Decimal;
					break;
				case DbType.Double:
					val = SqlDbType.Decimal;
					break;
				case DbType.Guid:
					val = SqlDbType.UniqueIdentifier;
					break;
				case DbType.Int16:
					val = SqlDbType.Int;
					break;
				case DbType.Int32:
					val = SqlDbType.Int;
					break;
				case DbType.Int64:
					val = SqlDbType.BigInt;
					break;
				case DbType.Object:
					val = SqlDbType.Variant;
					break;
				case DbType.SByte:
					val = SqlDbType.Binary;
					break;
				case DbType.Single:
					val = SqlDbType.Real;
					break;
				case DbType.String:
					val = SqlDbType.VarChar;
					break;
				case DbType.StringFixedLength:
					val = SqlDbType.Char;
					break;
				case DbType.Time:
					val = SqlDbType.DateTime;
					break;
				case DbType.UInt16:
					val = SqlDbType.Int;
					break;
				case DbType.UInt32:
					val = SqlDbType.Int;
					break;
				case DbType.UInt64:
					val = SqlDbType.Int;
					break;
				case DbType.VarNumeric:
					val = SqlDbType.BigInt;
					break;
				default:
					Logs.Dbg.Log("ConnectionHelper", "GetSqlDbTypeFromDbType", "Unknown DbType: " + dbType.ToString());
					break;
			}
			return val;
		}
		#endregion

		#region GetOleDbTypeFromDbType
		/// <summary>
		/// OleDb counterpart of GetSqlDbTypeFromDbType with the same VarChar fallback. Date goes to
		/// DBDate, while DateTime and Time both go to DBTimeStamp, and Int16 and the unsigned types
		/// map to Integer.
		/// </summary>
		public static System.Data.OleDb.OleDbType GetOleDbTypeFromDbType(DbType dbType)
		{
			System.Data.OleDb.OleDbType val = System.Data.OleDb.OleDbType.VarChar;
			switch (dbType)
			{
				case DbType.AnsiString:
					val = System.Data.OleDb.OleDbType.VarChar;
					break;
				case DbType.AnsiStringFixedLength:
					val = System.Data.OleDb.OleDbType.VarChar;
					break;
				case DbType.Binary:
					val = System.Data.OleDb.OleDbType.Binary;
					break;
				case DbType.Boolean:
					val = System.Data.OleDb.OleDbType.Boolean;
					break;
				case DbType.Byte:
					val = System.Data.OleDb.OleDbType.Binary;
					break;
				case DbType.Currency:
					val = System.Data.OleDb.OleDbType.Currency;
					break;
				case DbType.Date:
					val = System.Data.OleDb.OleDbType.DBDate;
					break;
				case DbType.DateTime:
					val = System.Data.OleDb.OleDbType.DBTimeStamp;
					break;
				case DbType.Decimal:
					val = System.Data.OleDb.OleDbType.Decimal;
					break;
				case DbType.Double:
					val = System.Data.OleDb.OleDbType.Decimal;
					break;
				case DbType.Guid:
					val = System.Data.OleDb.OleDbType.Guid;
					break;
				case DbType.Int16:
					val = System.Data.OleDb.OleDbType.Integer;
					break;
				case DbType.Int32:
					val = System.Data.OleDb.OleDbType.Integer;
					break;
				case DbType.Int64:
					val = System.Data.OleDb.OleDbType.BigInt;
					break;
				case DbType.Object:
					val = System.Data.OleDb.OleDbType.Variant;
					break;
				case DbType.SByte:
					val = System.Data.OleDb.OleDbType.Binary;
					break;
				case DbType.Single:
					val = System.Data.OleDb.OleDbType.Single;
					break;
				case DbType.String:
					val = System.Data.OleDb.OleDbType.VarChar;
					break;
				case DbType.StringFixedLength:
					val = System.Data.OleDb.OleDbType.Char;
					break;
				case DbType.Time:
					val = System.Data.OleDb.OleDbType.DBTimeStamp;
					break;
				case DbType.UInt16:
					val = System.Data.OleDb.OleDbType.Integer;
					break;
				case DbType.UInt32:
					val = System.Data.OleDb.OleDbType.Integer;
					break;
				case DbType.UInt64:
					val = System.Data.OleDb.OleDbType.Integer;
					break;
				case DbType.VarNumeric:
					val = System.Data.OleDb.OleDbType.BigInt;
					break;
				default:
					Logs.Dbg.Log("ConnectionHelper", "GetOleDbTypeFromDbType", "Unknown DbType: " + dbType.ToString());
					break;
			}
			return val;
		}
		#endregion

		#region GetOdbcTypeFromDbType
		/// <summary>
		/// Odbc counterpart with the same VarChar fallback. Currency maps to Decimal and Object to
		/// Image, and Time keeps its own Time type, unlike the SQL Server mapping.
		/// </summary>
		public static System.Data.Odbc.OdbcType GetOdbcTypeFromDbType(DbType dbType)
		{
			System.Data.Odbc.OdbcType val = System.Data.Odbc.OdbcType.VarChar;
			switch (dbType)
			{
				case DbType.AnsiString:
					val = System.Data.Odbc.OdbcType.VarChar;
					break;
				case DbType.AnsiStringFixedLength:
					val = System.Data.Odbc.OdbcType.VarChar;
					break;
				case DbType.Binary:
					val = System.Data.Odbc.OdbcType.Binary;
					break;
				case DbType.Boolean:
					val = System.Data.Odbc.OdbcType.Bit;
					break;
				case DbType.Byte:
					val = System.Data.Odbc.OdbcType.Binary;
					break;
				case DbType.Currency:
					val = System.Data.Odbc.OdbcType.Decimal;
					break;
				case DbType.Date:
					val = System.Data.Odbc.OdbcType.Date;
					break;
				case DbType.DateTime:
					val = System.Data.Odbc.OdbcType.DateTime;
					break;
				case DbType.Decimal:
					val = System.Data.Odbc.OdbcType.Decimal;
					break;
				case DbType.Double:
					val = System.Data.Odbc.OdbcType.Decimal;
					break;
				case DbType.Guid:
					val = System.Data.Odbc.OdbcType.UniqueIdentifier;
					break;
				case DbType.Int16:
					val = System.Data.Odbc.OdbcType.Int;
					break;
				case DbType.Int32:
					val = System.Data.Odbc.OdbcType.Int;
					break;
				case DbType.Int64:
					val = System.Data.Odbc.OdbcType.BigInt;
					break;
				case DbType.Object:
					val = System.Data.Odbc.OdbcType.Image;
					break;
				case DbType.SByte:
					val = System.Data.Odbc.OdbcType.Binary;
					break;
				case DbType.Single:
					val = System.Data.Odbc.OdbcType.Real;
					break;
				case DbType.String:
					val = System.Data.Odbc.OdbcType.VarChar;
					break;
				case DbType.StringFixedLength:
					val = System.Data.Odbc.OdbcType.Char;
					break;
				case DbType.Time:
					val = System.Data.Odbc.OdbcType.Time;
					break;
				case DbType.UInt16:
					val = System.Data.Odbc.OdbcType.Int;
					break;
				case DbType.UInt32:
					val = System.Data.Odbc.OdbcType.Int;
					break;
				case DbType.UInt64:
					val = System.Data.Odbc.OdbcType.Int;
					break;
				case DbType.VarNumeric:
					val = System.Data.Odbc.OdbcType.BigInt;
					break;
				default:
					Logs.Dbg.Log("ConnectionHelper", "GetOdbcTypeFromDbType", "Unknown DbType: " + dbType.ToString());
					break;
			}
			return val;
		}
		#endregion

		#region GetOracleTypeFromDbType
		/// <summary>
		/// Oracle counterpart with the same VarChar fallback. Boolean, Guid, Int64, Single and
		/// VarNumeric all map to Number, and Decimal maps to Float. UInt64 is narrowed to UInt32,
		/// while UInt16 and UInt32 keep matching unsigned types.
		/// </summary>
		public static System.Data.OracleClient.OracleType GetOracleTypeFromDbType(DbType dbType)
		{
			System.Data.OracleClient.OracleType val = System.Data.OracleClient.OracleType.VarChar;
			switch (dbType)
			{
				case DbType.AnsiString:
					val = System.Data.OracleClient.OracleType.VarChar;
					break;
				case DbType.AnsiStringFixedLength:
					val = System.Data.OracleClient.OracleType.VarChar;
					break;
				case DbType.Binary:
					val = System.Data.OracleClient.OracleType.Raw;
					break;
				case DbType.Boolean:
					val = System.Data.OracleClient.OracleType.Number;
					break;
				case DbType.Byte:
					val = System.Data.OracleClient.OracleType.Byte;
					break;
				case DbType.Currency:
					val = System.Data.OracleClient.OracleType.Double;
					break;
				case DbType.Date:
					val = System.Data.OracleClient.OracleType.DateTime;
					break;
				case DbType.DateTime:
					val = System.Data.OracleClient.OracleType.DateTime;
					break;
				case DbType.Decimal:
					val = System.Data.OracleClient.OracleType.Float;
					break;
				case DbType.Double:
					val = System.Data.OracleClient.OracleType.Double;
					break;
				case DbType.Guid:
					val = System.Data.OracleClient.OracleType.Number;
					break;
				case DbType.Int16:
					val = System.Data.OracleClient.OracleType.Int16;
					break;
				case DbType.Int32:
					val = System.Data.OracleClient.OracleType.Int32;
					break;
				case DbType.Int64:
					val = System.Data.OracleClient.OracleType.Number;
					break;
				case DbType.Object:
					val = System.Data.OracleClient.OracleType.Blob;
					break;
				case DbType.SByte:
					val = System.Data.OracleClient.OracleType.SByte;
					break;
				case DbType.Single:
					val = System.Data.OracleClient.OracleType.Number;
					break;
				case DbType.String:
					val = System.Data.OracleClient.OracleType.VarChar;
					break;
				case DbType.StringFixedLength:
					val = System.Data.OracleClient.OracleType.Char;
					break;
				case DbType.Time:
					val = System.Data.OracleClient.OracleType.Timestamp;
					break;
				case DbType.UInt16:
					val = System.Data.OracleClient.OracleType.UInt16;
					break;
				case DbType.UInt32:
					val = System.Data.OracleClient.OracleType.UInt32;
					break;
				case DbType.UInt64:
					val = System.Data.OracleClient.OracleType.UInt32;
					break;
				case DbType.VarNumeric:
					val = System.Data.OracleClient.OracleType.Number;
					break;
				default:
					Logs.Dbg.Log("ConnectionHelper", "GetOracleTypeFromDbType", "Unknown DbType: " + dbType.ToString());
					break;
			}
			return val;
		}
		#endregion

		/// <summary>
		/// Reads the UseProductionTables app setting and converts its text to a bool through
		/// Value.AsBool, whose result replaces the initial false. Nothing is cached here; each call
		/// reads the setting again.
		/// </summary>
		public static bool UseProductionTables()
		{
			bool val = false;
			string prodStr = ConfigurationManager.AppSettings.Get(USE_PRODUCTION_TABLES);
			Value prod = new Value(prodStr);
			val = prod.AsBool();
			return val;
		}
	}
}
