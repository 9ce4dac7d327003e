/*
 * Builds C# methods that override a data adapter's insert, delete and update commands, using SQL
 * that a provider command builder generates for a live table. CreateMethodsFrom connects through
 * ODBC, OLE DB, Oracle or SQL Server, derives the three commands from a one-row SELECT, and adds
 * one child section per command. For that child, each command's parameters are flattened into a
 * text form: comma-separated fields per parameter, with parameters joined by "|". GetBody then
 * concatenates the code of those children.
 */
using System;
using System.Data;
using Common.CodeWriters;
using Common.CodeWriters.CodeWriterSections;
using Common.CodeWriters.CodeWriterSections.CSharp;
using Common.Logging;
using Common.Util;
using CommonData.Util;


namespace CommonData.CodeWriters.CodeWriterSections.CSharp
{

	/// <summary>
	/// This section allows the user to specify code which will allow the user to override data adapter methods
	/// </summary>
	public class CSharpCodeWriterDataAdapterCommandOverrideMethodsSection: CSharpCodeWriterSectionCollectionSection
	{


		public const string NAME							= "Code Writer Data Adapter Command Override Methods";


		public CSharpCodeWriterDataAdapterCommandOverrideMethodsSection():
			base(CSharpCodeWriterDataAdapterCommandOverrideMethodsSection.NAME)
		{
		}


		/// <summary>
		/// Each child's code is preceded by a newline. Starting from null works because C# string
		/// concatenation treats null as empty, so an empty collection yields a single newline.
		/// </summary>
		public override string GetBody()
		{
			string code										= null;

			for(int i = 0; i < this.Count; i++)
			{
				ICodeWriterSection section					= (ICodeWriterSection)this[i];
				Logs.Dbg.Log(section, this, "GetBody", "No section at " + i);

				if(section != null)
				{
					code										=
						code + Environment.NewLine +
						section.GetCode();
				}
			}

			code											+= Environment.NewLine;

			return code;
		}

