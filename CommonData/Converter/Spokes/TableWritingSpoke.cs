/*
 * Writes converter ValueLines into a database table, leaving the SQL, connection and transaction
 * work to subclasses through the abstract members. OpenOutput must come first: it obtains the
 * transaction that every insert, update and column lookup runs in. CloseOutput later commits or
 * rolls that transaction back and closes the connection. Write turns each line into named
 * parameters by position against the field list, dropping nulls or empty strings if configured. It
 * then inserts, updates, or tries an update before falling back to an insert, depending on the
 * update type, and table column metadata fetched on the first parameter build is reused for all
 * later lines.
 */
using System;
using System.Data;


using ValueLine = Common.Converter.ValueLines.ValueLine;
using WritingSpoke = Common.Converter.Spokes.WritingSpoke;

using ArrayHelper = Common.Util.ArrayHelper;
using HelperClassBase = Common.Util.HelperClassBase;
using UpdateFailedException = CommonData.Exceptions.UpdateFailedException;
using ParameterSet = CommonData.BaseClasses.ParameterSet;
using QueryHelper = CommonData.Util.QueryHelper;
using LoggingHelper = Common.Util.LoggingHelper;

namespace CommonData.Converter.Spokes
{
	public abstract class TableWritingSpoke : WritingSpoke
	{
		/// <summary>
		/// The connection is always opened during OpenOutput  and closed during CloseOutput,
		/// although you should define the ValueLine table and ordinal id fields within your
		/// constructor.  You can change the WritingSpoke's UpdateType on the fly.
		/// </summary>
		/// <param name="tableName">The table to write to.</param>
		/// <param name="updateType">How records are written to the table.</param>
		/// <param name="uniqueKeyFieldName">The field used to find records to update.</param>
		/// <param name="fieldList">The fields, in the order of the ValueLine values.</param>
		/// <param name="ignoreNullInsertions">True if null values are left out.</param>
		/// <param name="ignoreEmptyStrings">True if null values and empty strings are left out.</param>

		public TableWritingSpoke(string tableName, UpdateType updateType, string uniqueKeyFieldName, string [] fieldList, bool ignoreNullInsertions, bool ignoreEmptyStrings)
		{
			SetTableName(tableName);
			SetUpdateType(updateType);
			SetUniqueKeyFieldName(uniqueKeyFieldName);
			SetFieldList(fieldList);
			m_ignoreNulls = ignoreNullInsertions;
			m_ignoreEmptyStrings = ignoreEmptyStrings;
		}


		/// <summary>
		/// Leaves every setting unset for subclasses that call the setters themselves; until
		/// SetUniqueKeyFieldName runs, the WHERE clause is null and both update modes write
		/// nothing.
		/// </summary>
		protected TableWritingSpoke()
		{
		}


		protected void SetTableName(string tableName)
		{
			Logs.Dbg.Log(tableName, this, "Constructor", "No table name provided");

			m_tableName			= NewString(tableName);
		}


		protected string GetTableName()
		{
			return m_tableName;
		}


		protected void SetUpdateType(UpdateType updateType)
		{
			m_updateType		= updateType;
		}


		protected UpdateType GetUpdateType()
		{
			return m_updateType;
		}


		protected void SetUniqueKeyFieldName(string uniqueKeyFieldName)
		{
			Logs.Dbg.Log(uniqueKeyFieldName, this, "Constructor", "No field list provided");

			m_uniqueKeyFieldName	= NewString(uniqueKeyFieldName);
			// The clause compares the key column with a parameter of the same name, for example
			// CustId=@CustId.
			m_whereClause			= uniqueKeyFieldName + "=@" + uniqueKeyFieldName;
		}


		protected string GetUniqueFieldName()
		{
			return m_uniqueKeyFieldName;
		}


		protected string GetWhereClause()
		{
			return m_whereClause;
		}


		protected void SetFieldList(string[] fieldList)
		{
			Logs.Dbg.Log(fieldList, this, "Constructor", "No field list provided");

			m_fieldList			= fieldList;
		}


		protected string [] GetFieldList()
		{
			return m_fieldList;
		}


		#region WritingSpoke Members

		public override bool OpenOutput()
		{
			bool success	= false;

			try
			{
				// The returned transaction, which may be null, is kept for Write and CloseOutput;
				// an exception here leaves the spoke marked closed and returns false.
				m_transaction		= OpenConnection();
				SetOpened(true);
				success				= true;
			}
			catch (Exception exception)
			{
				Logs.Err.Log("Failed to open output");
				LoggingHelper.DoublyLogExceptionError(this, "OpenOutput", exception);
			}

			return success;
		}


