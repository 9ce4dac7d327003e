using System;
using System.Data;

using Common.Collections;
using Common.Exceptions;
using Common.Logging;
using Common.ServiceImplementations;
using Common.Util;

using CommonData.Exceptions;
using CommonData.Util;

namespace CommonData.ServiceImplementations
{
	/// <summary>
	/// Summary for DataSetServiceImplementationBase
	/// </summary>
	public abstract class DataSetServiceImplementationBase : NonWebServiceServiceImplementationBase, IDataSetNonWebServiceServiceImplementation, INonWebServiceServiceImplementation
	{
		#region Class Member Declarations
		private static string m_connectionString;
		#endregion Class Member Declarations

		#region Constructors
		#endregion Constructors

		#region Properties
		#endregion Properties

		#region Static Method Implementations
		#endregion Static Method Implementations

		#region Method Implementations

		#region GetConnectionType
		/// <summary>
		/// Returns the associated ConnectionType (e.g., OLEDB, OracleODTC, Oracle, etc.)
		/// </summary>
		/// <returns>the ConnectionType</returns>
		protected abstract ConnectionType GetConnectionType();
		#endregion GetConnectionType

		#region ExecuteQuery
        /// <summary>
        /// See interface for method documentation.
        /// </summary>
		public System.Data.DataSet ExecuteQuery(ServiceUser user, string sqlText)
		{
			// Runs raw SQL through an adapter built from this service's connection type and
			// string, and fills a new dataset named ReturnedDataSet. That new dataset is returned;
			// user is not read.
			System.Data.DataSet returnedDataSet = null;
			int rowsReturned = 0;

			// Throws MissingParameterException for an empty sqlText before anything is logged or
			// any adapter is built.
			ValidateExistenceOfParameters("ExecuteQuery", sqlText);

			OnServiceMethodCalled("ExecuteQuery", new StringValueNameValuePair("SQL Text", sqlText));

			// Create the temporary dataset...
			System.Data.DataSet tempDataSet = new System.Data.DataSet("ReturnedDataSet");

			// Open a connection...
			IDbDataAdapter dataAdapter = QueryHelper.GetDataAdapter(GetConnectionType(), GetConnectionString(), sqlText);

			// Perform our query...
			string timerSegmentName = "TimeToFillDataSet";
			// The timing segment brackets only the Fill call, so building the adapter is not
			// included in the recorded time.
			Logs.Trc.StartTiming(false, timerSegmentName);
			dataAdapter.Fill(tempDataSet);
			// Only Tables[0] is counted. With several result sets, only the first one's rows are
			// reported. A statement that yields no result set leaves Tables empty, and the
			// indexing below throws.
			Logs.Trc.LogAccumulatedTime(false, this, nameof(ExecuteQuery), timerSegmentName, true);

			// Capture the number of rows affected and the query and connection string for now...
			rowsReturned = tempDataSet.Tables[0].Rows.Count;

			// Assign our returned dataset...
			returnedDataSet = tempDataSet;

			OnServiceMethodCompleted("ExecuteQuery", ""+rowsReturned+" Rows Returned");

			return returnedDataSet;
		}
		#endregion ExecuteQuery

		#region Update

        /// <summary>
        /// See interface for method documentation.
        /// </summary>
		public System.Data.DataSet Update(ServiceUser user, System.Data.DataSet dataSet, Type tableAdapterType)
		{
			// Constructs tableAdapterType reflectively with no constructor arguments and gives it
			// a connection from GetConnection. It then invokes the adapter's Update and returns
			// the caller's own dataSet object.
			System.Data.DataSet returnedDataSet = null;
			int rowsReturned = 0;

			// Both values must be non-empty. The index carried by MissingParameterException is the
			// position in this list (0 for dataSet, 1 for tableAdapterType), not the position
			// among the method's own parameters.
			ValidateExistenceOfParameters("Update", dataSet, tableAdapterType);

			// This dereferences dataSet and tableAdapterType, so the validation above must stay
			// ahead of it.
			OnServiceMethodCalled("Update", new StringValueNameValuePair("DataSet", dataSet.DataSetName), new StringValueNameValuePair("Table Adapter Type", tableAdapterType.ToString()));

			// Construct our TableAdapter.
			object tableAdapter = TypeHelper.Construct(tableAdapterType, null);

			// Open a connection...
			//  We cannot use the tableAdapter.Connection.Open() because we do not know the type of the connection.
			TableAdapterHelper.SetConnection(tableAdapter,GetConnection());

			// Save our record...
			string timerSegmentName = "TimeToUpdateDataSet";
			Logs.Trc.StartTiming(false, timerSegmentName);
			// The Update overload is chosen by the dataset's runtime type, so a typed dataset
			// selects the adapter's matching typed overload. The result is unboxed to int, so the
			// invoked method must return exactly an int or the cast throws.
			rowsReturned = (int) ObjectHelper.Invoke(tableAdapter, "Update", new Type [] { dataSet.GetType() }, new object[] { dataSet });
			Logs.Trc.LogAccumulatedTime(false, this, nameof(Update), timerSegmentName, true);
			Logs.Trc.Log(true, this, nameof(Update), "" + rowsReturned + " Row(s) updated in the " + dataSet.DataSetName + " dataset");

			// Assign the returned dataset...
			returnedDataSet = dataSet;

			OnServiceMethodCompleted("Update", ""+rowsReturned+" Rows updated");

			return returnedDataSet;
		}
		#endregion Update

