/*
 * Builds and runs parameterized SQL for ODBC, OLE DB, Oracle and SQL Server through the ADO.NET
 * interfaces, choosing the provider classes from ConnectionHelper.GetConnectionType. The string
 * builders turn ParameterSet arrays into column lists, SET lists and WHERE clauses whose
 * placeholders use the prefix from GetParameterIdentifier. The Get*Command methods join that text
 * with a table name, create the command and add the matching parameters, and InsertRecord,
 * DeleteRecord and UpdateRecord run those commands, opening a closed connection and closing it
 * again. NameValuePair overloads convert to ParameterSet arrays and delegate. Other members read
 * column schemas from a sample query, parse placeholder names back out of SQL text, wrap command
 * builders and data adapters, and splice literal filter values into an existing SELECT; most
 * missing inputs are logged and answered with null, zero or the unchanged object.
 */
#define DBGAPP
#define DBGMODULE // QueryHelper

#define TRACE_CONVERSIONS

using System;
using System.Data;
using System.Globalization;
using Common.Util;
using Common.Logging;
using Common.Collections;
using CommonData.BaseClasses;
using CommonData.Exceptions;

using System.Data.SqlClient;
using System.Data.Common;
using System.Data.OleDb;
using System.Data.Odbc;
using System.Data.OracleClient;

namespace CommonData.Util
{
	/// <summary>
	/// Provides routines which may be useful in performing database queries.
	/// </summary>
	public class QueryHelper : Common.Util.HelperClassBase
	{
		private static string GetValuesStringWithNamedParameters( ParameterSet[] parameters, string parameterIdentiferString )
		{
			// Null is the result when either argument is null; both cases are only logged.
			string valueString = null;

			if ( parameters != null )
			{
				if ( parameterIdentiferString != null )
				{
					// From here on the result is non-null: an empty array, or one whose entries
					// are all null, leaves firstName true, so the closing part is never appended
					// and the empty string is returned.
					valueString = "";
					string namedParameterString = ") VALUES (";
					bool firstName = true;

					for ( int i = 0, n = parameters.Length; i < n; i++ )
					{
						ParameterSet param = parameters[i];
						if ( param != null )
						{
							//  First, the names.
							if ( firstName )
							{
								// The first written column opens the list and later ones are
								// preceded by a comma; null entries don't count, so a leading null
								// doesn't produce a stray comma.
								valueString += "(";
								firstName = false;
							}
							else
							{
								valueString += ",";
								namedParameterString += ",";
							}

							valueString += param.Name;

							// ODBC marks each value with a bare positional "?", so the column name
							// is appended to the identifier only for named styles such as "@" or
							// ":".
							namedParameterString +=
								( parameterIdentiferString + ( parameterIdentiferString == "?" ? "" : param.Name ) );
						}
						else
						{
							Logs.Dbg.Log( "QueryHelper", "GetValuesStringWithNamedParameters",
								"No parameter at " + i );
						}
					}

					//  Finally, add on the named parameters:
					if ( !firstName )
					{
						// The VALUES half and its closing parenthesis are joined only after at
						// least one column was written, so the opening "(" of the column list
						// always gets its partner.
						valueString = valueString + namedParameterString + ")";
					}
				}
				else
				{
					Logs.Dbg.Log( "QueryHelper", "GetValuesStringWithNamedParameters",
						"No parameter ID string specified" );
				}
			}
			else
			{
				Logs.Dbg.Log( "QueryHelper", "GetValuesStringWithNamedParameters",
					"No parameters specified" );
			}

			return valueString;
		}

		private static string GetValuesStringWithNamedParameters(
			NameValuePair[] parameters,
			string parameterIdentiferString )
		{
			// Converts position by position and delegates, so a null array becomes a null result
			// and a null pair becomes a gap that the loop above logs and skips.
			ParameterSet[] paramSets = GetParameterSetArrayFrom( parameters );
			return GetValuesStringWithNamedParameters( paramSets, parameterIdentiferString );
		}

		public static string GetSetToValuesStringWithNamedParameters( ParameterSet[] parameters,
			string parameterIdentiferString )
		{
			string valueString = null;

			if ( parameters != null )
			{
				if ( parameterIdentiferString != null )
				{
					valueString = "";
					bool firstName = true;

					for ( int i = 0, n = parameters.Length; i < n; i++ )
					{
						ParameterSet param = parameters[ i ];
						if ( param != null )
						{
							//  First, the names.
							if ( firstName )
							{
								valueString += "SET ";
								firstName = false;
							}
							else
							{
								valueString += ",";
							}

							valueString += ( param.Name + "=" + parameterIdentiferString + ( parameterIdentiferString == "?" ? "" : param.Name ) );
						}
						else
						{
							Logs.Dbg.Log( "QueryHelper", "GetSetToValuesStringWithNamedParameters",
								"No parameter at " + i );
						}
					}
				}
				else
				{
					Logs.Dbg.Log( "QueryHelper", "GetSetToValuesStringWithNamedParameters",
						"No parameter ID string specified" );
				}
			}
			else
			{
				Logs.Dbg.Log( "QueryHelper", "GetSetToValuesStringWithNamedParameters",
					"No parameters specified" );
			}

			return valueString;
		}

		public static string GetSetToValuesStringWithNamedParameters( NameValuePair[] parameters,
			string parameterIdentiferString )
		{
			ParameterSet[] paramSets = GetParameterSetArrayFrom( parameters );
			return GetSetToValuesStringWithNamedParameters( paramSets, parameterIdentiferString );
		}

		/// <summary>
		/// Builds a WHERE clause that ANDs one parenthesized equality test per non-null entry: Id
		/// and Kind with identifier ":" give "WHERE (Id=:Id) AND (Kind=:Kind)". An empty array, or
		/// one with only null entries, gives the empty string, so callers that append it end up
		/// with no WHERE clause and a statement that applies to every row.
		/// </summary>
		public static string GetWhereStringWithNamedParameters( ParameterSet[] parameters,
			string parameterIdentiferString )
		{
			string valueString = null;

			if ( parameters != null )
			{
				if ( parameterIdentiferString != null )
				{
					valueString = "";
					bool firstName = true;

					for ( int i = 0, n = parameters.Length; i < n; i++ )
					{
						ParameterSet param = parameters[i];
						if ( param != null )
						{
							if ( firstName )
							{
								valueString += "WHERE ";
								firstName = false;
							}
							else
							{
								valueString += " AND ";
							}

							valueString += ( "(" + param.Name + "=" + parameterIdentiferString +
								( parameterIdentiferString == "?" ? "" : param.Name ) + ")" );
						}
						else
						{
							Logs.Dbg.Log( "QueryHelper", "GetWhereStringWithNamedParameters",
								"No parameter at " + i );
						}
					}
				}
				else
				{
					Logs.Dbg.Log( "QueryHelper", "GetWhereStringWithNamedParameters",
						"No parameter ID string specified" );
				}
			}
			else
			{
				Logs.Dbg.Log( "QueryHelper", "GetWhereStringWithNamedParameters",
					"No parameters specified" );
			}

			return valueString;
		}

		public static string GetWhereStringWithNamedParameters( NameValuePair[] parameters,
			string parameterIdentiferString )
		{
			ParameterSet[] paramSets = GetParameterSetArrayFrom( parameters );
			return GetWhereStringWithNamedParameters( paramSets, parameterIdentiferString );

		}

		/// <summary>
		/// Writes an indented block to the debug log (operation and table, the SQL text, a dump of
		/// the parameters, then the exception) and throws the same exception object again, so the
		/// caller still sees the failure after it is recorded. Each Indent has a matching UnIndent,
		/// so the log returns to the indentation it had before the call.
		/// </summary>
		private static void LogParameterizedIDbCommandExceptionAndReThrow( string callingObject,
			string callingMethod, string operationAttempted, string tableName,
			string sqlAttempted, ParameterSet[] parameters, Exception ex )
		{
			Logs.Dbg.Log( callingObject, callingMethod, "An exception occurred while attempting a(n) '"
				+ operationAttempted + "' on '" + tableName + "':" );
			Logs.Dbg.Indent();

			Logs.Dbg.Log( callingObject, callingMethod, "SQL Attempted:" );
			Logs.Dbg.Indent();
			Logs.Dbg.Log( callingObject, callingMethod, sqlAttempted );
			Logs.Dbg.UnIndent();

			Logs.Dbg.Log( callingObject, callingMethod, "Parameters:" );
			Logs.Dbg.Indent();
			Logs.Dbg.LogDump( callingObject, callingMethod, parameters );
			Logs.Dbg.UnIndent();

			Logs.Dbg.LogExceptionError( callingObject, callingMethod, ex );
			Logs.Dbg.UnIndent();

			throw ex;
		}

		/// <summary>
		/// Same log layout as the ParameterSet version; only the type handed to LogDump differs.
		/// </summary>
		private static void LogParameterizedIDbCommandExceptionAndReThrow( string callingObject,
			string callingMethod, string operationAttempted, string tableName,
			string sqlAttempted, NameValuePair[] parameters, Exception ex )
		{
			Logs.Dbg.Log( callingObject, callingMethod, "An exception occurred while attempting a(n) '"
				+ operationAttempted + "' on '" + tableName + "':" );
			Logs.Dbg.Indent();

			Logs.Dbg.Log( callingObject, callingMethod, "SQL Attempted:" );
			Logs.Dbg.Indent();
			Logs.Dbg.Log( callingObject, callingMethod, sqlAttempted );
			Logs.Dbg.UnIndent();

			Logs.Dbg.Log( callingObject, callingMethod, "Parameters:" );
			Logs.Dbg.Indent();
			Logs.Dbg.LogDump( callingObject, callingMethod, parameters );
			Logs.Dbg.UnIndent();

			Logs.Dbg.LogExceptionError( callingObject, callingMethod, ex );
			Logs.Dbg.UnIndent();

			throw ex;
		}

		/// <summary>
		/// Convenience form with no transaction; the command gets no parameters from the SQL text.
		/// </summary>
		public static IDbCommand GetCommand( IDbConnection connection, string sqlText )
		{
			return GetCommand( connection, sqlText, null );
		}

		public static IDbCommand GetCommand( ConnectionType connectionType,
			string connectionString, string sqlText, NameValuePair[] parameterValues,
			IDbTransaction transaction )
		{
			IDbCommand cmd = null;
			if ( !EmptyObject( connectionString ) )
			{
				if ( !EmptyObject( sqlText ) )
				{
					switch ( connectionType )
					{
						case ConnectionType.Odbc:
							// The connection exists only inside the command and is not opened
							// here; the caller reaches it through cmd.Connection and must open it
							// before executing.
							OdbcConnection odbcConnection =
								new OdbcConnection( connectionString );
							cmd = new OdbcCommand( sqlText, odbcConnection );
							break;

						case ConnectionType.OleDb:
							OleDbConnection oleDbConnection =
								new OleDbConnection( connectionString );
							cmd = new OleDbCommand( sqlText, oleDbConnection );
							break;

						case ConnectionType.Oracle:
							OracleConnection oracleConnection =
								new OracleConnection( connectionString );
							cmd = new OracleCommand( sqlText, oracleConnection );
							break;

						case ConnectionType.SqlServer:
							SqlConnection sqlConnection =
								new SqlConnection( connectionString );
							cmd = new SqlCommand( sqlText, sqlConnection );
							break;

						default:
							Logs.Dbg.Log( "QueryHelper", "GetCommand",
								"Unknown type of connection: " + connectionType );
							break;
					}

					//  To make this command functional, we first have to set up the
					//  parameters.  We can get these by parsing the SQL string
					SetCommandParametersFromQueryString( cmd );

					// Values are matched by index alone: parameterValues must hold no more entries
					// than the SQL has placeholders, listed in placeholder order, and each entry
					// must be non-null because its Val is read directly.
					if ( parameterValues != null )
					{
						for ( int i = 0, n = parameterValues.Length; i < n; i++ )
						{
							( (IDataParameter)cmd.Parameters[i] ).Value = parameterValues[i].Val;
						}
					}

					if ( transaction != null )
					{
						cmd.Transaction = transaction;
					}
				}
				else
				{
					Logs.Dbg.Log( "QueryHelper", "GetCommand",
						"No SQL text provided" );
				}
			}
			else
			{
				Logs.Dbg.Log( "QueryHelper", "GetCommand",
					"No connection string provided" );
			}

			return cmd;
		}