		public override bool CloseOutput(bool conversionSuccessful)
		{
			// Always reports true; with no transaction, the commit or rollback step is skipped and
			// the connection is still closed.
			bool success		= true;

			//********************************************************************
			// Either rollback or commit the transaction - then zero it out
			//********************************************************************
			if (m_transaction != null)
			{
				if (conversionSuccessful)
				{
					m_transaction.Commit();
				}
				else
				{
					m_transaction.Rollback();
				}

				m_transaction		= null;
			}

			CloseConnection();

			SetOpened(false);

			return success;
		}


		public override bool OpenedOutput()
		{
			return m_open;
		}


		protected void SetOpened(bool opened)
		{
			m_open = opened;
		}


		public override void AbortOutput()
		{
			// Abort and reset both discard uncommitted writes by rolling back through CloseOutput.
			CloseOutput(false);
		}



		/// <summary>
		/// Nothing is buffered here; writes go to the connection and are only committed in
		/// CloseOutput.
		/// </summary>
		public override void FlushOutput()
		{
		}

		public override void ResetOutput()
		{
			CloseOutput(false);
		}

		/// <summary>
		/// Maps field i of the list to value i of the line. For fields Id, Name, Note and a line of
		/// 7, Bob, null with nulls ignored, the result holds Id=7 and Name=Bob. Returns null when
		/// the line or field list is missing, when any field name is null, or when every value was
		/// left out.
		/// </summary>
		protected ParameterSet[] GetParameters(ValueLine line)
		{
			ParameterSet [] parameters			= null;

			Logs.Dbg.Log(line, this, "GetParameters", "No ValueLine provided");

			if (line != null)
			{
				Logs.Dbg.Log(m_fieldList, this, "GetParameters", "No field list available");

				if (m_fieldList != null)
				{
					//******************************
					// Go through each column...
					//******************************
					for (int i = 0, n = m_fieldList.Length; i < n; i++)
					{
						string			columnName	= m_fieldList[i];

						Logs.Dbg.Log(columnName, this, "GetParameters", "No field at " + i);

						if (columnName != null)
						{
							Object			value		= line.GetStringAt(i);
							bool			include		= true;

							//********************
							// Check for nulls
							//********************
							if (value == null)
							{
								// Ignoring empty strings also ignores nulls, even when
								// m_ignoreNulls is false.
								if (m_ignoreNulls || m_ignoreEmptyStrings)
								{
									include					= false;
								}
							}
							else if (m_ignoreEmptyStrings)
							{
								Type		valueType		= value.GetType();

								if (valueType.Equals(typeof(String)))
								{
									if (HelperClassBase.EmptyString((String)value))
									{
										include				= false;
									}
								}
							}

							//*****************************************
							// ...include it if it passes our tests...
							//*****************************************
							if (include)
							{
								ParameterSet	parameter			= new ParameterSet(columnName, value);

								parameters						= (ParameterSet []) ArrayHelper.Append(parameters, parameter, typeof(ParameterSet));
							}
						}
						else
						{
							// A null field name voids the whole set, so Write writes nothing for
							// this line.
							parameters							= null;
							break;
						}
					}
				}
			}

			if (parameters != null)
			{
				if (m_firstParametersCheck)
				{
					//**************************************************
					// Run this only once for speed during writes
					//**************************************************
					IDbConnection		connection				= GetConnection();

					Logs.Dbg.Log(connection, this, "GetParameters", "No connection found");

					if (connection != null)
					{
						// Read within the current transaction; if the connection is missing, the
						// flag below is still cleared, so no conversion is ever applied
						// afterwards.
						m_dataColumns						= QueryHelper.GetDataColumns(connection, m_tableName, m_transaction);

						Logs.Dbg.Log(m_dataColumns, this, "GetParameters", "No data columns found for '" + m_tableName + "'");

						if (m_dataColumns != null)
						{
							// The decision comes from the first line's parameters and is applied
							// to every later line, even lines with a different set of included
							// fields.
							m_mustConvertParameters			= QueryHelper.ParameterSetValuesRequireConversion(m_dataColumns, parameters);
						}
					}

					m_firstParametersCheck				= false;
				}

				if (m_mustConvertParameters)
				{
					//**********************************************************
					// Use the results of the check we did performed earlier
					//**********************************************************
					parameters			= QueryHelper.GetRepairedParameterSetValueTypes(m_dataColumns, parameters);
				}
			}

			return parameters;
		}