		#region Fill

        /// <summary>
        /// See interface for method documentation.
        /// </summary>
		public System.Data.DataSet Fill(ServiceUser user, System.Data.DataSet dataSet, Type tableAdapterType, string tableNameToUpdate)
		{
			// Fills one named table of the caller's dataset through the adapter's Fill(table)
			// method. The reported count is the table's total row count after the call, not the
			// number of rows the call added.
			System.Data.DataSet returnedDataSet = null;
			int rowsReturned = 0;
			ValidateExistenceOfParameters("Fill", dataSet, tableAdapterType, tableNameToUpdate);
			// By this point dataSet and tableNameToUpdate are known to be non-empty. This throws
			// BadTableNameInDataSetException when the dataset has no table of that name.
			ValidateExistenceOfTableWithinDataSet(dataSet, tableNameToUpdate);

			OnServiceMethodCalled("Fill", new StringValueNameValuePair("DataSet", dataSet.DataSetName), new StringValueNameValuePair("Table Adapter Type", tableAdapterType.ToString()), new StringValueNameValuePair("Table Name to Update", tableNameToUpdate));

			// Construct our TableAdapter.
			object tableAdapter = TypeHelper.Construct(tableAdapterType, null);

			// Open a connection...
			//  We cannot use the tableAdapter.Connection.Open() because we do not know the type of the connection.
			TableAdapterHelper.SetConnection(tableAdapter,GetConnection());

			// Fill our table...
			string timerSegmentName = "TimeToFillDataSet";
			Logs.Trc.StartTiming(false, timerSegmentName);
			// The adapter must expose a method named Fill that takes the table as its only
			// argument.
			ObjectHelper.Invoke(tableAdapter, "Fill", new object[] { dataSet.Tables[tableNameToUpdate] });
			Logs.Trc.LogAccumulatedTime(false, this, nameof(Fill), timerSegmentName, true);

			// Capture the number of rows affected and the query and connection string for now...
			rowsReturned = dataSet.Tables[tableNameToUpdate].Rows.Count;

			// Assign our returned dataset...
			returnedDataSet = dataSet;

			OnServiceMethodCompleted("Fill", ""+rowsReturned+" Rows Returned");

			return returnedDataSet;
		}
		#endregion Fill

		#region FillBy