		/// <summary>
		/// Creates a provider-specific command on an existing connection, choosing the class from
		/// ConnectionHelper.GetConnectionType. The connection and transaction are cast to that
		/// provider's classes, so a transaction of another provider raises InvalidCastException,
		/// which is caught and handed to LogExceptionErrorAndRethrow. No parameters are created
		/// here; the Get*Command builders add them afterwards. A null connection or SQL is logged
		/// and gives null, while an empty SQL string passes the check.
		/// </summary>
		public static IDbCommand GetCommand( IDbConnection connection, string sqlText,
			IDbTransaction transaction )
		{
			IDbCommand cmd = null;

			if ( connection != null )
			{
				if ( sqlText != null )
				{
					try
					{
						ConnectionType connectionType =
							ConnectionHelper.GetConnectionType( connection );

						// The three-argument constructors bind the transaction; without one the
						// two-argument constructors leave Transaction unset.
						if ( transaction != null )
						{
							switch ( connectionType )
							{
								case ConnectionType.Odbc:
									cmd = new OdbcCommand( sqlText,
										(OdbcConnection)connection,
										(OdbcTransaction)transaction );
									break;

								case ConnectionType.OleDb:
									cmd = new OleDbCommand( sqlText,
										(OleDbConnection)connection,
										(OleDbTransaction)transaction );
									break;

								case ConnectionType.Oracle:
									cmd = new OracleCommand( sqlText,
										(OracleConnection)connection,
										(OracleTransaction)transaction );
									break;

								case ConnectionType.SqlServer:
									cmd = new SqlCommand( sqlText,
										(SqlConnection)connection,
										(SqlTransaction)transaction );
									break;

								default:
									// An unrecognized type leaves cmd null; the builders pass that
									// on to AddCommandParameterWithPrefix or AddCommandParameter,
									// which log a missing command and hand null back.
									Logs.Dbg.Log( "QueryHelper", "GetCommand",
										"Unknown type of connection: " + connectionType );
									break;
							}
						}
						else
						{
							switch ( connectionType )
							{
								case ConnectionType.Odbc:
									cmd = new OdbcCommand( sqlText, (OdbcConnection)connection );
									break;

								case ConnectionType.OleDb:
									cmd = new OleDbCommand( sqlText, (OleDbConnection)connection );
									break;

								case ConnectionType.Oracle:
									cmd = new OracleCommand( sqlText,
										(OracleConnection)connection );
									break;

								case ConnectionType.SqlServer:
									cmd = new SqlCommand( sqlText, (SqlConnection)connection );
									break;

								default:
									Logs.Dbg.Log( "QueryHelper", "GetCommand",
										"Unknown type of connection: " + connectionType );
									break;
							}
						}
					}
					catch ( Exception e )
					{
						Logs.Dbg.LogExceptionErrorAndRethrow( "QueryHelper", "GetCommand", e );
					}

				}
				else
				{
					Logs.Dbg.Log( "QueryHelper", "GetCommand",
						"No SQL text specified" );
				}
			}
			else
			{
				Logs.Dbg.Log( "QueryHelper", "GetCommand",
					"No connection specified" );
			}

			return cmd;
		}

		/// <summary>
		/// Resolves the provider from the connection and returns its placeholder prefix; a null
		/// connection gives null.
		/// </summary>
		public static string GetParameterIdentifier( IDbConnection connection )
		{
			string identifier = null;

			if ( connection != null )
			{
				ConnectionType type = ConnectionHelper.GetConnectionType( connection );
				identifier = GetParameterIdentifier( type );
			}
			else
			{
				Logs.Dbg.Log( "QueryHelper", "GetParameterIdentifier",
					"No connection provided" );
			}
			return identifier;
		}

		/// <summary>
		/// Same as the connection form, but the provider is read from the command.
		/// </summary>
		public static string GetParameterIdentifier( IDbCommand command )
		{
			string identifier = null;

			if ( command != null )
			{
				ConnectionType type = ConnectionHelper.GetConnectionType( command );
				identifier = GetParameterIdentifier( type );
			}
			else
			{
				Logs.Dbg.Log( "QueryHelper", "GetParameterIdentifier",
					"No command provided" );
			}
			return identifier;
		}

		/// <summary>
		/// Maps each provider to the text that starts a placeholder in its SQL: "?" for ODBC, ":"
		/// for Oracle, "@" for OLE DB and SQL Server. The SQL builders here take their prefix from
		/// this table and GetCommandParameterNames searches for the same string, so changing an
		/// entry changes both the generated text and the parsing. Unknown types give null.
		/// </summary>
		public static string GetParameterIdentifier( ConnectionType type )
		{
			string identifier = null;

			switch ( type )
			{
				case ConnectionType.Odbc:
					identifier = "?";
					break;

				case ConnectionType.OleDb:
					identifier = "@";
					break;

				case ConnectionType.Oracle:
					identifier = ":";
					break;

				case ConnectionType.SqlServer:
					identifier = "@";
					break;

				default:
					Logs.Dbg.Log( "QueryHelper", "GetParameterIdentifier",
						"Unrecogized connection type: " + type );
					break;
			}

			return identifier;
		}

		public static IDbCommand AddCommandParameterWithPrefix( IDbCommand command,
			string name, Object val )
		{
			IDbCommand cmd = command;

			if ( command != null )
			{
				if ( name != null )
				{
					name = GetParameterIdentifier( command ) + name;
					cmd = AddCommandParameter( command, name, val );
				}
				else
				{
					Logs.Dbg.Log( "QueryHelper", "AddCommandParameterWithPrefix",
						"No name provided" );
				}
			}
			else
			{
				Logs.Dbg.Log( "QueryHelper", "AddCommandParameterWithPrefix",
					"No command provided" );
			}

			return cmd;
		}

		/// <summary>
		/// Adds one parameter under exactly the given name. The command is cast to its provider
		/// class, so a command whose provider ConnectionHelper does not recognize falls to the
		/// default branch and gains no parameter. The same command object is returned, so the
		/// result can be ignored.
		/// </summary>
		public static IDbCommand AddCommandParameter( IDbCommand command,
			string name, Object val )
		{
			IDbCommand cmd = command;

			if ( command != null )
			{
				if ( name != null )
				{
					ConnectionType type = ConnectionHelper.GetConnectionType( command );

					switch ( type )
					{
						case ConnectionType.Odbc:
							OdbcCommand odbcCmd = (OdbcCommand)command;
							odbcCmd.Parameters.AddWithValue( name, val );
							break;

						case ConnectionType.OleDb:
							OleDbCommand oleDbCmd = (OleDbCommand)command;
							oleDbCmd.Parameters.AddWithValue( name, val );
							break;

						case ConnectionType.Oracle:
							OracleCommand oracleCmd = (OracleCommand)command;
							// The Oracle collection is filled through Add(name, value); the other
							// providers use AddWithValue, which infers the parameter type from the
							// value.
							oracleCmd.Parameters.Add( name, val );
							break;

						case ConnectionType.SqlServer:
							SqlCommand sqlCmd = (SqlCommand)command;
							sqlCmd.Parameters.AddWithValue( name, val );
							break;

						default:
							Logs.Dbg.Log( "QueryHelper", "AddCommandParameter",
								"Unknown type of command: " + type );
							break;
					}
				}
				else
				{
					Logs.Dbg.Log( "QueryHelper", "AddCommandParameter",
						"No name provided" );
				}
			}
			else
			{
				Logs.Dbg.Log( "QueryHelper", "AddCommandParameter",
					"No command provided" );
			}

			return cmd;
		}

		//**************************** INSERT STUFF ***********************************

		public static void InsertRecord( IDbConnection connection, string tableName,
			ParameterSet[] parameters )
		{
			InsertRecord( connection, tableName, parameters, null );
		}

		public static void InsertRecord( IDbConnection connection, string tableName,
			NameValuePair[] parameters )
		{
			InsertRecord( connection, tableName, parameters, null );
		}

		/// <summary>
		/// Inserts one row and requires that exactly one row be affected. The connection's state is
		/// read first: a connection that was closed is opened for the statement and closed again on
		/// success and on failure, while one that was already open is left open. Any failure,
		/// including a row count other than one, is logged with the SQL and parameters and thrown
		/// again. Missing inputs are logged and nothing runs.
		/// </summary>
		public static void InsertRecord( IDbConnection connection, string tableName,
			ParameterSet[] parameters, IDbTransaction transaction )
		{
			if ( connection != null )
			{
				if ( tableName != null )
				{
					//First, if the connection is closed, we'll have to open it here, and
					//then close it again afterwards.
					bool connectionIsClosed = ConnectionHelper.IsConnectionClosed( connection );

					if ( parameters != null )
					{
						IDbCommand insertCmd = GetInsertCommand( connection, tableName, parameters, transaction );

						// A null command, for example from an unknown provider, skips execution:
						// nothing is inserted and no exception is raised.
						if ( insertCmd != null )
						{
							try
							{
								// The connection is opened only after the command has been built,
								// so a failure while building never leaves it open.
								ConnectionHelper.InsureConnectionIsOpen( connection );

								int rowsAffected = insertCmd.ExecuteNonQuery();

								if ( connectionIsClosed )
								{
									connection.Close();
								}

								// The count check sits inside the try, so InsertFailedException
								// also passes through the catch below and gets the same logging; a
								// statement that affected no rows builds it with 0.
								if ( rowsAffected != 1 )
								{
									throw new InsertFailedException( rowsAffected );
								}
							}
							catch ( Exception e )
							{
								// A connection this method opened is closed before logging and
								// throwing, so the caller's connection ends in the state it had on
								// entry.
								if ( connectionIsClosed )
								{
									ConnectionHelper.InsureConnectionIsClosed( connection );
								}

								LogParameterizedIDbCommandExceptionAndReThrow( "QueryHelper",
									"InsertRecord", "INSERT", tableName,
									insertCmd.CommandText, parameters, e );
							}
						}
					}
					else
					{
						Logs.Dbg.Log( "QueryHelper", "InsertRecord",
							"No parameter(s) provided" );
					}

					// On the paths that don't throw, this puts a connection that was closed on
					// entry back into the closed state, including when no command was built.
					if ( connectionIsClosed )
					{
						ConnectionHelper.InsureConnectionIsClosed( connection );
					}
				}
				else
				{
					Logs.Dbg.Log( "QueryHelper", "InsertRecord",
						"No table name provided" );
				}
			}
			else
			{
				Logs.Dbg.Log( "QueryHelper", "InsertRecord",
					"No connection provided" );
			}
		}

		/// <summary>
		/// Converts the pairs, keeping nulls as gaps, and inserts through the ParameterSet
		/// overload.
		/// </summary>
		public static void InsertRecord( IDbConnection connection, string tableName,
			NameValuePair[] parameters, IDbTransaction transaction )
		{
			ParameterSet[] paramSets = GetParameterSetArrayFrom( parameters );
			InsertRecord( connection, tableName, paramSets, transaction );
		}

		public static IDbCommand GetInsertCommand( IDbConnection connection, string tableName,
			ParameterSet[] parameters )
		{
			return GetInsertCommand( connection, tableName, parameters, null );
		}

		public static IDbCommand GetInsertCommand( IDbConnection connection, string tableName,
			ParameterSet[] parameters, IDbTransaction transaction )
		{
			IDbCommand insertCmd = null;

			if ( connection != null )
			{
				if ( tableName != null )
				{
					if ( parameters != null )
					{
						string inserterString = "INSERT INTO " + tableName + " " +
							GetValuesStringWithNamedParameters( parameters,
							GetParameterIdentifier( connection ) );

						// GetCommand starts this command with an empty parameter list, so the loop
						// below is the only source of parameters.
						insertCmd = GetCommand( connection, inserterString, transaction );
						// Walks the same array in the same order as the string builder, so for
						// ODBC, where "?" markers are bound by position, the parameter order
						// matches the marker order.
						for ( int i = 0, n = parameters.Length; i < n; i++ )
						{
							ParameterSet param = parameters[i];
							if ( param != null )
							{
								string name = param.Name;
								if ( name != null )
								{
									insertCmd =
										AddCommandParameterWithPrefix( insertCmd,
										name, param.Value );
								}
							}
						}
					}
					else
					{
						Logs.Dbg.Log( "QueryHelper", "GetInsertCommand",
							"No parameter(s) provided" );
					}
				}
				else
				{
					Logs.Dbg.Log( "QueryHelper", "GetInsertCommand",
						"No table name provided" );
				}
			}
			else
			{
				Logs.Dbg.Log( "QueryHelper", "GetInsertCommand",
					"No connection provided" );
			}

			return insertCmd;
		}

