using System;
using System.Data;
using System.Data.SqlClient;
using System.Reflection;

using Common.Logging;
using Common.Util;

namespace CommonData.Util
{
	/// <summary>
	/// Provides simple operations that relate to using table adapter objects.
	/// </summary>
	public class TableAdapterHelper : HelperClassBase
	{
		#region BeginTransaction
		/// <summary>
		/// Begins a transaction under the associated table adapter provided, using the ReadUncommitted isolation level, and returns
		/// the reference to that transaction.  If any errors occur, null is returned.
		/// </summary>
		/// <param name="tableAdapter">the table adapter under which to begin transaction.</param>
		/// <returns>the associated transaction for the Table Adapter, or null if an error occurs.</returns>
		public static SqlTransaction BeginTransaction(object tableAdapter)
		{
			// ReadUncommitted is the default, so reads in this transaction can see uncommitted
			// changes made by other sessions.
			return BeginTransaction(tableAdapter, IsolationLevel.ReadUncommitted);
		}

		/// <summary>
		/// Begins a transaction under the associated table adapter provided, using the specified isolation level, and returns
		/// the reference to that transaction.  If any errors occur, null is returned.
		/// </summary>
		/// <param name="tableAdapter">the table adapter under which to begin transaction.</param>
		/// <param name="isolationLevel">the isolation level of the transaction of concern.</param>
		/// <returns>the associated transaction for the Table Adapter, or null if an error occurs.</returns>
		public static SqlTransaction BeginTransaction(object tableAdapter, IsolationLevel isolationLevel)
		{
			SqlTransaction associatedTransaction = null;

			if (tableAdapter != null)
			{
				SqlConnection connection = GetConnection(tableAdapter);

				if (connection != null)
				{
					// Only a Closed connection is opened. An already open connection is reused as
					// is, so a caller can share one connection across several adapters.
					if (connection.State == System.Data.ConnectionState.Closed)
					{
						try
						{
							// Open...
							connection.Open();
						}
						catch (Exception e)
						{
							Logs.Dbg.LogExceptionErrorAndRethrow(nameof(TableAdapterHelper), nameof(BeginTransaction), e);
						}
					}
					// This step is reached whether the connection was just opened or was already
					// open. A connection that is neither open nor closed makes BeginTransaction
					// throw.
					try
					{
						// BeginTransaction...
						associatedTransaction = connection.BeginTransaction(isolationLevel);
					}
					catch (Exception e)
					{
						Logs.Dbg.LogExceptionErrorAndRethrow(nameof(TableAdapterHelper), nameof(BeginTransaction), e);
					}

					// Associate the transaction
					AssociateTransaction(tableAdapter, associatedTransaction);
				}
				else
				{
					Logs.Dbg.Log(nameof(TableAdapterHelper), nameof(BeginTransaction), "No connection found in the " + ShortClassName(tableAdapter) + " table adapter");
				}
			}
			else
			{
				Logs.Dbg.Log(nameof(TableAdapterHelper), nameof(BeginTransaction), "No table adapter provided");
			}

			// Null is returned when no adapter or connection was found, or when no transaction
			// could be created.
			return associatedTransaction;
		}
		#endregion BeginTransaction

		#region GetConnection
		/// <summary>
		/// Returns a reference to the connection of the table adapter specified, or null if not connection is found.
		/// </summary>
		/// <param name="tableAdapter">the table adapter from which to obtain the connection.</param>
		/// <returns>the table adapter's connection, or null if not found.</returns>
		public static SqlConnection GetConnection(object tableAdapter)
		{
			SqlConnection connection = null;

			if (tableAdapter != null)
			{
				// A null property value casts to null without error. A non-null value that is not
				// a SqlConnection throws InvalidCastException here.
				connection = ((SqlConnection) GetPropertyValue(tableAdapter, "Connection"));
				if (connection == null)
				{
					Logs.Dbg.Log(nameof(TableAdapterHelper), nameof(GetConnection), "Couldn't locate the 'Connection' property in the " + ShortClassName(tableAdapter) + " object");
				}
			}
			else
			{
				Logs.Dbg.Log(nameof(TableAdapterHelper), nameof(GetConnection), "No table adapter provided");
			}

			return connection;
		}
		#endregion GetConnection