		/// <summary>
		/// Clear runs first, so each call replaces the previous methods. With a null connection
		/// string or table name, or an unsupported connection type, the section is left empty.
		/// </summary>
		public void CreateMethodsFrom(ConnectionType connectionType, string connectionString, string tableName)
		{
			Clear();

			Logs.Dbg.Log(connectionString, this, "CreateMethodsFrom", "No connection string provided");
			if(connectionString != null)
			{
				Logs.Dbg.Log(tableName, this, "CreateMethodsFrom", "No table name provided");
				if(tableName != null)
				{
					IDbCommand insertCommand						= null;
					IDbCommand deleteCommand						= null;
					IDbCommand updateCommand						= null;
					string parameterTypeName						= null;
					string commandTypeName							= null;

					switch(connectionType)
					{
					case ConnectionType.Odbc:
						System.Data.Odbc.OdbcConnection odbcConnection	=
							new System.Data.Odbc.OdbcConnection(connectionString);
						// A SELECT for one row from the table gives the adapter a query from which
						// the command builder derives the INSERT, DELETE and UPDATE statements. A
						// null query skips the provider steps, leaving every command null and
						// adding nothing.
						string odbcQueryString							=
							QueryHelper.GetSelectFirstNString(odbcConnection, tableName, 1);

						Logs.Dbg.Log(odbcQueryString, this, "CreateMethodsFrom", "No SELECT text found");
						if(odbcQueryString != null)
						{
							System.Data.Odbc.OdbcDataAdapter odbcDataAdapter	=
								new System.Data.Odbc.OdbcDataAdapter(odbcQueryString, odbcConnection);
							System.Data.Odbc.OdbcCommandBuilder builder			=
								new System.Data.Odbc.OdbcCommandBuilder(odbcDataAdapter);
							// The ODBC commands are cloned, so the kept commands are separate
							// objects from the ones the builder returned.
							insertCommand										= (IDbCommand)((ICloneable)builder.GetInsertCommand()).Clone();
							deleteCommand										= (IDbCommand)((ICloneable)builder.GetDeleteCommand()).Clone();
							updateCommand										= (IDbCommand)((ICloneable)builder.GetUpdateCommand()).Clone();

							builder.Dispose();

							odbcDataAdapter.Dispose();

							parameterTypeName								= "OdbcParameter";
							commandTypeName									= "OdbcCommand";
						}
						break;

					case ConnectionType.OleDb:
						System.Data.OleDb.OleDbConnection oleDbConnection	=
							new System.Data.OleDb.OleDbConnection(connectionString);
						string oleDbQueryString								=
							QueryHelper.GetSelectFirstNString(oleDbConnection, tableName, 1);

						Logs.Dbg.Log(oleDbQueryString, this, "CreateMethodsFrom", "No SELECT text found");
						if(oleDbQueryString != null)
						{
							System.Data.OleDb.OleDbDataAdapter oleDbDataAdapter		=
								new System.Data.OleDb.OleDbDataAdapter(oleDbQueryString, oleDbConnection);
							System.Data.OleDb.OleDbCommandBuilder builder			=
								new System.Data.OleDb.OleDbCommandBuilder(oleDbDataAdapter);
							insertCommand											= builder.GetInsertCommand();
							deleteCommand											= builder.GetDeleteCommand();
							updateCommand											= builder.GetUpdateCommand();

							builder.Dispose();

							oleDbDataAdapter.Dispose();

							parameterTypeName								= "OleDbParameter";
							commandTypeName									= "OleDbCommand";
						}
						break;

					case ConnectionType.Oracle:
						System.Data.OracleClient.OracleConnection oracleConnection	=
							new System.Data.OracleClient.OracleConnection(connectionString);
						string oracleQueryString								=
							QueryHelper.GetSelectFirstNString(oracleConnection, tableName, 1);

						Logs.Dbg.Log(oracleQueryString, this, "CreateMethodsFrom", "No SELECT text found");
						if(oracleQueryString != null)
						{
							System.Data.OracleClient.OracleDataAdapter oracleDataAdapter	=
								new System.Data.OracleClient.OracleDataAdapter(oracleQueryString, oracleConnection);
							System.Data.OracleClient.OracleCommandBuilder builder			=
								new System.Data.OracleClient.OracleCommandBuilder(oracleDataAdapter);

							// Only in the Oracle case is each builder call guarded separately, so
							// a failure leaves just that command null and the others are still
							// built. In the other cases an exception leaves CreateMethodsFrom
							// before any child is added, and the collection stays empty after the
							// earlier Clear.
							try
							{
								insertCommand											= builder.GetInsertCommand();
							}
							catch(Exception ex)
							{
								LogBuilderFailedToBuildCommand("InsertCommand", ex);
							}

							try
							{
								deleteCommand											= builder.GetDeleteCommand();
							}
							catch(Exception ex)
							{
								LogBuilderFailedToBuildCommand("DeleteCommand", ex);
							}

							try
							{
								updateCommand											= builder.GetUpdateCommand();
							}
							catch(Exception ex)
							{
								LogBuilderFailedToBuildCommand("UpdateCommand", ex);
							}

							builder.Dispose();

							oracleDataAdapter.Dispose();

							// These type names are handed to each child section together with the
							// command text, so they must match the provider chosen in this case.
							parameterTypeName								= "OracleParameter";
							commandTypeName									= "OracleCommand";
						}
						break;

					case ConnectionType.SqlServer:
						System.Data.SqlClient.SqlConnection sqlConnection	=
							new System.Data.SqlClient.SqlConnection(connectionString);
						string sqlQueryString								=
							QueryHelper.GetSelectFirstNString(sqlConnection, tableName, 1);

						Logs.Dbg.Log(sqlQueryString, this, "CreateMethodsFrom", "No SELECT text found");
						if(sqlQueryString != null)
						{
							System.Data.SqlClient.SqlDataAdapter sqlDataAdapter		=
								new System.Data.SqlClient.SqlDataAdapter(sqlQueryString, sqlConnection);
							System.Data.SqlClient.SqlCommandBuilder builder			=
								new System.Data.SqlClient.SqlCommandBuilder(sqlDataAdapter);
							insertCommand											= builder.GetInsertCommand();
							deleteCommand											= builder.GetDeleteCommand();
							updateCommand											= builder.GetUpdateCommand();

							builder.Dispose();

							sqlDataAdapter.Dispose();

							parameterTypeName								= "SqlParameter";
							commandTypeName									= "SqlCommand";
						}
						break;

					// An unknown type leaves all three commands null, so none of the blocks below
					// adds a section.
					default:
						Logs.Dbg.Log(this, "CreateMethodsFrom", "Unknown connection type: " + connectionType.ToString());
						break;
					}

					Logs.Dbg.Log(insertCommand, this, "CreateMethodsFrom", "No INSERT command generated");
					// Each non-null command becomes one child section, named by the adapter
					// property it overrides ("InsertCommand", "DeleteCommand" or "UpdateCommand").
					if(insertCommand != null)
					{
						CSharpCodeWriterDataAdapterCommandOverrideMethodSection insert	=
							new CSharpCodeWriterDataAdapterCommandOverrideMethodSection(connectionType,
								commandTypeName, "InsertCommand",	insertCommand.CommandText,
								parameterTypeName, GetParametersNamedValueString(insertCommand.Parameters));

						Add(insert);
					}

					Logs.Dbg.Log(deleteCommand, this, "CreateMethodsFrom", "No DELETE command generated");
					if(deleteCommand != null)
					{
						CSharpCodeWriterDataAdapterCommandOverrideMethodSection delete	=
							new CSharpCodeWriterDataAdapterCommandOverrideMethodSection(connectionType,
								commandTypeName, "DeleteCommand",	deleteCommand.CommandText,
								parameterTypeName, GetParametersNamedValueString(deleteCommand.Parameters));
						Add(delete);
					}

					Logs.Dbg.Log(updateCommand, this, "CreateMethodsFrom", "No UPDATE command generated");
					if(updateCommand != null)
					{
						CSharpCodeWriterDataAdapterCommandOverrideMethodSection update	=
							new CSharpCodeWriterDataAdapterCommandOverrideMethodSection(connectionType,
								commandTypeName, "UpdateCommand", updateCommand.CommandText,
								parameterTypeName, GetParametersNamedValueString(updateCommand.Parameters));
						Add(update);
					}
				}
			}
		}