		public static IDbCommand GetUpdateCommand( IDbConnection connection, string tableName,
			ParameterSet[] parameters, ParameterSet[] whereParameters, IDbTransaction transaction )
		{
			IDbCommand updateCmd = null;

			if ( connection != null )
			{
				if ( tableName != null )
				{
					if ( parameters != null )
					{
						// With an empty WHERE array GetWhereStringWithNamedParameters returns the
						// empty string and the statement updates every row of the table.
						string updateString = "UPDATE " + tableName + " " +
							GetSetToValuesStringWithNamedParameters( parameters,
							GetParameterIdentifier( connection ) ) + " " +
							GetWhereStringWithNamedParameters( whereParameters,
							GetParameterIdentifier( connection ) );

						updateCmd = GetCommand( connection, updateString, transaction );

						int n = parameters.Length;
						for ( int i = 0; i < n; i++ )
						{
							ParameterSet param = parameters[i];
							if ( param != null )
							{
								string name = param.Name;
								if ( name != null )
								{
									Object val = param.Value;
									// SET values that are null become DBNull.Value so the column
									// is set to SQL NULL; the WHERE values below are passed as
									// they are.
									if ( val == null )
									{
										val = DBNull.Value;
									}
									updateCmd =
										AddCommandParameterWithPrefix( updateCmd,
										name, val );
								}
							}
						}

						n = whereParameters.Length;
						for ( int i = 0; i < n; i++ )
						{
							ParameterSet param = whereParameters[i];
							if ( param != null )
							{
								string name = param.Name;
								if ( name != null )
								{
									updateCmd =
										AddCommandParameterWithPrefix( updateCmd,
										name, param.Value );
								}
							}
						}
					}
					else
					{
						Logs.Dbg.Log( "QueryHelper", "GetUpdateCommand",
							"No parameter(s) provided" );
					}
				}
				else
				{
					Logs.Dbg.Log( "QueryHelper", "GetUpdateCommand",
						"No table name provided" );
				}
			}
			else
			{
				Logs.Dbg.Log( "QueryHelper", "GetUpdateCommand",
					"No connection provided" );
			}

			return updateCmd;
		}

		/// <summary>
		/// Converts both pair arrays, keeping nulls as gaps, and delegates.
		/// </summary>
		public static IDbCommand GetUpdateCommand( IDbConnection connection, string tableName,
			NameValuePair[] parameters, NameValuePair[] whereParameters, IDbTransaction transaction )
		{
			ParameterSet[] paramSet = GetParameterSetArrayFrom( parameters );
			ParameterSet[] whereParamSet = GetParameterSetArrayFrom( whereParameters );

			return GetUpdateCommand( connection, tableName, paramSet, whereParamSet, transaction );
		}

		public static IDbCommand GetInsertCommand( IDbConnection connection, string tableName,
			NameValuePair[] parameters, IDbTransaction transaction )
		{
			ParameterSet[] paramSet = GetParameterSetArrayFrom( parameters );
			return GetInsertCommand( connection, tableName, paramSet, transaction );
		}

		public static void InsertRecord( IDbConnection connection, string tableName,
			ParameterSet parameter )
		{
			InsertRecord( connection, tableName, new ParameterSet[] { parameter } );
		}

		//**************************** DELETE STUFF ***********************************

		public static void DeleteRecord( IDbConnection connection, string tableName,
			ParameterSet[] parameters )
		{
			DeleteRecord( connection, tableName, parameters, null );
		}

		/// <summary>
		/// Deletes the rows matched by the WHERE built from parameters, with the same connection
		/// handling as InsertRecord: a connection closed on entry is opened for the statement and
		/// closed afterwards. Unlike InsertRecord, the affected row count is neither checked nor
		/// returned, so deleting zero or many rows is not an error. An empty parameters array
		/// produces no WHERE clause and deletes every row.
		/// </summary>
		public static void DeleteRecord( IDbConnection connection, string tableName,
			ParameterSet[] parameters, IDbTransaction transaction )
		{
			if ( connection != null )
			{
				if ( tableName != null )
				{
					//First, if the connection is closed, we'll have to open it here, and
					//then close it again afterwards.
					bool connectionIsClosed = ConnectionHelper.IsConnectionClosed( connection );

					if ( parameters != null )
					{
						IDbCommand deleteCmd = GetDeleteCommand( connection, tableName,
							parameters, transaction );

						if ( deleteCmd != null )
						{
							try
							{
								ConnectionHelper.InsureConnectionIsOpen( connection );

								deleteCmd.ExecuteNonQuery();

								if ( connectionIsClosed )
								{
									connection.Close();
								}
							}
							catch ( Exception e )
							{
								if ( connectionIsClosed )
								{
									ConnectionHelper.InsureConnectionIsClosed( connection );
								}

								LogParameterizedIDbCommandExceptionAndReThrow( "QueryHelper",
									"DeleteRecord", "DELETE", tableName,
									deleteCmd.CommandText, parameters, e );
							}
						}
					}
					else
					{
						Logs.Dbg.Log( "QueryHelper", "DeleteRecord",
							"No parameter(s) provided" );
					}

					if ( connectionIsClosed )
					{
						ConnectionHelper.InsureConnectionIsClosed( connection );
					}
				}
				else
				{
					Logs.Dbg.Log( "QueryHelper", "DeleteRecord",
						"No table name provided" );
				}
			}
			else
			{
				Logs.Dbg.Log( "QueryHelper", "DeleteRecord",
					"No connection provided" );
			}
		}

		//**************************** SELECT STUFF ***********************************

		public static IDbCommand GetSelectCommand( IDbConnection connection, string selectPhrase,
			ParameterSet[] parameters, string orderBy )
		{
			return GetSelectCommand( connection, selectPhrase, parameters, orderBy, null );
		}

		public static IDbCommand GetSelectCommand( IDbConnection connection, string selectPhrase,
			ParameterSet[] parameters, string orderBy, IDbTransaction transaction )
		{
			IDbCommand selCmd = null;

			if ( connection != null )
			{
				if ( selectPhrase != null )
				{
					if ( parameters != null )
					{
						string selString = selectPhrase + " " +
							GetWhereStringWithNamedParameters( parameters,
							GetParameterIdentifier( connection ) );

						// orderBy is raw SQL text placed after the ORDER BY keyword.
						if ( orderBy != null )
						{
							selString = selString + " ORDER BY " + orderBy;
						}

						selCmd = GetCommand( connection, selString, transaction );
						for ( int i = 0, n = parameters.Length; i < n; i++ )
						{
							ParameterSet param = parameters[i];
							if ( param != null )
							{
								string name = param.Name;
								if ( name != null )
								{
									AddCommandParameter( selCmd, name, param.Value );
								}
							}
						}
					}
					else
					{
						Logs.Dbg.Log( "QueryHelper", "GetSelectCommand",
							"No parameter(s) provided" );
					}
				}
				else
				{
					Logs.Dbg.Log( "QueryHelper", "GetSelectCommand",
						"No SELECT phrase provided" );
				}
			}
			else
			{
				Logs.Dbg.Log( "QueryHelper", "GetSelectCommand",
					"No connection provided" );
			}

			return selCmd;
		}

		/// <summary>
		/// The (string)null casts pick the overload with string where and orderBy; a bare null
		/// would also match the ParameterSet[] overload and the call would be ambiguous.
		/// </summary>
		public static IDbCommand GetSelectCommand( IDbConnection connection, string selectPhrase )
		{
			return GetSelectCommand( connection, selectPhrase, (string)null, (string)null );
		}

		/// <summary>
		/// Builds the statement from raw text: where and orderBy are appended with their keywords
		/// only when EmptyString reports them non-empty, so "SELECT * FROM T" with where "A&gt;1"
		/// and no orderBy gives "SELECT * FROM T WHERE A&gt;1". No parameters are added and no
		/// transaction is set.
		/// </summary>
		public static IDbCommand GetSelectCommand( IDbConnection connection, string selectPhrase,
			string where, string orderBy )
		{
			IDbCommand selCmd = null;
			if ( connection != null )
			{
				if ( selectPhrase != null )
				{
					string selString = selectPhrase;

					if ( !EmptyString( where ) )
					{
						selString = selString + " WHERE " + where;
					}

					if ( !EmptyString( orderBy ) )
					{
						selString = selString + " ORDER BY " + orderBy;
					}

					selCmd = GetCommand( connection, selString );
				}
				else
				{
					Logs.Dbg.Log( "QueryHelper", "GetSelectCommand",
						"No SELECT phrase provided" );
				}
			}
			else
			{
				Logs.Dbg.Log( "QueryHelper", "GetSelectCommand",
					"No connection provided" );
			}

			return selCmd;
		}

		public static IDbCommand GetDeleteCommand( IDbConnection connection, string tableName,
			ParameterSet[] parameters )
		{
			return GetDeleteCommand( connection, tableName, parameters, null );
		}

		public static IDbCommand GetDeleteCommand( IDbConnection connection, string tableName,
			ParameterSet[] parameters, IDbTransaction transaction )
		{
			IDbCommand delCmd = null;

			if ( connection != null )
			{
				if ( tableName != null )
				{
					if ( parameters != null )
					{
						string delString = "DELETE FROM " + tableName + " " +
							GetWhereStringWithNamedParameters( parameters,
							GetParameterIdentifier( connection ) );

						delCmd = GetCommand( connection, delString, transaction );
						for ( int i = 0, n = parameters.Length; i < n; i++ )
						{
							ParameterSet param = parameters[i];
							if ( param != null )
							{
								string name = param.Name;
								if ( name != null )
								{
									AddCommandParameter( delCmd, name, param.Value );
								}
							}
						}
					}
					else
					{
						Logs.Dbg.Log( "QueryHelper", "GetDeleteCommand",
							"No parameter(s) provided" );
					}
				}
				else
				{
					Logs.Dbg.Log( "QueryHelper", "GetDeleteCommand",
						"No table name provided" );
				}
			}
			else
			{
				Logs.Dbg.Log( "QueryHelper", "GetDeleteCommand",
					"No connection provided" );
			}

			return delCmd;
		}

		public static void DeleteRecord( IDbConnection connection, string tableName,
			ParameterSet parameter )
		{
			DeleteRecord( connection, tableName, new ParameterSet[] { parameter } );
		}

		//**************************** UPDATE STUFF ***********************************

		public static int UpdateRecord( IDbConnection connection, string tableName,
			ParameterSet[] parameters, string whereClause )
		{
			return UpdateRecord( connection, tableName, parameters, whereClause, false );
		}

		public static int UpdateRecord( IDbConnection connection, string tableName,
			NameValuePair[] parameters, string whereClause )
		{
			return UpdateRecord( connection, tableName, parameters, whereClause, false );
		}

		public static int UpdateRecord( IDbConnection connection, string tableName,
			ParameterSet[] parameters, string whereClause, bool dontLogExceptions )
		{
			return UpdateRecord( connection, tableName, parameters, whereClause,
				dontLogExceptions, null );
		}

		public static int UpdateRecord( IDbConnection connection, string tableName,
			NameValuePair[] parameters, string whereClause, bool dontLogExceptions )
		{
			return UpdateRecord( connection, tableName, parameters, whereClause,
				dontLogExceptions, null );
		}

		/// <summary>
		/// Runs an UPDATE whose SET values come from parameters and whose condition is the literal
		/// whereClause, returning the affected-row count from ExecuteNonQuery; 0 comes back when an
		/// input is missing or no command could be built. Connection handling matches InsertRecord.
		/// dontLogExceptions chooses whether a failure is written to the debug log first; either
		/// way the exception reaches the caller.
		/// </summary>
		public static int UpdateRecord( IDbConnection connection, string tableName,
			ParameterSet[] parameters, string whereClause, bool dontLogExceptions,
			IDbTransaction transaction )
		{
			int rowsAffected = 0;

			if ( connection != null )
			{
				if ( tableName != null )
				{
					//First, if the connection is closed, we'll have to open it here, and
					//then close it again afterwards.
					bool connectionIsClosed = ConnectionHelper.IsConnectionClosed( connection );

					if ( parameters != null )
					{
						IDbCommand updateCmd = GetUpdateCommand( connection, tableName,
							parameters, whereClause, transaction );

						if ( updateCmd != null )
						{
							try
							{
								ConnectionHelper.InsureConnectionIsOpen( connection );

								rowsAffected = updateCmd.ExecuteNonQuery();

								if ( connectionIsClosed )
								{
									connection.Close();
								}
							}
							catch ( Exception e )
							{
								if ( connectionIsClosed )
								{
									ConnectionHelper.InsureConnectionIsClosed( connection );
								}

								// With logging on, the helper logs and throws, so the throw below
								// is reached only when dontLogExceptions is true.
								if ( !dontLogExceptions )
								{
									LogParameterizedIDbCommandExceptionAndReThrow( "QueryHelper",
										"UpdateRecord", "UPDATE", tableName,
										updateCmd.CommandText, parameters, e );
								}

								throw e;
							}
						}
					}
					else
					{
						Logs.Dbg.Log( "QueryHelper", "UpdateRecord",
							"No parameter(s) provided" );
					}

					if ( connectionIsClosed )
					{
						ConnectionHelper.InsureConnectionIsClosed( connection );
					}
				}
				else
				{
					Logs.Dbg.Log( "QueryHelper", "UpdateRecord",
						"No table name provided" );
				}
			}
			else
			{
				Logs.Dbg.Log( "QueryHelper", "UpdateRecord",
					"No connection provided" );
			}

			return rowsAffected;
		}