		#region GetPropertyValue
        /// <summary>
        /// Returns the value of the specified property, or null if error is encountered.
        /// </summary>
        /// <param name="tableAdapter">the table adapter whos property is to be examined.</param>
        /// <param name="propertyName">the property name whose value we wish to receive</param>
        /// <returns>the value of the specified property, or null if error is encountered.</returns>
		protected static object GetPropertyValue(object tableAdapter, string propertyName)
		{
			// NonPublic is included so that properties which are not public can still be read by
			// name.
			return GetPropertyValue(tableAdapter, propertyName, 
				/* Instance Properties That Are Either Public or NonPublic */
				BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
		}

		/// <summary>
		/// Returns the value of the specified property, or null if error is encountered.
		/// </summary>
		/// <param name="tableAdapter">the table adapter whos property is to be examined.</param>
		/// <param name="propertyName">the property name whose value we wish to receive</param>
		/// <param name="bindingFlags">the binding flags that control how the property is obtained</param>
		/// <returns>the value of the specified property, or null if error is encountered.</returns>
		protected static object GetPropertyValue(object tableAdapter, string propertyName, BindingFlags bindingFlags)
		{
			object propertyValue = null;

			PropertyInfo TableAdapterProperty = GetProperty(tableAdapter, propertyName, bindingFlags);
			if (TableAdapterProperty != null)
			{
				// Obtain the value...
				propertyValue = TableAdapterProperty.GetValue(tableAdapter, null);
				if (propertyValue == null)
				{
					Logs.Dbg.Log(nameof(TableAdapterHelper), nameof(GetPropertyValue), "No value returned for the " + propertyName + " property of the " + ShortClassName(tableAdapter) + " object");
				}
			}

			return propertyValue;
		}