        /// <summary>
        /// See interface for method documentation.
        /// </summary>
		public System.Data.DataSet FillBy(ServiceUser user, System.Data.DataSet dataSet, Type tableAdapterType, string tableNameToUpdate, string fillByMethodName, params object[] parameterValues)
		{
			// Works like Fill but invokes the adapter method named fillByMethodName.
			// parameterValues itself is not validated; only the four values listed below are.
			System.Data.DataSet returnedDataSet = null;
			int rowsReturned = 0;
			ValidateExistenceOfParameters("FillBy", dataSet, tableAdapterType, tableNameToUpdate, fillByMethodName);
			ValidateExistenceOfTableWithinDataSet(dataSet, tableNameToUpdate);

			OnServiceMethodCalled("FillBy", new StringValueNameValuePair("DataSet", dataSet.DataSetName), new StringValueNameValuePair("Table Adapter Type", tableAdapterType.ToString()), new StringValueNameValuePair("Table Name to Update", tableNameToUpdate), new StringValueNameValuePair("FillBy Method Name",fillByMethodName));

			// Construct our TableAdapter.
			object tableAdapter = TypeHelper.Construct(tableAdapterType, null);

			// Open a connection...
			//  We cannot use the tableAdapter.Connection.Open() because we do not know the type of the connection.
			TableAdapterHelper.SetConnection(tableAdapter,GetConnection());

			// Fill our table...
			string timerSegmentName = "TimeToFillDataSet";
			Logs.Trc.StartTiming(false, timerSegmentName);

			// Compile our new parameter value array...
			int parameterValueCount = 1;
			// The target table always goes first. For example, parameterValues {5, "x"} produces
			// the call arguments {table, 5, "x"}; null or no values produces {table} alone.
			if (parameterValues != null)
			{
				parameterValueCount += parameterValues.Length;
			}
			object [] myParameterValues = new object[parameterValueCount];
			myParameterValues[0] = dataSet.Tables[tableNameToUpdate];
			if (parameterValues != null)
			{
				parameterValues.CopyTo(myParameterValues, 1);
			}

			ObjectHelper.Invoke(tableAdapter, fillByMethodName, myParameterValues);
			Logs.Trc.LogAccumulatedTime(false, this, nameof(FillBy), timerSegmentName, true);

			// Capture the number of rows affected and the query and connection string for now...
			rowsReturned = dataSet.Tables[tableNameToUpdate].Rows.Count;

			// Assign our returned dataset...
			returnedDataSet = dataSet;

			OnServiceMethodCompleted("FillBy", ""+rowsReturned+" Rows Returned");

			return returnedDataSet;
		}
		#endregion FillBy

		#region ValidateExistenceOfParameters
        /// <summary>
        /// Determines whether the specified parameters exist, and throws a MissingParameterException
        /// when they don't.
        /// </summary>
        /// <param name="callingMethod">the method that is validating the parameters</param>
        /// <param name="values">the variable parameters to test</param>
		protected virtual void ValidateExistenceOfParameters(string callingMethod, params object [] values)
		{
			// A null values array, which a caller can only get by passing null explicitly, skips
			// every check. Checking stops at the first empty entry, and its zero-based index is
			// what gets reported.
			if (values != null)
			{
				int count = values.Length;

				for (int i = 0; i < count; i++)
				{
					object value = values[i];
					if (EmptyObject(value))
					{
						throw new MissingParameterException(i, this, callingMethod);
					}
				}
			}
		}

        /// <summary>
        /// Determines whether the specified table exists in the specified dataset, and throws a BadTableNameInDataSetException
        /// when they don't.
        /// </summary>
        /// <param name="dataSet">the dataset that contains the table</param>
        /// <param name="tableName">the name of the table to search for</param>
		protected virtual void ValidateExistenceOfTableWithinDataSet(System.Data.DataSet dataSet, string tableName)
		{
			// Never throws for a null dataset or an empty table name; those cases are only logged.
			// Callers must run ValidateExistenceOfParameters first, as Fill and FillBy do, or a
			// bad name slips through.
			Logs.Dbg.Log(dataSet, this, nameof(ValidateExistenceOfTableWithinDataSet), "No dataset provided");

			// No need to continue, if no dataset is specified...
			if (dataSet != null)
			{
				Logs.Dbg.Log(EmptyObject(tableName), this, nameof(ValidateExistenceOfTableWithinDataSet), "No table name provided");

				// No need to continue, if no table name is specified...
				if (!EmptyObject(tableName))
				{
					// Can something be fetched from the dataset based on the table name?
					if (dataSet.Tables[tableName] == null)
					{
						throw new BadTableNameInDataSetException(dataSet, tableName);
					}
				}
			}
		}
		#endregion ValidateExistenceOfParameters

		#region SetConnectionString
        /// <summary>
        /// Sets the default connection string to use when performing database queries.
        /// </summary>
        /// <param name="connectionString">the connection string to assign</param>
		public static void SetConnectionString(string connectionString)
		{
			// The field is static, so this replaces the string used by every instance of every
			// subclass on its next GetConnectionString call.
			m_connectionString = HelperClassBase.NewString(connectionString);
		}
		#endregion SetConnectionString

		#region GetConnectionString
        /// <summary>
        /// Returns the connection string to use when performing database queries.
        /// </summary>
        /// <returns>the connection string</returns>
		protected virtual string GetConnectionString()
		{
			// Do we have an established static member to use?
			if (m_connectionString == null)
			{
				// No...
				m_connectionString = NewString(GetDefaultConnectionString());
			}

			// The shared field is static, so once it holds a value GetDefaultConnectionString is
			// no longer consulted, by this or any other subclass. An override only takes effect if
			// it is the first to be asked.
			return NewString(m_connectionString);
		}
		#endregion GetConnectionString