		/// <summary>
		/// Same as the whereClause form, but the condition is built from whereParameters as ANDed
		/// placeholders and SET nulls are sent as DBNull. Only parameters, not whereParameters,
		/// appears in the logged dump.
		/// </summary>
		public static int UpdateRecord( IDbConnection connection, string tableName,
			ParameterSet[] parameters, ParameterSet[] whereParameters, bool dontLogExceptions,
			IDbTransaction transaction )
		{
			int rowsAffected = 0;

			if ( connection != null )
			{
				if ( tableName != null )
				{
					//First, if the connection is closed, we'll have to open it here, and
					//then close it again afterwards.
					bool connectionIsClosed = ConnectionHelper.IsConnectionClosed( connection );

					if ( parameters != null )
					{
						IDbCommand updateCmd = GetUpdateCommand( connection, tableName,
							parameters, whereParameters, transaction );

						if ( updateCmd != null )
						{
							try
							{
								ConnectionHelper.InsureConnectionIsOpen( connection );

								rowsAffected = updateCmd.ExecuteNonQuery();

								if ( connectionIsClosed )
								{
									connection.Close();
								}
							}
							catch ( Exception e )
							{
								if ( connectionIsClosed )
								{
									ConnectionHelper.InsureConnectionIsClosed( connection );
								}

								if ( !dontLogExceptions )
								{
									LogParameterizedIDbCommandExceptionAndReThrow( "QueryHelper",
										"UpdateRecord", "UPDATE", tableName,
										updateCmd.CommandText, parameters, e );
								}

								throw e;
							}
						}
					}
					else
					{
						Logs.Dbg.Log( "QueryHelper", "UpdateRecord",
							"No parameter(s) provided" );
					}

					if ( connectionIsClosed )
					{
						ConnectionHelper.InsureConnectionIsClosed( connection );
					}
				}
				else
				{
					Logs.Dbg.Log( "QueryHelper", "UpdateRecord",
						"No table name provided" );
				}
			}
			else
			{
				Logs.Dbg.Log( "QueryHelper", "UpdateRecord",
					"No connection provided" );
			}

			return rowsAffected;
		}

		/// <summary>
		/// Converts element by element into a new array of the same length; a null entry stays null
		/// at its index so positions line up with the input. A null array gives null.
		/// </summary>
		public static NameValuePair[] GetNameValuePairArrayFrom( ParameterSet[] parameters )
		{
			NameValuePair[] valuePairs = null;

			if ( parameters != null )
			{
				valuePairs = new NameValuePair[ parameters.Length ];

				for ( int i = 0, n = parameters.Length; i < n; i++ )
				{
					ParameterSet parameter = parameters[ i ];
					if ( parameter != null )
					{
						valuePairs[ i ] = new NameValuePair( parameter.Name, parameter.Value );
					}
					else
					{
						Logs.Dbg.Log( "QueryHelper", "GetNameValuePairArrayFrom",
							"No parameter set at " + i );
					}
				}
			}

			return valuePairs;
		}

		/// <summary>
		/// The reverse conversion with the same rules: same length, nulls kept at their index. The
		/// ParameterSet overloads that receive the result skip those gaps in their own loops.
		/// </summary>
		public static ParameterSet[] GetParameterSetArrayFrom( NameValuePair[] valuePairs )
		{
			ParameterSet[] parameters = null;

			if ( valuePairs != null )
			{
				parameters = new ParameterSet[ valuePairs.Length ];

				for ( int i = 0, n = valuePairs.Length; i < n; i++ )
				{
					NameValuePair valuePair = valuePairs[ i ];
					if ( valuePair != null )
					{
						parameters[ i ] = new ParameterSet( valuePair.Name, valuePair.Val );
					}
					else
					{
						Logs.Dbg.Log( "QueryHelper", "GetParameterSetArrayFrom",
							"No name/value pair at " + i );
					}
				}
			}

			return parameters;
		}

		/// <summary>
		/// Single-item conversion; null gives null.
		/// </summary>
		public static NameValuePair GetNameValuePairFrom( ParameterSet parameter )
		{
			NameValuePair valuePair = null;

			if ( parameter != null )
			{
				valuePair = new NameValuePair( parameter.Name, parameter.Value );
			}

			return valuePair;
		}

		public static ParameterSet GetParameterSetFrom( NameValuePair valuePair )
		{
			ParameterSet parameter = null;

			if ( valuePair != null )
			{
				parameter = new ParameterSet( valuePair.Name, valuePair.Val );
			}

			return parameter;
		}

		/// <summary>
		/// Converts both arrays, keeping nulls as gaps, and delegates to the placeholder-WHERE
		/// update.
		/// </summary>
		public static int UpdateRecord( IDbConnection connection, string tableName,
			NameValuePair[] parameters, NameValuePair[] whereParameters, bool dontLogExceptions,
			IDbTransaction transaction )
		{
			ParameterSet[] paramSet = GetParameterSetArrayFrom( parameters );
			ParameterSet[] whereParamSet = GetParameterSetArrayFrom( whereParameters );

			return UpdateRecord( connection, tableName, paramSet, whereParamSet, dontLogExceptions, transaction );
		}

		public static int UpdateRecord( IDbConnection connection, string tableName,
			NameValuePair[] parameters, string whereClause, bool dontLogExceptions,
			IDbTransaction transaction )
		{
			ParameterSet[] paramSet = GetParameterSetArrayFrom( parameters );
			return UpdateRecord( connection, tableName, paramSet, whereClause,
				dontLogExceptions, transaction );
		}

		public static IDbCommand GetUpdateCommand( IDbConnection connection, string tableName,
			ParameterSet[] parameters, string whereClause )
		{
			return GetUpdateCommand( connection, tableName, parameters, whereClause, null );
		}

		public static IDbCommand GetUpdateCommand( IDbConnection connection, string tableName,
			NameValuePair[] parameters, string whereClause )
		{
			return GetUpdateCommand( connection, tableName, parameters, whereClause, null );
		}

		public static IDbCommand GetUpdateCommand( IDbConnection connection, string tableName,
			ParameterSet[] parameters, string whereClause, IDbTransaction transaction )
		{
			IDbCommand updateCmd = null;

			if ( connection != null )
			{
				if ( tableName != null )
				{
					if ( parameters != null )
					{
						string updateString = "UPDATE " + tableName + " " +
							GetSetToValuesStringWithNamedParameters( parameters,
							GetParameterIdentifier( connection ) );

						if ( !EmptyString( whereClause ) )
						{
							updateString += " WHERE " + whereClause;
						}

						updateCmd = GetCommand( connection, updateString, transaction );

						for ( int i = 0, n = parameters.Length; i < n; i++ )
						{
							ParameterSet param = parameters[i];
							if ( param != null )
							{
								string name = param.Name;
								if ( name != null )
								{
									AddCommandParameter( updateCmd, name, param.Value );
								}
							}
						}
					}
					else
					{
						Logs.Dbg.Log(parameters, "QueryHelper", "GetUpdateCommand",
							"No parameter(s) provided" );
					}
				}
				else
				{
					Logs.Dbg.Log( "QueryHelper", "GetUpdateCommand",
						"No table name provided" );
				}
			}
			else
			{
				Logs.Dbg.Log( "QueryHelper", "GetUpdateCommand",
					"No connection provided" );
			}

			return updateCmd;
		}

		public static IDbCommand GetUpdateCommand( IDbConnection connection, string tableName,
			NameValuePair[] parameters, string whereClause, IDbTransaction transaction )
		{
			ParameterSet[] paramSet = GetParameterSetArrayFrom( parameters );
			return GetUpdateCommand( connection, tableName, paramSet, whereClause, transaction );
		}

		public static int UpdateRecord( IDbConnection connection, string tableName,
			ParameterSet parameter, string whereClause )
		{
			// Wraps the single parameter in a one-element array and delegates.
			return UpdateRecord( connection, tableName, new ParameterSet[] { parameter },
				whereClause );
		}

		public static int UpdateRecord( IDbConnection connection, string tableName,
			NameValuePair parameter, string whereClause )
		{
			return UpdateRecord( connection, tableName, new NameValuePair[] { parameter },
				whereClause );
		}

		//*************************** UTILITY STUFF ***********************************
		public static string GetStringFromReaderField( IDataReader reader, int fieldNo )
		{
			// Reads one field as text: a null reader or a failing GetValue gives null, a DateTime
			// goes through DateTimeHelper.GetLongDateTimeString, and anything else uses ToString.
			// A database NULL arrives as DBNull.Value, which is not null, so it also goes through
			// ToString.
			string ret = null;

			if ( reader != null )
			{
				Object field = null;

				try
				{
					// A bad field number or a reader with no current row throws here; the
					// exception is logged and not thrown again, leaving field null.
					field = reader.GetValue( fieldNo );
				}
				catch ( Exception e )
				{
					Logs.Dbg.LogExceptionError( "QueryHelper", "GetStringFromReaderField",
						e );
				}

				if ( field != null )
				{
					if ( field is DateTime )
					{
						DateTime dateField = (DateTime)field;
						ret = DateTimeHelper.GetLongDateTimeString( dateField );
					}
					else
					{
						ret = field.ToString();
					}
				}
			}
			else
			{
				Logs.Dbg.Log( "QueryHelper", "GetStringFromReaderField",
					"No reader provided" );
			}

			return ret;
		}

		public static DataColumnCollection GetDataColumns( IDbConnection connection, string tableName )
		{
			return GetDataColumns( connection, tableName, null );
		}

		/// <summary>
		/// Reads the column definitions by running a sample query through GetRealizedDataTable and
		/// taking the columns of the resulting DataTable, so names and .NET types are those the
		/// provider reports. A failed query is logged inside GetRealizedDataTable and appears here
		/// as "table not found", giving null.
		/// </summary>
		public static DataColumnCollection GetDataColumns( IDbConnection connection, string tableName,
			IDbTransaction transaction )
		{
			DataColumnCollection dataColumns = null;
			if ( connection != null )
			{
				if ( tableName != null )
				{
					DataTable table = GetRealizedDataTable( connection, tableName, transaction );
					if ( table != null )
					{
						dataColumns = DataTableHelper.GetDataColumns( table );
					}
					else
					{
						Logs.Dbg.Log( "QueryHelper", "GetDataColumns",
							tableName + " table not found" );
					}
				}
				else
				{
					Logs.Dbg.Log( "QueryHelper", "GetDataColumns",
						"No table name provided" );
				}
			}
			else
			{
				Logs.Dbg.Log( "QueryHelper", "GetDataColumns",
					"No connection provided" );
			}

			return dataColumns;
		}