		public override bool Write(ValueLine line)
		{
			bool			writeSucceeded		= false;

			Logs.Dbg.Log(line, this, "Write", "No line to write provided");

			if (line != null)
			{
				switch (GetUpdateType())
				{
					case UpdateType.UPDATE_INSERT:
					{
						ParameterSet [] parameters = GetParameters(line);

						Logs.Dbg.Log(parameters, this, "Write", "No parameters generated");

						if (parameters != null)
						{
							//*****************************
							// Update and insert...
							//*****************************
							Logs.Dbg.Log(GetWhereClause(), this, "Write", "No WHERE clause provided");

							if (GetWhereClause() != null)
							{
								//*********************************
								// Try to update by unique field
								// first
								//*********************************
								try
								{
									// The true argument is the dontLogExceptions flag; any
									// exception from the update, or fewer than one updated row,
									// sends control to the insert below.
									int rowsUpdated			= UpdateRecord(GetTableName(), parameters, GetWhereClause(), true, m_transaction);

									// Zero matched rows is turned into an exception, so the same
									// catch path handles it as a failed update.
									if (rowsUpdated < 1)
									{
										//*********************************
										// ...and if that doesn't work,
										// try to insert
										//*********************************
										throw new UpdateFailedException(rowsUpdated);
									}

									writeSucceeded	= true;
								}
								catch
								{
									// Only a failing insert is logged; the preceding update
									// failure is not.
									try
									{
										InsertRecord(GetTableName(), parameters, m_transaction);
										writeSucceeded	= true;
									}
									catch (Exception insException)
									{
										Logs.Err.Log("Failed to either update or insert output record:");
										LoggingHelper.DoublyLogExceptionError(this, "Write", insException);
									}
								}
							}
						}

						break;
					}

					case UpdateType.UPDATE_ONLY:
					{
						ParameterSet [] parameters = GetParameters(line);

						Logs.Dbg.Log(parameters, this, "Write", "No parameters generated");

						if (parameters != null)
						{
							//*****************************
							// Update only...
							//*****************************
							Logs.Dbg.Log(GetWhereClause(), this, "Write", "No WHERE clause provided");

							if (GetWhereClause() != null)
							{
								//*********************************
								// Try to update by unique field
								//*********************************
								try
								{
									// The returned row count is not checked here, so an update
									// matching no rows still counts as written.
									UpdateRecord(GetTableName(), parameters, GetWhereClause(), false, m_transaction);

									writeSucceeded	= true;
								}
								catch (Exception exception)
								{
									Logs.Err.Log("Failed to update output record:");
									LoggingHelper.DoublyLogExceptionError(this, "Write", exception);
								}
							}
						}

						break;
					}

					case UpdateType.ALWAYS_INSERT:
					{
						ParameterSet [] parameters = GetParameters(line);

						Logs.Dbg.Log(parameters, this, "Write", "No parameters generated");

						if (parameters != null)
						{
							//*************************
							// Insert only...
							//*************************
								try
								{
									// Insert mode needs no WHERE clause, so it works without a
									// unique key field.
									InsertRecord(GetTableName(), parameters, m_transaction);
									writeSucceeded	= true;
								}
								catch (Exception insException)
								{
									Logs.Err.Log("Failed to insert output record:");
									LoggingHelper.DoublyLogExceptionError(this, "Write", insException);
								}
						}

						break;
					}

					default:
					{
						// An unrecognized update type leaves the line unwritten, and Write returns
						// false.
						Logs.Dbg.Log(this, "Write", "Unknown UpdateType: " + GetUpdateType().ToString());
						break;
					}
				}
			}

			return writeSucceeded;
		}

		#endregion


		/// <summary>
		/// Must open the connection and return the transaction used by later inserts, updates,
		/// column lookups and CloseOutput; a null return skips commit and rollback.
		/// </summary>
		protected abstract IDbTransaction OpenConnection();

		protected abstract void InsertRecord(string tableName, ParameterSet [] parameters, IDbTransaction transaction);

		/// <summary>
		/// Returns the number of rows updated; UPDATE_INSERT treats a value below 1 as a miss and
		/// inserts instead.
		/// </summary>
		protected abstract int UpdateRecord(string tableName, ParameterSet [] parameters, string whereClause, bool dontLogExceptions, IDbTransaction transaction);

		protected abstract void CloseConnection();

		/// <summary>
		/// Used only for the one-time column metadata lookup in GetParameters.
		/// </summary>
		protected abstract IDbConnection GetConnection();

		
		/// <summary>
		/// Selects the branch Write takes: update then insert, update only, or insert only.
		/// </summary>
		public enum UpdateType
		{
			UPDATE_INSERT,
			UPDATE_ONLY,
			ALWAYS_INSERT
		}

		private string				m_tableName;

		private string				m_uniqueKeyFieldName;
		private string []			m_fieldList;
		private string				m_whereClause;

		/// <summary>
		/// Reported by OpenedOutput; true between a successful OpenOutput and the next CloseOutput.
		/// </summary>
		private bool				m_open				= false;
		private UpdateType			m_updateType;

		/// <summary>
		/// Set by OpenOutput and cleared by CloseOutput after the commit or rollback.
		/// </summary>
		private IDbTransaction		m_transaction;

		private bool				m_ignoreNulls;
		private bool				m_ignoreEmptyStrings;

		private DataColumnCollection			m_dataColumns;
		/// <summary>
		/// Starts true so that the first non-null parameter set triggers the column lookup; nothing
		/// sets it back to true, even after reopening.
		/// </summary>
		private bool							m_firstParametersCheck			= true;
		private bool							m_mustConvertParameters;
	}
}