		#region GetDefaultConnectionString
        /// <summary>
        /// Returns the default connection string to use when performing database queries.
        /// </summary>
        /// <returns>the connection string</returns>
		protected virtual string GetDefaultConnectionString()
		{
			// The base returns null. A subclass must override this or call SetConnectionString
			// before any query, or no connection string is available.
			Logs.Dbg.LogNotImplemented(this, nameof(GetDefaultConnectionString));
			return null;
		}
		#endregion GetDefaultConnectionString

		#region GetConnection
        /// <summary>
        /// Creates a new database connection.
        /// </summary>
        /// <returns>the created database connection</returns>
		protected virtual IDbConnection GetConnection()
		{
			// Every call builds a new, unopened connection, and the caller owns closing and
			// disposing it. This overload passes ignoreExceptions as false, so a constructor
			// failure propagates to the caller.
			return ConnectionHelper.GetConnection(GetConnectionType(), GetConnectionString());
		}
		#endregion GetConnection

		#region ServiceIsValid
        /// <summary>
        /// Ensures that this service can be contacted.
        /// </summary>
        /// <param name="user">the service user who is contacting this service</param>
        /// <returns>true, if this service can be contacted</returns>
		public override bool ServiceIsValid(ServiceUser user)
		{
			// The database is only probed when the base check passes. A failed Open throws out of
			// this method rather than returning false.
			bool validService = base.ServiceIsValid(user);

			if (validService)
			{
				IDbConnection connection = GetConnection();
				connection.Open();
				connection.Close();
				connection.Dispose();

				validService = true;
			}

			return validService;
		}
		#endregion ServiceIsValid

		#region ExecuteScalarQuery

        /// <summary>
        /// See interface for method documentation.
        /// </summary>
		public decimal ExecuteScalarQuery(ServiceUser user, System.Data.DataSet dataSet, Type tableAdapterType, string scalarQueryNameToExecute, params object[] parameterValues)
		{
			decimal returnValue = new Decimal(-1);
			// dataSet is required and logged by name, but it is not passed to the invoked query
			// method.
			ValidateExistenceOfParameters("ExecuteScalarQuery", dataSet, tableAdapterType, scalarQueryNameToExecute);

			OnServiceMethodCalled("ExecuteScalarQuery", new StringValueNameValuePair("DataSet", dataSet.DataSetName), new StringValueNameValuePair("Table Adapter Type", tableAdapterType.ToString()), new StringValueNameValuePair("Scalar Query Name to Execute", scalarQueryNameToExecute));

			// Construct our TableAdapter.
			object tableAdapter = TypeHelper.Construct(tableAdapterType, null);

			// Open a connection...
			//  We cannot use the tableAdapter.Connection.Open() because we do not know the type of the connection.
			TableAdapterHelper.SetConnection(tableAdapter,GetConnection());

			// Execute our query...
			string timerSegmentName = "TimeToExecuteScalarQuery";
			Logs.Trc.StartTiming(false, timerSegmentName);

			// Create our parameter value array
			int parameterValueCount = 0;
			// Unlike FillBy, no table is prepended. {5} is passed as {5}, and null becomes an
			// empty argument array, so the named method must accept exactly these values.
			if (parameterValues != null)
			{
				parameterValueCount += parameterValues.Length;
			}
			object [] myParameterValues = new object[parameterValueCount];
			if (parameterValues != null)
			{
				parameterValues.CopyTo(myParameterValues, 0);
			}

			// Convert.ToDecimal turns a null result into 0 and throws for DBNull or for a
			// non-numeric value. The -1 set earlier is therefore never returned from a normal run.
			returnValue = Convert.ToDecimal(ObjectHelper.Invoke(tableAdapter, scalarQueryNameToExecute, myParameterValues));
			Logs.Trc.LogAccumulatedTime(false, this, nameof(ExecuteScalarQuery), timerSegmentName, true);

			OnServiceMethodCompleted("ExecuteScalarQuery", "Returned "+returnValue);

			return returnValue;
		}
		#endregion ExecuteScalarQuery

		#region SendMessage

        /// <summary>
        /// See interface.
        /// </summary>
        /// <param name="user">the service user sending the message</param>
        /// <param name="message">the message to send</param>
		void INonWebServiceServiceImplementation.SendMessage(ServiceUser user, ServiceMailMessage message)
		{
			// An explicit interface implementation, reachable only through an
			// INonWebServiceServiceImplementation reference; it forwards to the base class.
			base.SendMessage(user, message);
		}
		#endregion SendMessage

		#endregion Method Implementations
	}
}