		/// <summary>
		/// Returns true as soon as any named parameter maps to a column whose DataType is DateTime;
		/// GetRepairedParameterSetValueTypes converts values for those same columns. Null entries,
		/// empty names and names with no matching column are logged and skipped, so false means no
		/// matched column is DateTime, not that every parameter was matched.
		/// </summary>
		public static bool ParameterSetValuesRequireConversion( DataColumnCollection dataColumns,
			ParameterSet[] parameters )
		{
			bool requiresConversion = false;

			if ( dataColumns != null )
			{
				if ( parameters != null )
				{
					int n = parameters.Length;
					for ( int i = 0; i < n; i++ )
					{
						ParameterSet parameter = parameters[i];
						if ( parameter != null )
						{
							string name = parameter.Name;
							bool emptyName = EmptyString( name );

							if ( !emptyName )
							{
								// The DataColumnCollection string indexer returns null for an
								// unknown name instead of throwing, which the check below relies
								// on.
								DataColumn column = dataColumns[name];
								if ( column != null )
								{
									Type valueType = column.DataType;
									if ( valueType != null )
									{
										if ( valueType.Equals( typeof( DateTime ) ) )
										{
											requiresConversion = true;
											break;
										}
									}
									else
									{
										Logs.Dbg.Log( "QueryHelper",
											"ParameterSetValuesRequireConversion",
											"No data type found for column called " + name );
									}
								}
								else
								{
									Logs.Dbg.Log( "QueryHelper",
										"ParameterSetValuesRequireConversion",
										"No data column found for " + name );
								}
							}
							else
							{
								Logs.Dbg.Log( "QueryHelper",
									"ParameterSetValuesRequireConversion",
									"The parameter name at " + i + " is an empty string" );
							}
						}
						else
						{
							Logs.Dbg.Log( "QueryHelper", "ParameterSetValuesRequireConversion",
								"No parameter set at " + i );
						}
					}
				}
				else
				{
					Logs.Dbg.Log( "QueryHelper", "ParameterSetValuesRequireConversion",
						"No parameters provided" );
				}
			}
			else
			{
				Logs.Dbg.Log( "QueryHelper", "ParameterSetValuesRequireConversion",
					"No data column definitions provided" );
			}

			return requiresConversion;
		}

		/// <summary>
		/// Converts, in place, the value of each parameter whose column is DateTime by passing its
		/// ToString text to DateTimeHelper.ConvertFromString. The returned array is the input array
		/// itself and its ParameterSet objects are modified, so the caller's data changes too. Null
		/// values, null entries, empty names and unknown columns are left as they are.
		/// </summary>
		public static ParameterSet[] GetRepairedParameterSetValueTypes( DataColumnCollection dataColumns,
			ParameterSet[] parameters )
		{
			ParameterSet[] repairedParameters = null;

			if ( dataColumns != null )
			{
				if ( parameters != null )
				{
					repairedParameters = parameters;
					int n = repairedParameters.Length;

					for ( int i = 0; i < n; i++ )
					{
						ParameterSet parameter = repairedParameters[i];
						if ( parameter != null )
						{
							if ( parameter.Value != null )
							{
								string name = parameter.Name;

								bool emptyName = EmptyString( name );

								if ( !emptyName )
								{
									DataColumn column = dataColumns[name];
									if ( column != null )
									{
										Type valueType = column.DataType;
										if ( valueType != null )
										{
											if ( valueType.Equals( typeof( DateTime ) ) )
											{
												parameter.Value =
													DateTimeHelper.ConvertFromString( parameter.Value.ToString() );
											}
										}
										else
										{
											Logs.Dbg.Log( "QueryHelper",
												"GetRepairedParameterSetValueTypes",
												"No data type found for " + name );
										}
									}
									else
									{
										Logs.Dbg.Log( "QueryHelper",
											"GetRepairedParameterSetValueTypes",
											"No data column found for " + name );
									}
								}
								else
								{
									Logs.Dbg.Log( "QueryHelper",
										"GetRepairedParameterSetValueTypes",
										"The parameter name at " + i + " is an empty string" );
								}
							}
						}
						else
						{
							Logs.Dbg.Log( "QueryHelper", "GetRepairedParameterSetValueTypes",
								"No parameter set at " + i );
						}
					}
				}
				else
				{
					Logs.Dbg.Log( "QueryHelper", "GetRepairedParameterSetValueTypes",
						"No parameters provided" );
				}
			}
			else
			{
				Logs.Dbg.Log( "QueryHelper", "GetRepairedParameterSetValueTypes",
					"No data column definitions provided" );
			}

			return repairedParameters;
		}

		private static DataTable GetRealizedDataTable( IDbConnection connection, string tableName )
		{
			return GetRealizedDataTable( connection, tableName, null );
		}

		/// <summary>
		/// Fetches a sample of tableName as a DataTable whose columns carry the schema: one row on
		/// Oracle and the whole table on the other providers, as built by GetSelectFirstNString.
		/// Any exception is logged and not thrown again, so null means either bad input or a failed
		/// query.
		/// </summary>
		public static DataTable GetRealizedDataTable( IDbConnection connection, string tableName,
			IDbTransaction transaction )
		{
			DataTable table = null;
			if ( connection != null )
			{
				if ( tableName != null )
				{
					try
					{
						string selectSql =
							GetSelectFirstNString( connection, tableName, 1 );

						table = ConnectionHelper.ExecuteQuery( connection, selectSql, transaction );
					}
					catch ( Exception e )
					{
						Logs.Dbg.LogExceptionError( "QueryHelper", "GetRealizedDataTable", e );
					}
				}
				else
				{
					Logs.Dbg.Log( "QueryHelper", "GetRealizedDataTable",
						"No table name provided" );
				}
			}
			else
			{
				Logs.Dbg.Log( "QueryHelper", "GetRealizedDataTable",
					"No connection provided" );
			}

			return table;
		}

		/// <summary>
		/// Resolves the provider from the connection and returns the result of the ConnectionType
		/// overload directly; s stays null only on the logged error paths.
		/// </summary>
		public static string GetSelectFirstNString( IDbConnection connection, string tableName,
			int n )
		{
			string s = null;

			if ( connection != null )
			{
				if ( tableName != null )
				{
					ConnectionType connectionType =
						ConnectionHelper.GetConnectionType( connection );
					return GetSelectFirstNString( connectionType, tableName, n );
				}
				else
				{
					Logs.Dbg.Log( "QueryHelper", "GetSelectFirstNString",
						"No table name provided" );
				}
			}
			else
			{
				Logs.Dbg.Log( "QueryHelper", "GetSelectFirstNString",
					"No connection provided" );
			}

			return s;
		}

		/// <summary>
		/// Builds a SELECT * over tableName. Only the Oracle branch limits the rows, with ROWNUM: n
		/// = 1 gives "SELECT * FROM T WHERE rownum &lt; 2". The ODBC, OLE DB and SQL Server
		/// branches return "SELECT * FROM T", so there n matters only for the n &gt; 0 check; zero
		/// or less is logged and gives null.
		/// </summary>
		public static string GetSelectFirstNString( ConnectionType connectionType,
			string tableName, int n )
		{
			string s = null;

			if ( tableName != null )
			{
				if ( n > 0 )
				{
					switch ( connectionType )
					{
						case ConnectionType.Odbc:
							s = "SELECT * FROM " + tableName;
							break;

						case ConnectionType.OleDb:
							s = "SELECT * FROM " + tableName;
							break;

						case ConnectionType.Oracle:
							s = "SELECT * FROM " + tableName + " WHERE rownum < " + ( n + 1 );
							break;

						case ConnectionType.SqlServer:
							s = "SELECT * FROM " + tableName;
							break;

						default:
							Logs.Dbg.Log( "QueryHelper", "GetSelectFirstNString",
								"Bad connection type: " + connectionType );
							break;
					}
				}
				else
				{
					Logs.Dbg.Log( "QueryHelper", "GetSelectFirstNString",
						"Bad value for row count: " + n );
				}
			}
			else
			{
				Logs.Dbg.Log( "QueryHelper", "GetSelectFirstNString",
					"No table name provided" );
			}

			return s;
		}

		/// <summary>
		/// Looks one column up by name. Each call reruns the sample query through GetDataColumns
		/// with no transaction, so calling it in a loop queries the table each time.
		/// </summary>
		public static DataColumn GetDataColumn( IDbConnection connection, string tableName,
			string columnName )
		{
			DataColumn dataColumn = null;
			if ( connection != null )
			{
				if ( tableName != null )
				{
					if ( columnName != null )
					{
						DataColumnCollection dataColumns = GetDataColumns( connection, tableName );
						if ( dataColumns != null )
						{
							dataColumn = dataColumns[columnName];
						}
						else
						{
							Logs.Dbg.Log( "QueryHelper", "GetDataColumn",
								"No columns found in " + tableName + "/" + columnName );
						}
					}
					else
					{
						Logs.Dbg.Log( "QueryHelper", "GetDataColumn",
							"No column name provided" );
					}
				}
				else
				{
					Logs.Dbg.Log( "QueryHelper", "GetDataColumn",
						"No table name provided" );
				}
			}
			else
			{
				Logs.Dbg.Log( "QueryHelper", "GetDataColumn",
					"No connection provided" );
			}

			return dataColumn;
		}

		/// <summary>
		/// Returns the DataType of the named column, reached through GetDataColumn and therefore
		/// through a fresh sample query per call.
		/// </summary>
		public static System.Type GetDataColumnType( IDbConnection connection, string tableName,
			string columnName )
		{
			Type t = null;
			if ( connection != null )
			{
				if ( tableName != null )
				{
					if ( columnName != null )
					{
						DataColumn dataColumn = GetDataColumn( connection, tableName, columnName );
						if ( dataColumn != null )
						{
							t = dataColumn.DataType;
						}
						else
						{
							Logs.Dbg.Log( "QueryHelper", "GetDataColumnType",
								tableName + "/" + columnName + " column not found" );
						}
					}
					else
					{
						Logs.Dbg.Log( "QueryHelper", "GetDataColumnType",
							"No column name provided" );
					}
				}
				else
				{
					Logs.Dbg.Log( "QueryHelper", "GetDataColumnType",
						"No table name provided" );
				}
			}
			else
			{
				Logs.Dbg.Log( "QueryHelper", "GetDataColumnType",
					"No connection provided" );
			}

			return t;
		}

		/// <summary>
		/// Converts the pair and adds it under its Name unchanged.
		/// </summary>
		public static IDbCommand AddCommandParameter( IDbCommand command,
			NameValuePair parameter )
		{
			ParameterSet param = GetParameterSetFrom( parameter );
			return AddCommandParameter( command, param );
		}

		/// <summary>
		/// Adds parameter.Name exactly as given, with no prefix, using the same per-provider calls
		/// as the name/value form, and returns the same command.
		/// </summary>
		public static IDbCommand AddCommandParameter( IDbCommand command,
			ParameterSet parameter )
		{
			IDbCommand cmd = command;

			if ( command != null )
			{
				if ( parameter != null )
				{
					ConnectionType type = ConnectionHelper.GetConnectionType( command );

					switch ( type )
					{
						case ConnectionType.Odbc:
							OdbcCommand odbcCmd = (OdbcCommand)command;
							odbcCmd.Parameters.AddWithValue( parameter.Name, parameter.Value );
							break;

						case ConnectionType.OleDb:
							OleDbCommand oleDbCmd = (OleDbCommand)command;
							oleDbCmd.Parameters.AddWithValue( parameter.Name, parameter.Value );
							break;

						case ConnectionType.Oracle:
							OracleCommand oracleCmd = (OracleCommand)command;
							oracleCmd.Parameters.Add( parameter.Name, parameter.Value );
							break;

						case ConnectionType.SqlServer:
							SqlCommand sqlCmd = (SqlCommand)command;
							sqlCmd.Parameters.AddWithValue( parameter.Name, parameter.Value );
							break;

						default:
							Logs.Dbg.Log( "QueryHelper", "AddCommandParameter",
								"Unknown type of command: " + type );
							break;
					}
				}
				else
				{
					Logs.Dbg.Log( "QueryHelper", "AddCommandParameter",
						"No parameter provided" );
				}
			}
			else
			{
				Logs.Dbg.Log( "QueryHelper", "AddCommandParameter",
					"No command provided" );
			}

			return cmd;
		}

		public static IDbCommand AddCommandParameters( IDbCommand command,
			NameValuePair[] parameters )
		{
			ParameterSet[] paramSet = GetParameterSetArrayFrom( parameters );
			return AddCommandParameters( command, paramSet );
		}

		/// <summary>
		/// Adds each non-null entry in order through AddCommandParameter. The command is returned
		/// only if at least one parameter was added; a null command, a null or empty array, or an
		/// array of only nulls gives null even though the command itself is unchanged.
		/// </summary>
		public static IDbCommand AddCommandParameters( IDbCommand command,
			ParameterSet[] parameters )
		{
			IDbCommand cmd = null;

			if ( command != null )
			{
				if ( parameters != null )
				{
					int n = parameters.Length;

					for ( int i = 0; i < n; i++ )
					{
						ParameterSet parameter = parameters[i];

						if ( parameter != null )
						{
							cmd = AddCommandParameter( command, parameter );
						}
						else
						{
							Logs.Dbg.Log( "QueryHelper", "AddCommandParameters",
								"No parameter at " + i );
						}
					}
				}
				else
				{
					Logs.Dbg.Log( "QueryHelper", "AddCommandParameters",
						"No parameters provided" );
				}
			}
			else
			{
				Logs.Dbg.Log( "QueryHelper", "AddCommandParameters",
					"No command provided" );
			}

			return cmd;
		}

