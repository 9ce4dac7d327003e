using System;
using System.Data;
using Common.Util;
using Common.CodeWriters;
using Common.CodeWriters.CodeWriterSections;
using Common.CodeWriters.CodeWriterSections.CSharp;
using Common.Logging.Logs;
using CommonData.BaseClasses;
using CommonData.Converter.Spokes;
using CommonData.Util;

namespace CommonData.CodeWriters.CodeWriterSections.CSharp
{
	/// <summary>
	/// A C# implementation of a data adapter command overrides collection code writer section.
	/// </summary>
	public class CSharpCodeWriterDataAdapterCommandOverridesSection : CodeWriterSectionCollection
	{
		public const string NAME = "Code Writer Data Adapter Command Override Methods";

		private static string HEADING = "\t\t#region Code Writer Data Adapter Command Override Methods" + Environment.NewLine
			+ "\t\t// [Code Writer Data Adapter Command Override Methods]" + Environment.NewLine;

		private static string FOOTING = "\t\t// [/Code Writer Data Adapter Command Override Methods]" + Environment.NewLine
			+ "\t\t#endregion" + Environment.NewLine;

		/// <summary>
		/// Initializes a new instance of the <see cref="CSharpCodeWriterDataAdapterCommandOverridesSection"/>
		/// class.
		/// </summary>
		public CSharpCodeWriterDataAdapterCommandOverridesSection() : base()
		{}

		/// <summary>
		/// Gets the body of the Code Writer Section.
		/// </summary>
		/// <returns>A string containing the body of the Code Writer Section's code.</returns>
		public override string GetBody()
		{
			// result starts as null and relies on C# treating null as empty in concatenation. Two
			// children A and B give "\nA\nB\n". Zero children give a lone newline.
			string result = null;

			for (int i = this.Count, j = 0; j < i; j++)
			{
				ICodeWriterSection section = (ICodeWriterSection)this[j];
				Dbg.Log(section, this, "GetBody", "No section at " + j);
				if (section != null)
				{
					result += Environment.NewLine + section.GetCode();
				}
			}

			result += Environment.NewLine;

			return result;
		}