		/// <summary>
		/// Chooses the typed overload by the collection's runtime type; any other collection type
		/// is logged and yields null.
		/// </summary>
		protected string GetParametersNamedValueString(IDataParameterCollection parameters)
		{
			string parametersString							= null;

			if(parameters is System.Data.OracleClient.OracleParameterCollection)
			{
				parametersString							=
					GetParametersNamedValueString((System.Data.OracleClient.OracleParameterCollection)parameters);
			}
			else if(parameters is System.Data.SqlClient.SqlParameterCollection)
			{
				parametersString							=
					GetParametersNamedValueString((System.Data.SqlClient.SqlParameterCollection)parameters);
			}
			else if(parameters is System.Data.Odbc.OdbcParameterCollection)
			{
				parametersString							=
					GetParametersNamedValueString((System.Data.Odbc.OdbcParameterCollection)parameters);
			}
			else if(parameters is System.Data.OleDb.OleDbParameterCollection)
			{
				parametersString							=
					GetParametersNamedValueString((System.Data.OleDb.OleDbParameterCollection)parameters);
			}
			else
			{
				Logs.Dbg.Log(this, "GetParametersNamedValueString", "No support currently exists for this type [" +
					Common.Util.HelperClassBase.ShortClassName(parameters) + "] of parameter collection");
			}

			return parametersString;
		}

		/// <summary>
		/// Joins the encoded parameters with "|". Null entries are skipped without adding a
		/// separator, because firstOne only clears once something is appended, and an empty
		/// collection returns null rather than an empty string.
		/// </summary>
		protected string GetParametersNamedValueString(System.Data.OracleClient.OracleParameterCollection parameters)
		{
			string parametersString							= null;

			Logs.Dbg.Log(parameters, this, "GetParametersNamedValueString", "No parameters provided");
			if(parameters != null)
			{
				int count									= parameters.Count;
				bool firstOne								= true;

				for(int i = 0; i < count; i++)
				{
					System.Data.OracleClient.OracleParameter parameter	= parameters[i];

					Logs.Dbg.Log(parameter, this, "GetParametersNamedValueString", "No parameter at " + i);
					if(parameter != null)
					{
						if(!firstOne)
						{
							parametersString						+= "|";
						}
						else
						{
							firstOne							= false;
						}

						parametersString						+= 
							GetParameterNamedValueString(parameter);
					}
				}
			}

			return parametersString;
		}