		/// <summary>
		/// Creates a command on the given connection and transaction, then fills its parameter list
		/// from the placeholders in queryString, each with a null value to be set later. A null
		/// transaction casts to null and leaves the command without one.
		/// </summary>
		public static IDbCommand GetCommandWithParameters( IDbConnection connection,
			string queryString, IDbTransaction transaction )
		{
			IDbCommand cmd = null;

			if ( queryString != null )
			{
				//  Infer the connection type and create a cmd
				ConnectionType connectionType = ConnectionHelper.GetConnectionType( connection );

				switch ( connectionType )
				{
					case ConnectionType.Odbc:
						cmd = new OdbcCommand( queryString, (OdbcConnection)connection,
							(OdbcTransaction)transaction );
						break;

					case ConnectionType.OleDb:
						cmd = new OleDbCommand( queryString, (OleDbConnection)connection,
							(OleDbTransaction)transaction );
						break;

					case ConnectionType.Oracle:
						cmd = new OracleCommand( queryString, (OracleConnection)connection,
							(OracleTransaction)transaction );
						break;

					case ConnectionType.SqlServer:
						cmd = new SqlCommand( queryString, (SqlConnection)connection,
							(SqlTransaction)transaction );
						break;

					default:
						Logs.Dbg.Log( "QueryHelper", "GetCommandWithParameters",
							"Unknown type of connection: " + connectionType );
						break;
				}

				if ( cmd != null )
				{
					cmd = SetCommandParametersFromQueryString( cmd );
				}
			}
			else
			{
				Logs.Dbg.Log( "QueryHelper", "GetCommandWithParameters",
					"No query string provided" );
			}

			return cmd;
		}

		protected static IDbCommand SetCommandParametersFromQueryString( IDbCommand command )
		{
			IDbCommand cmd = command;

			if ( command != null )
			{
				string queryString = command.CommandText;

				if ( queryString != null )
				{
					//  First, delete any parameters already defined for this command
					command.Parameters.Clear();

					//  Now parse the query string for all parameter names
					ConnectionType connectionType = ConnectionHelper.GetConnectionType( command );
					string[] names = GetCommandParameterNames( connectionType, queryString );

					if ( names != null )
					{
						for ( int i = 0, n = names.Length; i < n; i++ )
						{
							string name = names[i];
							if ( name != null )
							{
								// Parsed names already carry the identifier, such as "@A", so they
								// are added as given rather than through
								// AddCommandParameterWithPrefix.
								AddCommandParameter( command, name, null );
							}
							else
							{
								Logs.Dbg.Log( "QueryHelper",
									"SetCommandParametersFromQueryString",
									"No parameter name at " + i );
							}
						}
					}
				}
				else
				{
					Logs.Dbg.Log( "QueryHelper", "SetCommandParametersFromQueryString",
						"No query string found in command" );
				}
			}
			else
			{
				Logs.Dbg.Log( "QueryHelper", "SetCommandParametersFromQueryString",
					"No command provided" );
			}

			return cmd;
		}

		protected static string[] GetCommandParameterNames( ConnectionType connectionType,
			string queryString )
		{
			string[] names = null;

			if ( queryString != null )
			{
				string currentQueryString = NewString( queryString );
				string identifierString = GetParameterIdentifier( connectionType );

				if ( identifierString != null )
				{
					int n;

					do
					{
						// Every occurrence of the identifier counts, wherever it appears in the
						// remaining text.
						n = currentQueryString.IndexOf( identifierString );

						if ( n >= 0 )
						{
							// The text is cut at the identifier each time, so n is reset to 0 and
							// the name always starts at the front of currentQueryString.
							currentQueryString = currentQueryString.Substring( n );
							n = 0;

							//  Now we have to find the end of the parameter name
							int nFirstFound = -1;
							string firstFound = null;
							string[] sValEnders = { " ", ",", ")" };
							StringHelper.FirstStringFoundIn( currentQueryString,
								sValEnders, out firstFound, out nFirstFound );

							// No ender found means the name runs to the end of the text.
							if ( nFirstFound < 0 )
							{
								nFirstFound = currentQueryString.Length;
							}

							//  Get the parameter name (including the identifier string)
							string sName = currentQueryString.Substring( n,
									nFirstFound - n );

							names = StringArrayHelper.Append( names, sName );

							// Skipping one character past the ender drops the ender itself; when
							// the name reached the end, the remaining text becomes empty and the
							// next IndexOf returns -1, ending the loop.
							currentQueryString = ( nFirstFound < currentQueryString.Length ) ?
								currentQueryString.Substring( nFirstFound + 1 ) : "";
						}
					}
					while ( n >= 0 );
				}
				else
				{
					Logs.Dbg.Log( "QueryHelper", "GetCommandParameterNames",
						"No parameter prefix value found" );
				}
			}
			else
			{
				Logs.Dbg.Log( "QueryHelper", "GetCommandParameterNames",
					"No query string provided" );
			}

			return names;
		}

		/// <summary>
		/// Takes a parameter out of the command and writes substitutionFragment into the SQL text
		/// where its placeholder was. The parameter is found by a SourceColumn equal to columnName,
		/// removed from the collection and handed back through removedParameter. The command is
		/// changed in place and returned, and any exception is passed to
		/// LogExceptionErrorAndRethrow.
		/// </summary>
		public static IDbCommand GetCommandWithParameterConvertedToString( IDbCommand cmd,
			string columnName, string substitutionFragment, string parameterPrefix,
			ref IDbDataParameter removedParameter )
		{
			IDbCommand command = cmd;

			// Cleared first so the caller never keeps a parameter from an earlier call when no
			// match is found.
			removedParameter = null;

			if ( cmd != null )
			{
				if ( columnName != null )
				{
					if ( substitutionFragment != null )
					{
						if ( parameterPrefix != null )
						{
							try
							{
								//  Now, get the name of the parameter associated with the
								//  date column from the command's parameters collection
								IDbDataParameter parameter = null;
								string parameterName = null;
								int n = cmd.Parameters.Count;
								for ( int i = 0; i < n; i++ )
								{
									IDbDataParameter param =
										(IDbDataParameter)cmd.Parameters[i];
									if ( param != null )
									{
										// String.CompareTo is a culture-aware comparison; only the
										// first parameter whose SourceColumn compares equal is
										// taken.
										if ( columnName.CompareTo( param.SourceColumn ) == 0 )
										{
											parameter = param;
											break;
										}
									}
									else
									{
										Logs.Dbg.Log( "QueryHelper",
                                            "GetCommandWithParameterConvertedToString",
											"No parameter found at " + i );
									}
								}

								Logs.Dbg.Log( parameter, "QueryHelper",
									"GetCommandWithParameterConvertedToString",
									"Could not find the parameter for the " + columnName +
									" column in the insert command" );
								Logs.Dbg.Indent( parameter );

								Logs.Dbg.Log( parameter, "QueryHelper",
									"GetCommandWithParameterConvertedToString",
                                    "Dump of actual parameters:" );
								Logs.Dbg.Indent( parameter );
								Logs.Dbg.LogDump( parameter, "QueryHelper",
									"GetCommandWithParameterConvertedToString",
									cmd.Parameters );
								Logs.Dbg.UnIndent( parameter );
								Logs.Dbg.UnIndent( parameter );

								if ( parameter != null )
								{
									parameterName = parameter.ParameterName;
									removedParameter = parameter;
									// The parameter is removed before the text is edited, so once
									// its placeholder is gone the collection no longer holds it.
									cmd.Parameters.Remove( parameter );
								}

								//  Get the query string from the command, and find out
								//  where the name of the date parameter starts...
								string queryString = cmd.CommandText;
								if ( queryString != null )
								{
									//  Now we've got the parameter name for the date column
									//  and the command string.  Wipe out the field name
									//  in the command string (the value substitution
									//  fragment is the replacement value for the date, which
									//  will be passed as a string).
                                    string pattern = @"\" + parameterPrefix +
                                        parameterName + @"\b";
                                    // The pattern escapes the prefix with a backslash so "?" and
                                    // other regex characters match literally, and ends with \b so
                                    // only the whole name is replaced: prefix "@" and name
                                    // "Created" give \@Created\b, which replaces "@Created" but
                                    // leaves "@CreatedBy" alone. Every matching occurrence is
                                    // replaced.
                                    queryString =
                                        System.Text.RegularExpressions.Regex.Replace(queryString,
                                        pattern, substitutionFragment );

                                    command.CommandText = queryString;
								}
								else
								{
									Logs.Dbg.Log( "QueryHelper",
										"GetCommandWithParameterConvertedToString",
										"Could not find a query string in the insert command" );
								}
							}
							catch ( Exception e )
							{
								Logs.Dbg.LogExceptionErrorAndRethrow( "QueryHelper",
									"GetCommandWithParameterConvertedToString",
									"Failed to convert parameter to string", e );
							}
						}
						else
						{
							Logs.Dbg.Log( "QueryHelper",
								"GetCommandWithParameterConvertedToString",
								"No parameter prefix value provided" );
						}
					}
					else
					{
						Logs.Dbg.Log( "QueryHelper",
							"GetCommandWithParameterConvertedToString",
							"No substitution fragment provided" );
					}
				}
				else
				{
					Logs.Dbg.Log( "QueryHelper",
						"GetCommandWithParameterConvertedToString",
						"No column name provided" );
				}
			}
			else
			{
				Logs.Dbg.Log( "QueryHelper",
					"GetCommandWithParameterConvertedToString",
					"No command provided" );
			}

			return command;
		}

		/// <summary>
		/// Points each of the adapter's four commands that exists at connection and sets its
		/// Transaction to transaction, null included, so passing null detaches any earlier
		/// transaction. The same adapter is returned. Exceptions from the assignments are passed to
		/// LogExceptionErrorAndRethrow.
		/// </summary>
		public static IDbDataAdapter SetDataAdapterConnectionObjects(
			IDbDataAdapter dataAdapter, IDbConnection connection,
			IDbTransaction transaction )
		{
			IDbDataAdapter adapter = dataAdapter;

			if ( dataAdapter != null )
			{
				if ( connection != null )
				{
					try
					{
						IDbCommand cmd = dataAdapter.SelectCommand;
						if ( cmd != null )
						{
							cmd.Connection = connection;
							cmd.Transaction = transaction;
						}

						cmd = dataAdapter.InsertCommand;
						if ( cmd != null )
						{
							cmd.Connection = connection;
							cmd.Transaction = transaction;
						}

						cmd = dataAdapter.DeleteCommand;
						if ( cmd != null )
						{
							cmd.Connection = connection;
							cmd.Transaction = transaction;
						}

						cmd = dataAdapter.UpdateCommand;
						if ( cmd != null )
						{
							cmd.Connection = connection;
							cmd.Transaction = transaction;
						}
					}
					catch ( Exception e )
					{
						Logs.Dbg.LogExceptionErrorAndRethrow( "QueryHelper",
							"SetDataAdapterConnectionObjects", e );
					}
				}
				else
				{
					Logs.Dbg.Log( "QueryHelper", "SetDataAdapterConnectionObjects",
						"No connection provided" );
				}
			}
			else
			{
				Logs.Dbg.Log( "QueryHelper", "SetDataAdapterConnectionObjects",
					"No data adapter provided" );
			}

			return adapter;
		}

		/// <summary>
		/// Returns a new, unopened instance of the specified connection type, initialized
		/// to use the specified connection string.
		/// </summary>
		/// <param name="connectionType">The type of connection desired.</param>
		/// <param name="connectionString">The connection string the new connection
		/// should use.</param>
		/// <returns>The new, unopened connection object.  Null is returned if either
		/// connectionType or connectionString were null.</returns>
		public static IDbConnection GetNewConnection( ConnectionType connectionType,
			string connectionString )
		{
			IDbConnection connection = null;

			// An unrecognized connection type reaches the default branch, is logged and gives
			// null; the connection created here is not opened.
			if ( connectionString != null )
			{
				switch ( connectionType )
				{
					case ConnectionType.Odbc:
						connection = new OdbcConnection( connectionString );
						break;

					case ConnectionType.OleDb:
						connection = new OleDbConnection( connectionString );
						break;

					case ConnectionType.Oracle:
						connection = new OracleConnection( connectionString );
						break;

					case ConnectionType.SqlServer:
						connection = new SqlConnection( connectionString );
						break;

					default:
						Logs.Dbg.Log( "QueryHelper", "GetNewConnection",
							"Unknown type of connection: "
							+ connectionType );
						break;
				}
			}
			else
			{
				Logs.Dbg.Log( "QueryHelper", "GetNewConnection",
					"No query string provided" );
			}

			return connection;
		}