		/// <summary>
		/// Creates the data adapter command override methods for the given table.
		/// </summary>
		/// <param name="connectionType">The type of the connection to the database.</param>
		/// <param name="connectionString">The connection string of the database.</param>
		/// <param name="tableName">The name of the table to create the command methods for.</param>
		public void CreateMethodsFrom(ConnectionType connectionType, string connectionString, string tableName)
		{
			// Clear runs first, so a null connection string, a null table name or an unknown
			// connection type leaves the collection empty.
			this.Clear();
			Dbg.Log(connectionString, this, "CreateMethodsFrom", "No connection string provided");
			if (connectionString != null)
			{
				Dbg.Log(tableName, this, "CreateMethodsFrom", "No table name provided");
				if (tableName != null)
				{
					// Get the commands for each command type
					// Insert
					IDbCommand insertCommand = null;
					// Delete
					IDbCommand deleteCommand = null;
					// Update
					IDbCommand updateCommand = null;

					// None of the builder calls in this switch are wrapped in try blocks. A
					// builder exception propagates to the caller after Clear has already run.
					switch (connectionType)
					{
						case ConnectionType.Odbc:
							System.Data.Odbc.OdbcConnection odbcConnection = new System.Data.Odbc.OdbcConnection(connectionString);
							string odbcSelectStatement = QueryHelper.GetSelectFirstNString(odbcConnection, tableName, 1);
							Dbg.Log(odbcSelectStatement, this, "CreateMethodsFrom", "No SELECT text found");
							if (odbcSelectStatement != null)
							{
								System.Data.Odbc.OdbcDataAdapter odbcDataAdapter = new System.Data.Odbc.OdbcDataAdapter(odbcSelectStatement, odbcConnection);
								System.Data.Odbc.OdbcCommandBuilder odbcCommandBuilder = new System.Data.Odbc.OdbcCommandBuilder(odbcDataAdapter);

								// Insert
								insertCommand = odbcCommandBuilder.GetInsertCommand();
								// Delete
								deleteCommand = odbcCommandBuilder.GetDeleteCommand();
								// Update
								updateCommand = odbcCommandBuilder.GetUpdateCommand();

								// The commands are fetched before the builder and the adapter are
								// disposed. The builder needs the adapter's SELECT to read the
								// table schema.
								odbcCommandBuilder.Dispose();
								odbcDataAdapter.Dispose();
							}
							break;
						case ConnectionType.OleDb:
							System.Data.OleDb.OleDbConnection oleDbConnection = new System.Data.OleDb.OleDbConnection(connectionString);
							string oleDbSelectStatement = QueryHelper.GetSelectFirstNString(oleDbConnection, tableName, 1);
							Dbg.Log(oleDbSelectStatement, this, "CreateMethodsFrom", "No SELECT text found");
							if (oleDbSelectStatement != null)
							{
								System.Data.OleDb.OleDbDataAdapter oleDbDataAdapter = new System.Data.OleDb.OleDbDataAdapter(oleDbSelectStatement, oleDbConnection);
								System.Data.OleDb.OleDbCommandBuilder oleDbCommandBuilder = new System.Data.OleDb.OleDbCommandBuilder(oleDbDataAdapter);

								// Insert
								insertCommand = oleDbCommandBuilder.GetInsertCommand();
								// Delete
								deleteCommand = oleDbCommandBuilder.GetDeleteCommand();
								// Update
								updateCommand = oleDbCommandBuilder.GetUpdateCommand();

								oleDbCommandBuilder.Dispose();
								oleDbDataAdapter.Dispose();
							}
							break;
						case ConnectionType.Oracle:
							System.Data.OracleClient.OracleConnection oracleConnection = new System.Data.OracleClient.OracleConnection(connectionString);
							string oracleSelectStatement = QueryHelper.GetSelectFirstNString(oracleConnection, tableName, 1);
							Dbg.Log(oracleSelectStatement, this, "CreateMethodsFrom", "No SELECT text found");
							if (oracleSelectStatement != null)
							{
								System.Data.OracleClient.OracleDataAdapter oracleDataAdapter = new System.Data.OracleClient.OracleDataAdapter(oracleSelectStatement, oracleConnection);
								System.Data.OracleClient.OracleCommandBuilder oracleCommandBuilder = new System.Data.OracleClient.OracleCommandBuilder(oracleDataAdapter);

								// Insert
								insertCommand = oracleCommandBuilder.GetInsertCommand();
								// Delete
								deleteCommand = oracleCommandBuilder.GetDeleteCommand();
								// Update
								updateCommand = oracleCommandBuilder.GetUpdateCommand();

								oracleCommandBuilder.Dispose();
								oracleDataAdapter.Dispose();
							}
							break;
						case ConnectionType.SqlServer:
							System.Data.SqlClient.SqlConnection sqlServerConnection = new System.Data.SqlClient.SqlConnection(connectionString);
							string sqlServerSelectStatement = QueryHelper.GetSelectFirstNString(sqlServerConnection, tableName, 1);
							Dbg.Log(sqlServerSelectStatement, this, "CreateMethodsFrom", "No SELECT text found");
							if (sqlServerSelectStatement != null)
							{
								System.Data.SqlClient.SqlDataAdapter sqlServerDataAdapter = new System.Data.SqlClient.SqlDataAdapter(sqlServerSelectStatement, sqlServerConnection);
								System.Data.SqlClient.SqlCommandBuilder sqlServerCommandBuilder = new System.Data.SqlClient.SqlCommandBuilder(sqlServerDataAdapter);

								// Insert
								insertCommand = sqlServerCommandBuilder.GetInsertCommand();
								// Delete
								deleteCommand = sqlServerCommandBuilder.GetDeleteCommand();
								// Update
								updateCommand = sqlServerCommandBuilder.GetUpdateCommand();

								sqlServerCommandBuilder.Dispose();
								sqlServerDataAdapter.Dispose();
							}
							break;
						default:
							// For an unknown type all three commands stay null, so each null check
							// below is skipped.
							Dbg.Log(this, "CreateMethodsFrom", "Unknown connection type: " + connectionType.ToString());
							break;
					}

					// Insert
					Dbg.Log(insertCommand, this, "CreateMethodsFrom", "No INSERT command generated");
					if (insertCommand != null)
					{
						// Build the Code Writer Section for this command
						string commandBody = GetCommandBodyFrom(connectionType, insertCommand);
						Dbg.Log(commandBody, this, "CreateMethodsFrom", "No INSERT body text generated");
					}

					// Delete
					Dbg.Log(deleteCommand, this, "CreateMethodsFrom", "No DELETE command generated");
					if (deleteCommand != null)
					{
						// Build the Code Writer Section for this command
						string commandBody = GetCommandBodyFrom(connectionType, deleteCommand);
						Dbg.Log(commandBody, this, "CreateMethodsFrom", "No DELETE body text generated");
					}

					// Update
					Dbg.Log(updateCommand, this, "CreateMethodsFrom", "No UPDATE command generated");
					if (updateCommand != null)
					{
						// Build the Code Writer Section for this command
						string commandBody = GetCommandBodyFrom(connectionType, updateCommand);
						Dbg.Log(commandBody, this, "CreateMethodsFrom", "No UPDATE body text generated");
					}
				}
			}
		}