		protected string GetParametersNamedValueString(System.Data.SqlClient.SqlParameterCollection parameters)
		{
			string parametersString							= null;

			Logs.Dbg.Log(parameters, this, "GetParametersNamedValueString", "No parameters provided");
			if(parameters != null)
			{
				int count									= parameters.Count;
				bool firstOne								= true;

				for(int i = 0; i < count; i++)
				{
					System.Data.SqlClient.SqlParameter parameter	= parameters[i];

					Logs.Dbg.Log(parameter, this, "GetParametersNamedValueString", "No parameter at " + i);
					if(parameter != null)
					{
						if(!firstOne)
						{
							parametersString						+= "|";
						}
						else
						{
							firstOne							= false;
						}

						parametersString						+= 
							GetParameterNamedValueString(parameter);
					}
				}
			}

			return parametersString;
		}

		protected string GetParametersNamedValueString(System.Data.Odbc.OdbcParameterCollection parameters)
		{
			string parametersString							= null;

			Logs.Dbg.Log(parameters, this, "GetParametersNamedValueString", "No parameters provided");
			if(parameters != null)
			{
				int count									= parameters.Count;
				bool firstOne								= true;

				for(int i = 0; i < count; i++)
				{
					System.Data.Odbc.OdbcParameter parameter	= parameters[i];

					Logs.Dbg.Log(parameter, this, "GetParametersNamedValueString", "No parameter at " + i);
					if(parameter != null)
					{
						if(!firstOne)
						{
							parametersString						+= "|";
						}
						else
						{
							firstOne							= false;
						}

						parametersString						+= 
							GetParameterNamedValueString(parameter);
					}
				}
			}

			return parametersString;
		}

		protected string GetParametersNamedValueString(System.Data.OleDb.OleDbParameterCollection parameters)
		{
			string parametersString							= null;

			Logs.Dbg.Log(parameters, this, "GetParametersNamedValueString", "No parameters provided");
			if(parameters != null)
			{
				int count									= parameters.Count;
				bool firstOne								= true;

				for(int i = 0; i < count; i++)
				{
					System.Data.OleDb.OleDbParameter parameter	= parameters[i];

					Logs.Dbg.Log(parameter, this, "GetParametersNamedValueString", "No parameter at " + i);
					if(parameter != null)
					{
						if(!firstOne)
						{
							parametersString						+= "|";
						}
						else
						{
							firstOne							= false;
						}

						parametersString						+= 
							GetParameterNamedValueString(parameter);
					}
				}
			}

			return parametersString;
		}

		/// <summary>
		/// Encodes one Oracle parameter as eight comma-separated fields with no precision or scale,
		/// for example "p1,Number,0,Input,false,ID,Current,null".
		/// </summary>
		protected string GetParameterNamedValueString(System.Data.OracleClient.OracleParameter parameter)
		{
			string parameterString							= null;

			Logs.Dbg.Log(parameter, this, "GetParameterNamedValueString", "No parameter provided");
			if(parameter != null)
			{
				// ParameterName,OracleType,Size,Direction,IsNullable,SourceColumn,SourceVersion,Value
				parameterString								+= parameter.ParameterName + ",";
				parameterString								+= parameter.OracleType.ToString() + ",";
				parameterString								+= parameter.Size.ToString() + ",";
				parameterString								+= parameter.Direction.ToString() + ",";
				parameterString								+= parameter.IsNullable.ToString().ToLower() + ",";

				// A null or empty source column both write an empty field, which keeps later
				// fields at fixed positions.
				if(parameter.SourceColumn != null)
				{
					if(parameter.SourceColumn.Length > 0)
					{
						parameterString							+= parameter.SourceColumn + ",";
					}
					else
					{
						parameterString							+= ",";
					}
				}
				else
				{
					parameterString								+= ",";
				}

				parameterString								+= parameter.SourceVersion.ToString() + ",";
				// The value field is always the literal text null; the parameter's current value
				// is never encoded.
				parameterString								+= "null";
			}

			return parameterString;
		}

		protected string GetParameterNamedValueString(System.Data.SqlClient.SqlParameter parameter)
		{
			string parameterString							= null;

			Logs.Dbg.Log(parameter, this, "GetParameterNamedValueString", "No parameter provided");
			if(parameter != null)
			{
				// ParameterName,SqlDbType,Size,Direction,IsNullable,Precision,Scale,SourceColumn,SourceVersion,Value
				parameterString								+= parameter.ParameterName + ",";
				parameterString								+= parameter.SqlDbType.ToString() + ",";
				parameterString								+= parameter.Size.ToString() + ",";
				parameterString								+= parameter.Direction.ToString() + ",";
				parameterString								+= parameter.IsNullable.ToString().ToLower() + ",";
				parameterString								+= parameter.Precision.ToString() + ",";
				parameterString								+= parameter.Scale.ToString() + ",";

				if(parameter.SourceColumn != null)
				{
					if(parameter.SourceColumn.Length > 0)
					{
						parameterString							+= parameter.SourceColumn + ",";
					}
					else
					{
						parameterString							+= ",";
					}
				}
				else
				{
					parameterString								+= ",";
				}

				parameterString								+= parameter.SourceVersion.ToString() + ",";
				parameterString								+= "null";
			}

			return parameterString;
		}