		/// <summary>
		/// Returns a new command of the appropriate type for the specified connection type.
		/// Note that this doesn't set any of the command members...
		/// </summary>
		/// <param name="connectionType">The type of connection the command is to be used
		/// with.</param>
		/// <returns>The command object which was created.  Null will be returned only if
		/// the connection type is unknown.</returns>
		public static IDbCommand GetNewCommand( ConnectionType connectionType )
		{
			IDbCommand command = null;

			switch ( connectionType )
			{
				case ConnectionType.Odbc:
					command = new OdbcCommand();
					break;

				case ConnectionType.OleDb:
					command = new OleDbCommand();
					break;

				case ConnectionType.Oracle:
					command = new OracleCommand();
					break;

				case ConnectionType.SqlServer:
					command = new SqlCommand();
					break;

				default:
					Logs.Dbg.Log( "QueryHelper", "GetNewCommand",
						"Unknown type of connection: "
						+ connectionType );
					break;
			}

			return command;
		}

		/// <summary>
		/// Returns a new command of the appropriate type for the specified connection type.
		/// </summary>
		/// <param name="connectionType">The type of connection the command is to be used
		/// with.</param>
		/// <param name="queryString">The SQL query to be executed.</param>
		/// <returns>The command object which was created.  Null will be returned only if
		/// queryString is null.</returns>
		public static IDbCommand GetNewCommand( ConnectionType connectionType,
			string queryString )
		{
			IDbCommand command = null;

			if ( queryString != null )
			{
				switch ( connectionType )
				{
					case ConnectionType.Odbc:
						command = new OdbcCommand( queryString );
						break;

					case ConnectionType.OleDb:
						command = new OleDbCommand( queryString );
						break;

					case ConnectionType.Oracle:
						command = new OracleCommand( queryString );
						break;

					case ConnectionType.SqlServer:
						command = new SqlCommand( queryString );
						break;

					default:
						Logs.Dbg.Log( "QueryHelper", "GetNewCommand",
							"Unknown type of connection: "
							+ connectionType );
						break;
				}
			}
			else
			{
				Logs.Dbg.Log( "QueryHelper", "GetNewCommand",
					"No query string provided" );
			}

			return command;
		}

		/// <summary>
		/// Returns a new data adapter of the type which is appropriate for the
		/// given connection type.
		/// </summary>
		/// <param name="connectionType">The type of connection the adapter is used on.</param>
		/// <returns>
		/// A newly allocated data adapter object of the appropriate type.
		/// </returns>
		public static IDbDataAdapter GetNewDataAdapter( ConnectionType connectionType )
		{
			IDbDataAdapter adapter = null;

			// The adapter starts with no commands; SetDataAdapterConnectionObjects and
			// AttachCommandBuilder work on adapters of this kind.
			switch ( connectionType )
			{
				case ConnectionType.Odbc:
					adapter = new OdbcDataAdapter();
					break;

				case ConnectionType.OleDb:
					adapter = new OleDbDataAdapter();
					break;

				case ConnectionType.Oracle:
					adapter = new OracleDataAdapter();
					break;

				case ConnectionType.SqlServer:
					adapter = new SqlDataAdapter();
					break;

				default:
					Logs.Dbg.Log( "QueryHelper", "GetNewDataAdapter",
						"Unknown type of connection: "
						+ connectionType );
					break;
			}

			return adapter;
		}

		/// <summary>
		/// Allocates and attaches a command builder to the specified data adapter.
		/// </summary>
		/// <param name="connectionType">The type of connection the data adapter uses.</param>
		/// <param name="dataAdapter">The data adapter to which the allocated command
		/// builder should be attached.</param>
		public static Object AttachCommandBuilder(
			ConnectionType connectionType, IDbDataAdapter dataAdapter )
		{
			// The builder is returned as Object so one signature serves all providers; callers
			// pass it back with the same ConnectionType to DisposeOfCommandBuilder and the
			// Get*Command(ConnectionType, Object) methods, whose casts throw InvalidCastException
			// on a mismatch. The adapter cast likewise requires an adapter of the provider class
			// named by connectionType.
			Object commandBuilder = null;

			if ( dataAdapter != null )
			{
				switch ( connectionType )
				{
					case ConnectionType.Odbc:
						commandBuilder = new OdbcCommandBuilder(
							(OdbcDataAdapter)dataAdapter );
						break;

					case ConnectionType.OleDb:
						commandBuilder = new OleDbCommandBuilder(
							(OleDbDataAdapter)dataAdapter );
						break;

					case ConnectionType.Oracle:
						commandBuilder = new OracleCommandBuilder(
							(OracleDataAdapter)dataAdapter );
						break;

					case ConnectionType.SqlServer:
						commandBuilder = new SqlCommandBuilder(
							(SqlDataAdapter)dataAdapter );
						break;

					default:
						Logs.Dbg.Log( "QueryHelper", "AttachCommandBuilder",
							"Unknown type of connection: "
							+ connectionType );
						break;
				}
			}
			else
			{
				Logs.Dbg.Log( "QueryHelper", "AttachCommandBuilder",
					"No data adapter provided" );
			}

			return commandBuilder;
		}

		/// <summary>
		/// Disposes the builder through its provider class and clears the caller's variable through
		/// the ref parameter, so a second call finds null and only logs. An unknown type leaves the
		/// builder undisposed and the variable unchanged.
		/// </summary>
		public static void DisposeOfCommandBuilder(
			ConnectionType connectionType, ref Object commandBuilder )
		{
			if ( commandBuilder != null )
			{
				switch ( connectionType )
				{
					case ConnectionType.Odbc:
						( (OdbcCommandBuilder)commandBuilder ).Dispose();
						commandBuilder = null;
						break;

					case ConnectionType.OleDb:
						( (OleDbCommandBuilder)commandBuilder ).Dispose();
						commandBuilder = null;
						break;

					case ConnectionType.Oracle:
						( (OracleCommandBuilder)commandBuilder ).Dispose();
						commandBuilder = null;
						break;

					case ConnectionType.SqlServer:
						( (SqlCommandBuilder)commandBuilder ).Dispose();
						commandBuilder = null;
						break;

					default:
						Logs.Dbg.Log( "QueryHelper", "DisposeOfCommandBuilder",
							"Unknown type of connection: "
							+ connectionType );
						break;
				}
			}
			else
			{
				Logs.Dbg.Log( "QueryHelper", "DisposeOfCommandBuilder",
					"No command builder provided" );
			}
		}

		/// <summary>
		/// Asks the builder for its generated DELETE command, which it derives from the adapter's
		/// SelectCommand, so that command must be set first. The ODBC branch returns a clone, so
		/// changes to the result don't alter the command the builder keeps; the other branches
		/// return the builder's own command object.
		/// </summary>
		public static IDbCommand GetDeleteCommand( ConnectionType connectionType,
			Object commandBuilder )
		{
			IDbCommand command = null;

			if ( commandBuilder != null )
			{
				switch ( connectionType )
				{
					case ConnectionType.Odbc:
						command = (IDbCommand)( (ICloneable)( (OdbcCommandBuilder)commandBuilder ).GetDeleteCommand() ).Clone();
						break;

					case ConnectionType.OleDb:
						command = ( (OleDbCommandBuilder)commandBuilder ).GetDeleteCommand();
						break;

					case ConnectionType.Oracle:
						command = ( (OracleCommandBuilder)commandBuilder ).GetDeleteCommand();
						break;

					case ConnectionType.SqlServer:
						command = ( (SqlCommandBuilder)commandBuilder ).GetDeleteCommand();
						break;

					default:
						Logs.Dbg.Log( "QueryHelper", "GetDeleteCommand",
							"Unknown type of connection: "
							+ connectionType );
						break;
				}
			}
			else
			{
				Logs.Dbg.Log( "QueryHelper", "GetDeleteCommand",
					"No command builder provided" );
			}

			return command;
		}

		/// <summary>
		/// Same as GetDeleteCommand for the INSERT command, with the clone made only for ODBC.
		/// </summary>
		public static IDbCommand GetInsertCommand( ConnectionType connectionType,
			Object commandBuilder )
		{
			IDbCommand command = null;

			if ( commandBuilder != null )
			{
				switch ( connectionType )
				{
					case ConnectionType.Odbc:
						command = (IDbCommand)( (ICloneable)( (OdbcCommandBuilder)commandBuilder ).GetInsertCommand() ).Clone();
						break;

					case ConnectionType.OleDb:
						command = ( (OleDbCommandBuilder)commandBuilder ).GetInsertCommand();
						break;

					case ConnectionType.Oracle:
						command = ( (OracleCommandBuilder)commandBuilder ).GetInsertCommand();
						break;

					case ConnectionType.SqlServer:
						command = ( (SqlCommandBuilder)commandBuilder ).GetInsertCommand();
						break;

					default:
						Logs.Dbg.Log( "QueryHelper", "GetInsertCommand",
							"Unknown type of connection: "
							+ connectionType );
						break;
				}
			}
			else
			{
				Logs.Dbg.Log( "QueryHelper", "GetInsertCommand",
					"No command builder provided" );
			}

			return command;
		}

		/// <summary>
		/// Same as GetDeleteCommand for the UPDATE command, with the clone made only for ODBC.
		/// </summary>
		public static IDbCommand GetUpdateCommand( ConnectionType connectionType,
			Object commandBuilder )
		{
			IDbCommand command = null;

			if ( commandBuilder != null )
			{
				switch ( connectionType )
				{
					case ConnectionType.Odbc:
						command = (IDbCommand)( (ICloneable)( (OdbcCommandBuilder)commandBuilder ).GetUpdateCommand() ).Clone();
						break;

					case ConnectionType.OleDb:
						command = ( (OleDbCommandBuilder)commandBuilder ).GetUpdateCommand();
						break;

					case ConnectionType.Oracle:
						command = ( (OracleCommandBuilder)commandBuilder ).GetUpdateCommand();
						break;

					case ConnectionType.SqlServer:
						command = ( (SqlCommandBuilder)commandBuilder ).GetUpdateCommand();
						break;

					default:
						Logs.Dbg.Log( "QueryHelper", "GetUpdateCommand",
							"Unknown type of connection: "
							+ connectionType );
						break;
				}
			}
			else
			{
				Logs.Dbg.Log( "QueryHelper", "GetUpdateCommand",
					"No command builder provided" );
			}

			return command;
		}

		/// <summary>
		/// Returns the data columns defined for the specified SQL table.  A data table
		/// is read using the supplied connection, and the columns of this
		/// table are taken from the table definition.
		/// </summary>
		/// <param name="connectionType">The type of connection to use to download the
		/// data columns.</param>
		/// <param name="connectionString">The connection string to the database containing
		/// the table to extract data columns from.</param>
		/// <param name="tableName">The SQL table to extract the data column definitions
		/// from.</param>
		/// <returns>A collection of all the data columns defined in the SQL table.</returns>
		public static DataColumnCollection GetDataColumns( ConnectionType connectionType,
			string connectionString, string tableName )
		{
			// Obtains a connection from ConnectionHelper.GetConnection, then reads the columns the
			// same way as the connection overload, with no transaction.
			DataColumnCollection dataColumns = null;
			if ( connectionString != null )
			{
				IDbConnection connection =
					ConnectionHelper.GetConnection( connectionType, connectionString );
				if ( tableName != null )
				{
					DataTable table = QueryHelper.GetRealizedDataTable( connection, tableName );
					if ( table != null )
					{
						dataColumns = DataTableHelper.GetDataColumns( table );
					}
					else
					{
						Logs.Dbg.Log( "QueryHelper", "GetDataColumns",
							tableName + " table not found" );
					}
				}
				else
				{
					Logs.Dbg.Log( "QueryHelper", "GetDataColumns",
						"No table name provided" );
				}
			}
			else
			{
				Logs.Dbg.Log( "QueryHelper", "GetDataColumns",
					"No connection string provided" );
			}

			return dataColumns;
		}