		/// <summary>
		/// Gets the method body from the given parameters.
		/// </summary>
		/// <param name="connectionType">The connection type.</param>
		/// <param name="command">The command create the method body from.</param>
		/// <returns>The method body from the given parameters.</returns>
		protected string GetCommandBodyFrom(ConnectionType connectionType, IDbCommand command)
		{
			// Returns null when the command is null or when no connection type prefix is found.
			string result = null;

			Dbg.Log(command, this, "GetCommandBodyFrom", "No command provided");
			if (command != null)
			{
				// Get the connection prefix
				string connectionPrefix = ConnectionHelper.GetConnectionTypePrefix(connectionType);
				Dbg.Log(connectionPrefix, this, "GetCommandBodyFrom", "No connection type prefix found");
				if (connectionPrefix != null)
				{
					// Backslashes are escaped before quotes. If quotes were escaped first, their
					// added backslashes would be doubled again. For example, a"b\c becomes a\"b\\c
					// inside the generated string literal.
					result = "\t\t\t" + connectionPrefix + "Command result = new " + connectionPrefix + "Command(\"" + command.CommandText.Replace("\\", "\\\\").Replace("\"", "\\\"") + "\");" + Environment.NewLine;

					result += Environment.NewLine;

					// Build all of the paramters
					result += GetParametersPhraseFrom(connectionType, command.Parameters);

					result += Environment.NewLine;

					// For a prefix P, the body declares "PCommand result = new PCommand("...");",
					// then a blank line, then the parameters phrase, then a blank line, then the
					// return statement.
					result += "\t\t\treturn result;";
				}
			}

			return result;
		}

		/// <summary>
		/// Gets the parameters phrase from.
		/// </summary>
		/// <param name="connectionType">The connection type.</param>
		/// <param name="parameters">The parameters.</param>
		/// <returns>The parameters phrase, or null if none was built.</returns>
		protected string GetParametersPhraseFrom(ConnectionType connectionType, IDataParameterCollection parameters)
		{
			string result = null;

			Dbg.Log(parameters, this, "GetParametersPhraseFrom", "No parameters provided");
			if (parameters != null)
			{
				for (int i = parameters.Count, j = 0; j < i; j++)
				{
					object o = parameters[j];
					Dbg.Log(o, this, "GetParametersPhraseFrom", "No parameter at" + j);
					if (o != null)
					{
						switch (connectionType)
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
								Dbg.Log(this, "GetParametersPhraseFrom", "Unknown connection type: " + connectionType.ToString());
								break;
						}
					}
				}
			}

			return result;
		}
	}
}