		/// <summary>
		/// Returns the specified property of the table adapter, or null if it cannot be found.
		/// </summary>
		/// <param name="tableAdapter">the table adapter whos property is to be located</param>
		/// <param name="propertyName">the name of the property to locate</param>
		/// <returns>the property, or null if not found</returns>
		protected static PropertyInfo GetProperty(object tableAdapter, string propertyName)
		{
			return GetProperty(tableAdapter, propertyName, 
				/* Instance Properties That Are Either Public or NonPublic */
				BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
		}

		/// <summary>
		/// Returns the specified property of the table adapter, or null if it cannot be found.
		/// </summary>
		/// <param name="tableAdapter">the table adapter whos property is to be located</param>
		/// <param name="propertyName">the name of the property to locate</param>
		/// <param name="bindingFlags">the binding flags that control how the property is obtained</param>
		/// <returns>the property, or null if not found</returns>
		protected static PropertyInfo GetProperty(object tableAdapter, string propertyName, BindingFlags bindingFlags)
		{
			PropertyInfo tableAdapterProperty = null;

			// Make sure the object exists...
			if (tableAdapter != null)
			{
				// Make sure a property name actually exists...
				if (EmptyObject(propertyName) == false)
				{
					Type structureType = tableAdapter.GetType();
					try
					{
						// Obtain the TableAdapter property...
						tableAdapterProperty = structureType.GetProperty(propertyName, bindingFlags);
						if (tableAdapterProperty == null)
						{
							Logs.Dbg.Log(nameof(TableAdapterHelper), nameof(GetProperty), "Couldn't locate the '" + propertyName + "' property in " + ShortClassName(tableAdapter));
						}
					}
					catch (Exception e)
					{
						Logs.Dbg.Log(nameof(TableAdapterHelper), nameof(GetProperty), "Couldn't locate the '" + propertyName + "' property in " + ShortClassName(tableAdapter));
						Logs.Dbg.Log(nameof(TableAdapterHelper), nameof(GetProperty), "...Due to the following exception error:");
						// Indent and UnIndent must stay paired around the dump, or every later
						// debug line stays shifted.
						Logs.Dbg.Indent();
						Logs.Dbg.LogExceptionError(nameof(TableAdapterHelper), nameof(GetProperty), e);
						Logs.Dbg.LogDumpObjectStructure(nameof(TableAdapterHelper), nameof(GetProperty), tableAdapter);
						Logs.Dbg.UnIndent();
					}
				}
				else
				{
					Logs.Dbg.Log(nameof(TableAdapterHelper), nameof(GetProperty), "No property name provided for the " + ShortClassName(tableAdapter) + " object");
				}
			}
			else
			{
				Logs.Dbg.Log(nameof(TableAdapterHelper), nameof(GetProperty), "No table adapter provided");
			}

			return tableAdapterProperty;
		}
		#endregion GetPropertyValue

		#region SetConnection
		/// <summary>
		/// Associates a database connection with the specified table adapter.
		/// </summary>
		/// <param name="tableAdapter">the table adapter in which to override the connection.</param>
		/// <param name="connection">the connection that pertains to the associated table adapter.</param>
		public static void SetConnection(object tableAdapter, IDbConnection connection)
		{
			if (tableAdapter != null)
			{
				if (connection != null)
				{
					PropertyInfo connectionProperty = GetProperty(tableAdapter, "Connection");
					if (connectionProperty != null)
					{
						// SetValue throws if the property has no setter or if the supplied
						// connection cannot be assigned to the property's type, for example a
						// non-SqlConnection passed to a SqlConnection property. Neither case is
						// caught.
						connectionProperty.SetValue(tableAdapter, connection, null);
					}
					else
					{
						Logs.Dbg.Log(nameof(TableAdapterHelper), nameof(SetConnection), "Couldn't locate the 'Connection' property in the " + ShortClassName(tableAdapter) + " object");
					}
				}
				else
				{
					Logs.Dbg.Log(nameof(TableAdapterHelper), nameof(SetConnection), "No connection provided");
				}
			}
			else
			{
				Logs.Dbg.Log(nameof(TableAdapterHelper), nameof(SetConnection), "No table adapter provided");
			}
		}
		#endregion SetConnection

		#region AssociateTransaction
		/// <summary>
		/// A Table Adapter handles different commands for different purposes all regarding a similar table.  Therefore, we need to
		/// ensure that each command related to a transaction is associated with that transaction.  This method does just that.
		/// Additionally, it ensures that the connection (to which each command is otherwise attached), is also assigned to the
		/// connection of the transaction.
		/// </summary>
		/// <param name="tableAdapter">the table adapter object to alter</param>
		/// <param name="transaction">the transaction object whose associated connection and which to apply to the commands in the table adapter.</param>
		public static void AssociateTransaction(object tableAdapter, SqlTransaction transaction)
		{
			if (tableAdapter != null)
			{
				if (transaction != null)
				{
					// The connection is replaced before any command is touched. SqlClient refuses
					// to run a command whose Transaction belongs to a different connection than
					// its own Connection.
					SetConnection(tableAdapter, transaction.Connection);

					// The init methods must run before the commands are collected. Otherwise
					// CommandCollection may not yet hold every command, and the missed ones would
					// run outside the transaction.
					RealizeSqlCommandsIn(tableAdapter);

					// A null result here only means no command collection was found. The Adapter
					// commands below are still processed.
					SqlCommand [] commands = GetCommandCollectionFrom(tableAdapter);
					if (commands != null)
					{
						foreach (SqlCommand command in commands)
						{
							command.Transaction = transaction;

							Logs.Trc.Log(false, nameof(TableAdapterHelper), nameof(AssociateTransaction), "Transaction assigned to " + ShortClassName(tableAdapter) + " command (" + command.CommandText + ")");
						}
					}
					else
					{
						Logs.Dbg.Log(nameof(TableAdapterHelper), nameof(AssociateTransaction), "No commands found in the " + ShortClassName(tableAdapter) + " table adapter");
					}

					SqlDataAdapter dataAdapter = GetDataAdapterFrom(tableAdapter);
					if (dataAdapter != null)
					{
						// The data adapter keeps its own insert, update, delete and select
						// commands, separate from CommandCollection. They need the transaction
						// too, so that Update() calls join it.
						foreach (SqlCommand adapterCommand in new SqlCommand[] { dataAdapter.InsertCommand, dataAdapter.UpdateCommand, dataAdapter.DeleteCommand, dataAdapter.SelectCommand })
						{
							// A generated adapter may leave any of these four commands unset, so
							// each is checked for null.
							if (adapterCommand != null)
							{
								adapterCommand.Transaction = transaction;
							}
						}
					}
				}
				else
				{
					Logs.Dbg.Log(nameof(TableAdapterHelper), nameof(AssociateTransaction), "No transaction provided");
				}
			}
			else
			{
				Logs.Dbg.Log(nameof(TableAdapterHelper), nameof(AssociateTransaction), "No table adapter provided");
			}
		}
		#endregion AssociateTransaction

        #region RealizeSqlCommandsIn
        /// <summary>
        /// Ensures that each commend in the table adapter provided is realized within the CommandCollection property of the table
        /// adapter.  While this may seem odd and unwarrented, consider that CommandCollection is a property (of the .NET Framework's 
        /// TableAdapter generated classes) whose contents are only created once the underlying property is accessed.  However, the most
        /// reasonable way to realize a specific command is to call the underlying 'initialization methods' within the table 
        /// adapter.  This method 'invokes' those methods (ensuring that odd nuances to each table adapter object's design are 
        /// not encountered), so as to ensure that the CommandCollection property is fully realized.  Unfortunately, this routine
        /// is reliant upon the 'InitCommandCollection' and 'InitAdapter' methods expecting no parmaters and returning no significant
        /// values, since the call to Invoke() (which is used) returns 'object.'
        /// </summary>
        /// <param name="tableAdapter">the table adapter in which to realize the SQL commands</param>
        public static void RealizeSqlCommandsIn(object tableAdapter)
        {
            if (tableAdapter != null)
            {
                // Invoke the initialize methods...
                ObjectHelper.Invoke(tableAdapter, "InitCommandCollection", null , BindingFlags.NonPublic | BindingFlags.Instance);
                ObjectHelper.Invoke(tableAdapter, "InitAdapter", null, BindingFlags.NonPublic | BindingFlags.Instance);
            }
            else
            {
                Logs.Dbg.Log(nameof(TableAdapterHelper), nameof(RealizeSqlCommandsIn), "No table adapter provided");
            }
        }
        #endregion RealizeSqlCommandsIn

        #region GetCommandCollectionFrom
        /// <summary>
        /// Returns an array of SQL commands that are defined within the CommandCollection property of the table adapter provided.
        /// If error occurs, null is returned.
        /// </summary>
        /// <param name="tableAdapter">the table adapter from which to fetch the command collection.</param>
        /// <returns>a collection of SQL commands, or null if an error occurs.</returns>
		private static SqlCommand[] GetCommandCollectionFrom(object tableAdapter)
		{
			SqlCommand [] commands = null;

			if (tableAdapter != null)
			{
				// The whole array is cast at once, so the property must be typed SqlCommand[]. Any
				// other collection type throws InvalidCastException instead of returning null.
				commands = ((SqlCommand []) GetPropertyValue(tableAdapter, "CommandCollection"));
			}
			else
			{
				Logs.Dbg.Log(nameof(TableAdapterHelper), nameof(GetCommandCollectionFrom), "No table adapter provided");
			}

			return commands;
		}
		#endregion GetCommandCollectionFrom

		#region GetDataAdapterFrom
		/// <summary>
		/// Returns the SqlDataAdapter held in the 'Adapter' property of the Table Adapter provided, or null if it cannot be obtained.
		/// </summary>
		/// <param name="tableAdapter">the table adapter from which to fetch the data adapter.</param>
		/// <returns>the data adapter, or null if an error occurs.</returns>
		public static SqlDataAdapter GetDataAdapterFrom(object tableAdapter)
		{
			SqlDataAdapter dataAdapter = null;

			if (tableAdapter != null)
			{
				// A missing Adapter property yields null, because GetPropertyValue logs and
				// returns null. A value of another type throws on the cast.
				dataAdapter = ((SqlDataAdapter) GetPropertyValue(tableAdapter, "Adapter"));
			}
			else
			{
				Logs.Dbg.Log(nameof(TableAdapterHelper), nameof(GetDataAdapterFrom), "No table adapter provided");
			}

			return dataAdapter;
		}
		#endregion GetDataAdapterFrom
	}
}