		/// <summary>
		/// Creates a command holding only its text; the caller must set Connection, and Transaction
		/// if any, before running it.
		/// </summary>
		public static IDbCommand GetCommandByType( ConnectionType connectionType, string commandText )
		{
			IDbCommand command = null;

			if ( commandText != null )
			{
				switch ( connectionType )
				{
					case ConnectionType.Odbc:
						command = new OdbcCommand( commandText );
						break;

					case ConnectionType.OleDb:
						command = new OleDbCommand( commandText );
						break;

					case ConnectionType.Oracle:
						command = new OracleCommand( commandText );
						break;

					case ConnectionType.SqlServer:
						command = new SqlCommand( commandText );
						break;

					default:
						Logs.Dbg.Log( "QueryHelper", "GetCommandByType",
							"Unknown type of connection: " + connectionType );
						break;
				}
			}
			else
			{
				Logs.Dbg.Log( "QueryHelper", "GetCommandByType", "No command text provided" );
			}

			return command;
		}

		/// <summary>
		/// IDataReader has no HasRows member, so the reader is tested against each provider's
		/// reader class in turn; an unknown reader class is logged and reported as having no rows,
		/// as is a null reader.
		/// </summary>
		public static bool HasRows( IDataReader reader )
		{
			bool hasRows = false;

			if ( reader != null )
			{
				if ( reader is SqlDataReader )
				{
					SqlDataReader sqlReader = (SqlDataReader)reader;
					hasRows = sqlReader.HasRows;
				}
				else if ( reader is OleDbDataReader )
				{
					OleDbDataReader oleReader = (OleDbDataReader)reader;
					hasRows = oleReader.HasRows;
				}
				else if ( reader is OracleDataReader )
				{
					OracleDataReader oraReader = (OracleDataReader)reader;
					hasRows = oraReader.HasRows;
				}
				else if ( reader is OdbcDataReader )
				{
					OdbcDataReader odbReader = (OdbcDataReader)reader;
					hasRows = odbReader.HasRows;
				}
				else
				{
					Logs.Dbg.Log( "QueryHelper", "HasRows",
						"Unknown type of reader: " + ShortClassName( reader ) );
				}
			}
			else
			{
				Logs.Dbg.Log( "QueryHelper", "HasRows", "No reader provided" );
			}

			return hasRows;
		}

		/// <summary>
		/// Adds literal filter conditions to the front of an existing query's WHERE clause. Each
		/// filter from GetWHEREFilterString is followed by " AND ", and the chain is closed by the
		/// original condition in parentheses, or by "1=1" when there was no WHERE, so the last AND
		/// always has a right operand. Values are embedded as literals, not parameters.
		/// </summary>
		public static string GetFilteredSQLString( ConnectionType connectionType,
			string unfilteredSQLString, IQueryFilterValue[] filters )
		{
			string output = null;

			if ( !EmptyObject( unfilteredSQLString ) )
			{
				//  Do any filtering
				string strFilter1 = null;
				string strFilter2 = null;
				// The first case-insensitive "WHERE" anywhere in the text is taken, including one
				// inside a subquery or a longer word.
				int nIdxWHERE = StringHelper.CaseInsensitiveIndexOf(
					unfilteredSQLString, "WHERE" );

				if ( nIdxWHERE >= 0 )
				{
					strFilter1 =
						unfilteredSQLString.Substring( 0, nIdxWHERE );
					// Adding 5 skips the keyword "WHERE" itself.
					strFilter2 =
						unfilteredSQLString.Substring( nIdxWHERE + 5 );
					// For "SELECT * FROM T WHERE a=1 ORDER BY b" with filter X=5: strFilter1 is
					// "SELECT * FROM T ", strFilter2 is " a=1 ORDER BY b", ORDER BY sits at index
					// 5, so strFilter2 becomes "( a=1 ) ORDER BY b" and the output is "SELECT *
					// FROM T WHERE X=5 AND ( a=1 ) ORDER BY b".
					int nIdxEnd = GetTrailingClauseIndex( strFilter2 );
					strFilter2 = "(" + strFilter2.Substring( 0, nIdxEnd ) + ") " +
						strFilter2.Substring( nIdxEnd );
				}
				else
				{
					// Without a WHERE, the cut is made at the first GROUP BY, ORDER BY or HAVING:
					// "SELECT * FROM T ORDER BY b" with filter X=5 gives "SELECT * FROM T  WHERE
					// X=5 AND 1=1 ORDER BY b". With no filters the result is "... WHERE 1=1 ...",
					// which selects the same rows.
					int nIdxEnd = GetTrailingClauseIndex( unfilteredSQLString );
					strFilter1 = unfilteredSQLString.Substring( 0, nIdxEnd ) + " ";
					strFilter2 = "1=1 " + unfilteredSQLString.Substring( nIdxEnd );
				}

				strFilter1 = strFilter1 + "WHERE ";

				//  Add all filter criteria
				foreach ( IQueryFilterValue filter in filters )
				{
					// Filters that produce no text (a null value, BOOL or an unknown type) are
					// left out without adding an AND.
					string strFilter = GetWHEREFilterString( connectionType, filter );
					if ( !EmptyObject( strFilter ) )
					{
						strFilter1 =
							strFilter1 + strFilter + GetWHEREAppendingString( connectionType );
					}
				}

				output = strFilter1 + strFilter2;
			}
			else
			{
				Logs.Dbg.Log( "QueryHelper", "GetFilteredSQLString",
					"No unfiltered SQL string provided" );
			}

			return output;
		}

		/// <summary>
		/// Renders one filter as "Field=literal". Numeric types, and OBJECT, are written through
		/// GetNumericLiteral, and a value that isn't numeric raises ArgumentException; DATETIME,
		/// STRING and CHAR are quoted with single quotes doubled; the field name is inserted as
		/// given. Null values, BOOL and unknown types are logged and give null, as does an unknown
		/// connection type.
		/// </summary>
		public static string GetWHEREFilterString( ConnectionType connectionType,
			IQueryFilterValue filter )
		{
			string output = null;
			BasicValueType type;
			Object val;
			switch ( connectionType )
			{
				case ConnectionType.Odbc:
				case ConnectionType.OleDb:
				case ConnectionType.Oracle:
				case ConnectionType.SqlServer:
					type = filter.GetFilterValueType();
					switch ( type )
					{
						//  These are all the numeric types
						case BasicValueType.BYTE:
						case BasicValueType.OBJECT:
						case BasicValueType.NUMERIC:
						case BasicValueType.LONG:
						case BasicValueType.INT:
						case BasicValueType.SBYTE:
						case BasicValueType.SHORT:
						case BasicValueType.USHORT:
						case BasicValueType.UINT:
						case BasicValueType.ULONG:
						case BasicValueType.DECIMAL:
						case BasicValueType.DOUBLE:
						case BasicValueType.FLOAT:
							val = filter.GetFilterValue();
							if ( val != null )
							{
								string numericLiteral = GetNumericLiteral( val );
								if ( numericLiteral == null )
								{
									throw new ArgumentException( "The filter value for '" +
										filter.GetFilterFieldName() + "' is not numeric" );
								}
								// output starts null; C# concatenation onto null treats it as the
								// empty string, so the first += starts the text.
								output += filter.GetFilterFieldName();
								output += "=";
								output += numericLiteral;
							}
							else
							{
								Logs.Dbg.Log( "QueryHelper", "GetWHEREFilterString",
									"No filter value for '" + filter.GetFilterFieldName() + "'" );
							}
							break;

							//  These are all the non-numeric types
						case BasicValueType.DATETIME:
						case BasicValueType.STRING:
						case BasicValueType.CHAR:
							// A DATETIME value is written with its own ToString, so its text
							// follows the current culture's date format.
							val = filter.GetFilterValue();
							if ( val != null )
							{
								output += filter.GetFilterFieldName();
								output += "='";
								// Doubling single quotes keeps the value inside the literal:
								// O'Brien becomes 'O''Brien'.
								output += val.ToString().Replace( "'", "''" );
								output += "'";
							}
							else
							{
								Logs.Dbg.Log( "QueryHelper", "GetWHEREFilterString",
									"No filter value for '" +
									filter.GetFilterFieldName() + "'" );
							}
							break;

							//  These are all the unsupported types
						case BasicValueType.BOOL:
							Logs.Dbg.Log( "QueryHelper", "GetWHEREFilterString",
								"Not an appropriate value type: " + type );
							break;

						default:
							Logs.Dbg.Log( "QueryHelper", "GetWHEREFilterString",
								"Unknown basic value type: " + type );
							break;
					}
					break;

				default:
					Logs.Dbg.Log( "QueryHelper", "GetWHEREFilterString",
						"Unknown connection type: " + connectionType );
					break;
			}

			return output;
		}

		/// <summary>
		/// Returns where the earliest GROUP BY, ORDER BY or HAVING starts, matched
		/// case-insensitively, or the string length when none occurs; list order doesn't matter.
		/// For "a=1 HAVING x ORDER BY y" it returns 4, the HAVING position.
		/// </summary>
		private static int GetTrailingClauseIndex( string sqlString )
		{
			int nIdx = sqlString.Length;
			string[] clauses = { "GROUP BY", "ORDER BY", "HAVING" };
			foreach ( string clause in clauses )
			{
				int n = StringHelper.CaseInsensitiveIndexOf( sqlString, clause );
				if ( n >= 0 && n < nIdx )
				{
					nIdx = n;
				}
			}
			return nIdx;
		}

		/// <summary>
		/// Returns a culture-invariant numeric literal, or null when the value can't be one.
		/// Integral types and Decimal are formatted directly; Double and Single use the round-trip
		/// "R" format and reject NaN and infinities, which have no SQL literal; anything else is
		/// parsed from its ToString text as a decimal, so "1,234.5" gives "1234.5", "1e3" gives
		/// "1000" and "12abc" gives null.
		/// </summary>
		private static string GetNumericLiteral( Object val )
		{
			if ( val is Byte || val is SByte || val is Int16 || val is UInt16 ||
				val is Int32 || val is UInt32 || val is Int64 || val is UInt64 ||
				val is Decimal )
			{
				return Convert.ToString( val, CultureInfo.InvariantCulture );
			}

			if ( val is Double || val is Single )
			{
				// A Single is widened to double first, so 0.1f is written as 0.10000000149011612,
				// the exact digits of its double value.
				double d = Convert.ToDouble( val, CultureInfo.InvariantCulture );
				if ( Double.IsNaN( d ) || Double.IsInfinity( d ) )
				{
					return null;
				}
				return d.ToString( "R", CultureInfo.InvariantCulture );
			}

			decimal parsed;
			if ( Decimal.TryParse( val.ToString(), NumberStyles.Float | NumberStyles.AllowThousands,
				CultureInfo.InvariantCulture, out parsed ) )
			{
				return parsed.ToString( CultureInfo.InvariantCulture );
			}

			return null;
		}

		/// <summary>
		/// Returns " AND " for every connection type, the unknown ones included after logging;
		/// GetFilteredSQLString relies on this joiner and on "1=1" or the wrapped original
		/// condition to finish the chain.
		/// </summary>
		public static string GetWHEREAppendingString( ConnectionType connectionType )
		{
			string output = " AND ";
			switch ( connectionType )
			{
				case ConnectionType.Odbc:
					break;

				case ConnectionType.OleDb:
					break;

				case ConnectionType.Oracle:
					break;

				case ConnectionType.SqlServer:
					break;

				default:
					Logs.Dbg.Log( "QueryHelper", "GetWHEREAppendingString",
						"Unknown connection type: " + connectionType );
					break;
			}

			return output;
		}

		/// <summary>
		/// Creates an adapter from the SQL text and connection string; the adapter's constructor
		/// builds its own connection from that string, which Fill opens and closes as needed.
		/// </summary>
		public static IDbDataAdapter GetDataAdapter( ConnectionType connectionType,
			string connectionString, string sqlText )
		{
			IDbDataAdapter adapter = null;

			if ( !EmptyObject( connectionString ) )
			{
				if ( !EmptyObject( sqlText ) )
				{
					switch ( connectionType )
					{
						case ConnectionType.Odbc:
							adapter = new OdbcDataAdapter( sqlText, connectionString );
							break;

						case ConnectionType.OleDb:
							adapter = new OleDbDataAdapter( sqlText, connectionString );
							break;

						case ConnectionType.Oracle:
							adapter = new OracleDataAdapter( sqlText, connectionString );
							break;

						case ConnectionType.SqlServer:
							adapter = new SqlDataAdapter( sqlText, connectionString );
							break;

						default:
							Logs.Dbg.Log( "QueryHelper", "GetDataAdapter",
								"Unknown connection type: " + connectionType );
							break;
					}
				}
				else
				{
					Logs.Dbg.Log( "QueryHelper", "GetDataAdapter",
						"No SQL query text provided" );
				}
			}
			else
			{
				Logs.Dbg.Log( "QueryHelper", "GetDataAdapter",
					"No connection string provided" );
			}

			return adapter;
		}
	}
}