		/// <summary>
		/// Uses the same ten-field layout as the SQL Server overload, with OdbcType in the second
		/// position.
		/// </summary>
		protected string GetParameterNamedValueString(System.Data.Odbc.OdbcParameter parameter)
		{
			string parameterString							= null;

			Logs.Dbg.Log(parameter, this, "GetParameterNamedValueString", "No parameter provided");
			if(parameter != null)
			{
				// ParameterName,OdbcType,Size,Direction,IsNullable,Precision,Scale,SourceColumn,SourceVersion,Value
				parameterString								+= parameter.ParameterName + ",";
				parameterString								+= parameter.OdbcType.ToString() + ",";
				parameterString								+= parameter.Size.ToString() + ",";
				parameterString								+= parameter.Direction.ToString() + ",";
				parameterString								+= parameter.IsNullable.ToString().ToLower() + ",";
				parameterString								+= parameter.Precision.ToString() + ",";
				parameterString								+= parameter.Scale.ToString() + ",";

				if(parameter.SourceColumn != null)
				{
					if(parameter.SourceColumn.Length > 0)
					{
						parameterString							+= parameter.SourceColumn + ",";
					}
					else
					{
						parameterString							+= ",";
					}
				}
				else
				{
					parameterString								+= ",";
				}

				parameterString								+= parameter.SourceVersion.ToString() + ",";
				// When SourceColumnNullMapping is set, ",true" is appended after the value, so an
				// ODBC entry can have eleven fields instead of ten.
				parameterString								+= parameter.SourceColumnNullMapping ? "null,true" : "null";
			}

			return parameterString;
		}

		/// <summary>
		/// Uses the same ten-field layout as the SQL Server overload, with OleDbType in the second
		/// position.
		/// </summary>
		protected string GetParameterNamedValueString(System.Data.OleDb.OleDbParameter parameter)
		{
			string parameterString							= null;

			Logs.Dbg.Log(parameter, this, "GetParameterNamedValueString", "No parameter provided");
			if(parameter != null)
			{
				// ParameterName,OleDbType,Size,Direction,IsNullable,Precision,Scale,SourceColumn,SourceVersion,Value
				parameterString								+= parameter.ParameterName + ",";
				parameterString								+= parameter.OleDbType.ToString() + ",";
				parameterString								+= parameter.Size.ToString() + ",";
				parameterString								+= parameter.Direction.ToString() + ",";
				parameterString								+= parameter.IsNullable.ToString().ToLower() + ",";
				parameterString								+= parameter.Precision.ToString() + ",";
				parameterString								+= parameter.Scale.ToString() + ",";

				if(parameter.SourceColumn != null)
				{
					if(parameter.SourceColumn.Length > 0)
					{
						parameterString							+= parameter.SourceColumn + ",";
					}
					else
					{
						parameterString							+= ",";
					}
				}
				else
				{
					parameterString								+= ",";
				}

				parameterString								+= parameter.SourceVersion.ToString() + ",";
				parameterString								+= "null";
			}

			return parameterString;
		}

		/// <summary>
		/// Writes the failure and the indented exception. Indent and UnIndent are paired so later
		/// log lines keep their level, and the caller then goes on with the remaining commands.
		/// </summary>
		protected void LogBuilderFailedToBuildCommand(string commandName, Exception ex)
		{
			LoggingHelper.DoublyLogError(this, "LogBuilderFailedToBuildCommand",
				"The builder failed to construct the " + commandName + " command");
			LoggingHelper.DoublyLogError(this, "LogBuilderFailedToBuildCommand",
				"...due to the following exception error:");
			LoggingHelper.DoublyIndent();
			LoggingHelper.DoublyLogExceptionError(this, "LogBuilderFailedToBuildCommand", ex);
			LoggingHelper.DoublyUnIndent();
			LoggingHelper.DoublyLogError(this, "LogBuilderFailedToBuildCommand",
				"...will continue to build the remaining commands, if possible");
		}

	}

}
