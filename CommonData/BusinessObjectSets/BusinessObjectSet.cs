using System;
using System.Collections;
using System.Data;
using System.Data.Common;
using System.Data.Odbc;
using System.Data.OleDb;
using System.Data.OracleClient;
using System.Data.SqlClient;

using Common.Util;
using Common.BaseClasses;
using Common.Collections;
using Common.Logging;

using CommonData.BaseClasses;
using CommonData.Definitions;
using CommonData.Util;

namespace CommonData.BusinessObjectSets
{
    /// <summary>
    /// A DataSet bound to one database table that loads and saves its own rows. The first query
    /// builds a provider-specific data adapter and its insert, delete and update commands. Rows are
    /// then read and changed in memory, and child sets added with SetChild are saved or discarded
    /// together with this one. Most methods log and skip on null or out-of-range input instead of
    /// throwing, so callers must check returned nulls and sentinel values.
    /// </summary>
    public class BusinessObjectSet : System.Data.DataSet, IDumpInterface
    {
        private IErrorHandler m_errorHandler = null;
        /// <summary>
        /// Built lazily by PrepareDataAdapterForQuery, at most once per instance, and released in
        /// Dispose. Null until the first select, row operation or update. HandleRefreshData and the
        /// row-update handlers rely on it being set.
        /// </summary>
        private IDbDataAdapter m_adapter = null;

        /// <summary>
        /// Chooses the provider everywhere: connections, commands, command builder, parameter
        /// prefix and the adapter event wiring. A value outside the four handled cases gets an
        /// adapter with no row-update handlers attached.
        /// </summary>
        private ConnectionType m_connectionType;

        private string m_connectionString;
        private string m_tableName;

        private string m_primaryKeyFieldName;

        private string m_changeDateTimeFieldName;

        // Getting to be set as actual SQL commands for faster commit operations
        // There will be delete, insert, and update commands
        private IDbCommand m_insertCommand;
        private IDbCommand m_deleteCommand;
        private IDbCommand m_updateCommand;

        /// <summary>
        /// Children are saved and aborted in insertion order. SetChild does not filter duplicates,
        /// and RemoveChild drops only the first matching entry.
        /// </summary>
        private ArrayList m_childBusinessObjectSets = new ArrayList();
        /// <summary>
        /// Only the typed DateTime helpers convert between local time and UTC. A DateTime passed
        /// straight to HandleSetRowFieldValue is stored unconverted.
        /// </summary>
        private bool m_useUTCTimeInTable;
        /// <summary>
        /// The constructor always overwrites this default. Subclasses can override
        /// LogChangesToAuditHistory instead of reading the field.
        /// </summary>
        private bool m_logToAuditHistory = true;

        /// <summary>
        /// Set after the first fill, schema realization or command build. Once true,
        /// FillDataSetOnlyIfNeverFilled never reloads, so rows already in memory are kept across
        /// row operations.
        /// </summary>
        private bool m_hasBeenFilled = false;

        // Hold onto what type of business object this is a set of
        private Type m_typeOfBusinessObject;

        #region Constructor(s)
        //CONS
        //DESC:
        //  - constructor
        public BusinessObjectSet(ConnectionType connectionType, string connectionString, string tableName, string primaryKeyFieldName,
                                 string changeDateTimeFieldName, bool useUTCTimeInTable, Type typeOfBusinessObject, bool logToAuditHistory)
        {
            m_connectionType = connectionType;

            // Each Dbg.Log here only reports a missing argument. Construction continues with the
            // null value.
            Logs.Dbg.Log(connectionString, this, "Constructor", "No connection string provided");
            m_connectionString = HelperClassBase.NewString(connectionString);

            Logs.Dbg.Log(primaryKeyFieldName, this, "Constructor", "No primary key field name provided");
            m_primaryKeyFieldName = HelperClassBase.NewString(primaryKeyFieldName);

            Logs.Dbg.Log(HelperClassBase.EmptyString(changeDateTimeFieldName), this, "Constructor",
                         "WARNING: No change DateTime field name provided (it isn't required, but it IS normally used!");
            m_changeDateTimeFieldName = HelperClassBase.NewString(changeDateTimeFieldName);

            Logs.Dbg.Log(tableName, this, "Constructor", "No table name provided");
            m_tableName = HelperClassBase.NewString(tableName);

            m_useUTCTimeInTable = useUTCTimeInTable;
            m_typeOfBusinessObject = typeOfBusinessObject;
            m_logToAuditHistory = logToAuditHistory;

            // The short class name becomes the DataSetName used in every log and error message.
            this.DataSetName = HelperClassBase.ShortClassName(this);

            // Database work happens here only under a designer. At run time the schema is realized
            // lazily on first table access.
            if (this.DesignMode)
            {
                RealizeTable();
            }
        }
        #endregion

        //GET
        //DESC:
        //  - result must name the primary key field name
        public string GetPrimaryKeyFieldName()
        {
            return HelperClassBase.NewString(m_primaryKeyFieldName);
        }

        //GET
        //DESC:
        //  - the field name for the "modified_dttm" type thing
        protected string GetChangeDateTimeFieldName()
        {
            return HelperClassBase.NewString(m_changeDateTimeFieldName);
        }

        protected IErrorHandler GetErrorHandler()
        {
            return m_errorHandler;
        }

        //MET
        //DESC:
        //  - this will clear the data set
        protected virtual void RealizeTable()
        {
            // A one-row select is run only to give the set its table and column schema. The row is
            // then cleared, leaving an empty table ready for new rows.
            string queryStyleString = QueryHelper.GetSelectFirstNString(m_connectionType, m_tableName, 1);
            IDbCommand selectCmd = QueryHelper.GetNewCommand(m_connectionType);
            IDbConnection connection = null;
            PrepareForSelect(ref connection, selectCmd);
            Logs.Dbg.Log(connection, this, "RealizeTable", "No connection created/available");
            if (connection != null)
            {
                // HandleSelectQuery opens its own second connection. The one from PrepareForSelect
                // above is closed by OnQueryCompleted on the next line.
                HandleSelectQuery(queryStyleString);
                OnQueryCompleted(connection);
                this.Clear();
                // Marks the set as filled, so later row operations add to the empty realized table
                // rather than loading the whole table.
                m_hasBeenFilled = true;
            }
        }

        //MET
        //DESC:
        //  - destroys the adapter
        protected override void Dispose(bool disposing)
        {
            if (m_adapter != null)
            {
                // All four provider adapters derive from DbDataAdapter, so the cast holds for
                // every connection type wired in PrepareDataAdapterForQuery.
                DbDataAdapter dda = (DbDataAdapter)m_adapter;
                dda.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Named Connection Operations
        //MET
        //DESC:
        //  - get a new connection and open it
        //
        protected void GetNewConnection(ref IDbConnection connection, ref IDbTransaction transaction)
        {
            Logs.Dbg.Log(m_connectionString, this, "CreateNewConnection", "No connection string found");
            // A null connection string leaves both outputs untouched. Callers start them as null.
            if (m_connectionString != null)
            {
                try
                {
                    // Get a new connection
                    connection = QueryHelper.GetNewConnection(m_connectionType, m_connectionString);

                    // Open it
                    connection.Open();

                    // Using the connection, call BeginTransaction() to get a transaction object
                    transaction = connection.BeginTransaction();
                }
                catch (System.Exception e)
                {
                    this.HandleError("GetNewConnection", "Failed to open the " + m_tableName + " table", e);
                    // On failure both outputs are null. Callers test the connection, not an
                    // exception.
                    connection = null;
                    transaction = null;
                }
            }
        }
        //MET
        //DESC:
        //  - get a new connection and open it
        protected void GetNewConnection(ref IDbConnection connection)
        {
            // Opens a connection without a transaction. The caller must close it; OnQueryCompleted
            // does this for the select paths.
            Logs.Dbg.Log(m_connectionString, this, "CreateNewConnection", "No connection string found");
            if (m_connectionString != null)
            {
                try
                {
                    try
                    {
                        connection = QueryHelper.GetNewConnection(m_connectionType, m_connectionString);
                    }
                    catch (System.Exception e)
                    {
                        connection = null;
                        this.HandleError("GetNewConnection", "Failed to get a new connection to the " + m_tableName + " table", e);
                    }

                    // Open the new connection
                    connection.Open();
                }
                catch (System.Exception e)
                {
                    connection = null;
                    this.HandleError("GetNewConnection", "Failed to open the new connection to the " + m_tableName + " table", e);
                }
            }
        }
        #endregion

        #region Defaulting Operations
        //MET
        //DESC:
        //  - build the default SQL commands using the CommandBuilder for this connection type
        protected void BuildDefaultCommands()
        {
            Logs.Dbg.Log(m_adapter, this, "BuildDefaultCommands", "No data adapter available");
            if (m_adapter != null)
            {
                // Attach the proper type of CommandBuilder for our connectionType
                object commandBuilder = QueryHelper.AttachCommandBuilder(m_connectionType, m_adapter);

                // Get a selectCommand if none has been selected
                if (m_adapter.SelectCommand == null)
                {
                    // Create the select-first-1-row query string
                    string queryStyleString = QueryHelper.GetSelectFirstNString(m_connectionType, m_tableName, 1);

                    // Get a SELECT snagging just the first row from the proper provider
                    IDbCommand selectCommand = QueryHelper.GetCommandByType(m_connectionType, queryStyleString);

                    // Prepare the select command and set it in the data adapter
                    m_adapter.SelectCommand = PreProcessSelectCommand(selectCommand);
                }

                // Get a temporary connection
                IDbConnection conn = null;
                GetNewConnection(ref conn);
                Logs.Dbg.Log(conn, this, "BuildDefaultCommands", "Failed to create temporary connection");
                if (conn != null)
                {
                    // The command builder reads table metadata through the select command's
                    // connection. It must be open and attached before any Get*Command call below.
                    m_adapter.SelectCommand.Connection = conn;

                    // Create our own delete command first so we can prepare it by setting the connection, 
                    // and then use CommandBuilder to produce just the update and insert commands after that
                    // Don't use it just yet, this is the only way to get it to pick up the proper parameter prefix
                    IDbCommand delete_cmd = this.OnGetDeleteCommand();
                    if (delete_cmd == null)
                    {
                        delete_cmd = QueryHelper.GetDeleteCommand(m_connectionType, commandBuilder);
                    }
                    // An override returning a command from OnGet*Command bypasses the builder, but
                    // the PreProcess hook still runs on it.
                    m_deleteCommand = PreProcessDeleteCommand(delete_cmd);

                    // Create our own insert command first so we can prepare it by setting the connection,
                    // and then use CommandBuilder to produce just the update command after that
                    IDbCommand insert_cmd = this.OnGetInsertCommand();
                    if (insert_cmd == null)
                    {
                        insert_cmd = QueryHelper.GetInsertCommand(m_connectionType, commandBuilder);
                    }
                    m_insertCommand = PreProcessInsertCommand(insert_cmd);

                    // Finally, set our own update command also, generated by the commander
                    IDbCommand update_cmd = this.OnGetUpdateCommand();
                    if (update_cmd == null)
                    {
                        update_cmd = QueryHelper.GetUpdateCommand(m_connectionType, commandBuilder);
                    }
                    m_updateCommand = PreProcessUpdateCommand(update_cmd);

                    // Kill off the command builder
                    QueryHelper.DisposeOfCommandBuilder(m_connectionType, ref commandBuilder);

                    // Close and be done with the temporary connection
                    ConnectionHelper.InsureConnectionIsClosed(conn);

                    // Clear any tables loaded into the dataset
                    this.Clear();

                    // Flag that we've been filled now :)
                    m_hasBeenFilled = true;

                    Logs.Trc.Log(false, this, "BuildDefaultCommands", "Default SQL commands built for " + this.DataSetName + ":");
                    Logs.Trc.Indent(false);
                    Logs.Trc.Log(false, this, "BuildDefaultCommands", "SELECT: '" + m_adapter.SelectCommand.CommandText + "'");
                    Logs.Trc.Log(false, this, "BuildDefaultCommands", "INSERT: '" + m_insertCommand.CommandText + "'");
                    Logs.Trc.Log(false, this, "BuildDefaultCommands", "DELETE: '" + m_deleteCommand.CommandText + "'");
                    Logs.Trc.Log(false, this, "BuildDefaultCommands", "UPDATE: '" + m_updateCommand.CommandText + "'");
                    Logs.Trc.UnIndent(false);
                }
            }
        }
        //MET
        //DESC:
        //  - override this method to tailor the SELECT command after building the rest of the defaults
        protected virtual IDbCommand PreProcessSelectCommand(IDbCommand selectCmd)
        {
            return selectCmd;
        }
        //MET
        //DESC:
        //  - override this method to tailor the INSERT command after building the rest of the defaults
        protected virtual IDbCommand PreProcessInsertCommand(IDbCommand insertCmd)
        {
            return insertCmd;
        }
        //MET
        //DESC:
        //  - override this method to tailor the DELETE command after building the rest of the defaults
        protected virtual IDbCommand PreProcessDeleteCommand(IDbCommand deleteCmd)
        {
            return deleteCmd;
        }
        //MET
        //DESC:
        //  - override this method to tailor the UPDATE command after building the rest of the defaults
        protected virtual IDbCommand PreProcessUpdateCommand(IDbCommand updateCmd)
        {
            return updateCmd;
        }
        #endregion

        #region Error Handling
        //GET
        //DESC:
        //  - result must name the table name
        public string GetTableName()
        {
            return HelperClassBase.NewString(m_tableName);
        }

        public void SetErrorHandler(IErrorHandler handler)
        {
            m_errorHandler = handler;
        }
        #endregion

        #region Select, Connection, and Command Preparation
        //MET
        //DESC:
        //  - prepare input and output for select, which is base class functionality (input is a connection and transaction, output is a connection and select command with fully qualified parameters)
        protected void PrepareForSelect(ref IDbConnection connection, IDbCommand selectCommand)
        {
            // The connection is reset up front, so callers can rely on null meaning no usable
            // connection.
            connection = null;
            Logs.Dbg.Log(selectCommand, this, "PrepareForSelect", "No select command provided");
            if (selectCommand != null)
            {
                try
                {
                    // Get a new connection to prepare for the SELECT
                    // It used to use whatever transaction was passed in here, but since there is no update going on, there is no point in passing around a transaction for this reason
                    try
                    {
                        GetNewConnection(ref connection);
                    }
                    catch (System.Exception e)
                    {
                        this.HandleError("PrepareForSelect", "Failed to open connection to database (bad connection string?)", e);
                    }
                    Logs.Dbg.Log(connection, this, "PrepareForSelect", "No connection generated");
                    if (connection != null)
                    {
                        // Prepare the data adapter for the query given these commands and obtained connection/transaction
                        bool createdNewAdapter = false;
                        // On first use this creates the adapter and runs BuildDefaultCommands,
                        // which uses its own one-row select before this command replaces it.
                        PrepareDataAdapterForQuery(connection, null, ref createdNewAdapter);

                        // Set the connection pieces into the select command
                        selectCommand.Connection = connection;
                        // Selects never run inside a transaction, even when an update transaction
                        // is open elsewhere.
                        selectCommand.Transaction = null;

                        // Re-set the select command into the data adapter
                        m_adapter.SelectCommand = selectCommand;

                        Logs.Trc.Log(false, this, "PrepareForSelect", "SELECT Command being used:");
                        Logs.Trc.Indent(false);
                        Logs.Trc.Log(false, this, "PrepareForSelect", selectCommand.CommandText);
                        Logs.Trc.UnIndent(false);
                    }
                }
                catch (System.Exception e)
                {
                    this.HandleError("PrepareForSelect", "Query Failed", e);
                }
            }
        }
        //MET
        //DESC:
        //  - prepare input and output for delete, which is base class functionality (input is a connection and transaction, output is a connection and delete command with fully qualified parameters)
        protected void PrepareForDelete(ref IDbConnection connection, IDbCommand deleteCommand)
        {
            connection = null;
            Logs.Dbg.Log(deleteCommand, this, "PrepareForDelete", "No select command provided");
            if (deleteCommand != null)
            {
                try
                {
                    // Get a new connection to prepare for the DELETE
                    try
                    {
                        GetNewConnection(ref connection);
                    }
                    catch (System.Exception e)
                    {
                        this.HandleError("PrepareForDelete", "Failed to open connection to database (bad connection string?)", e);
                    }
                    Logs.Dbg.Log(connection, this, "PrepareForDelete", "No connection generated");
                    if (connection != null)
                    {
                        // Prepare the data adapter for the query given these commands and obtained connection/transaction
                        bool createdNewAdapter = false;
                        PrepareDataAdapterForQuery(connection, null, ref createdNewAdapter);

                        // Set the connection pieces into the delete command
                        deleteCommand.Connection = connection;
                        // Deletes prepared here also run outside any transaction.
                        deleteCommand.Transaction = null;

                        // Re-set the delete command into the data adapter
                        m_adapter.DeleteCommand = deleteCommand;

                        Logs.Trc.Log(false, this, "PrepareForDelete", "DELETE Command being used:");
                        Logs.Trc.Indent(false);
                        Logs.Trc.Log(false, this, "PrepareForDelete", deleteCommand.CommandText);
                        Logs.Trc.UnIndent(false);
                    }
                }
                catch (System.Exception e)
                {
                    this.HandleError("PrepareForDelete", "Query Failed", e);
                }
            }
        }

        //MET
        //DESC:
        //  - this will build an adapter, etc. so we can use the data table operations from the DataSet class (since this class inherits from DataSet and user probably doesn't want to do much operations with the adapter)
        protected void PrepareForRowOperation()
        {
            // Get a connection
            IDbConnection connection = null;
            // The connection is only needed while the adapter is prepared and the fill check runs;
            // it is closed right after. The adapter's commands keep a reference to the closed
            // connection.
            GetNewConnection(ref connection);
            Logs.Dbg.Log(connection, this, "PrepareForSelect", "No connection generated");
            if (connection != null)
            {
                // Prepare the data adapter for the query given these commands and obtained connection/transaction
                bool createdNewAdapter = false;
                PrepareDataAdapterForQuery(connection, null, ref createdNewAdapter);

                // Fill the data set and close the connection
                FillDataSetOnlyIfNeverFilled();
                connection.Close();
            }
        }
        //MET
        //DESC:
        //  - call fill, pass it an empty dataset
        protected void FillDataSet(bool testCondition)
        {
            if (testCondition)
            {
                FillDataSet();
            }
        }
        //MET
        //DESC:
        //  - call the fill method with the empty dataset
        protected void FillDataSet()
        {
            // A refill would Clear first and lose pending edits, so the request is ignored while
            // any row is added, modified or deleted. Save or abort before refreshing.
            bool hasChanges = HasChanges();
            Logs.Dbg.Log(hasChanges, this, "FillDataSet", "DataSet has changes in it! Request ignored");
            if (!hasChanges)
            {
                this.Clear();
                // Fill uses whatever SelectCommand the adapter currently holds. Callers must have
                // run PrepareForSelect or an earlier select; with no adapter this throws.
                m_adapter.Fill(this);
                m_hasBeenFilled = true;
            }
        }
        //MET
        //DESC:
        //  - clear the data set if the test is passed
        protected void Clear(bool testCondition)
        {
            if (testCondition)
            {
                this.Clear();
            }
        }

        //MET
        //DESC:
        //  - this method will take whatever was set into the select statement and fill the dataset with the answer to that select statement
        protected void FillDataSetOnlyIfNeverFilled()
        {
            FillDataSet(!m_hasBeenFilled);
        }
        //MET
        //DESC:
        //  - will return a data adapter that has all the commands sent in
        //  - transaction can be null
        protected void PrepareDataAdapterForQuery(IDbConnection connection, IDbTransaction transaction, ref bool createdNewAdapter)
        {
            createdNewAdapter = false;
            Logs.Dbg.Log(connection, this, "PrepareDataAdapterForQuery", "No connection available");
            if (connection != null)
            {
                try
                {
                    if (m_adapter == null)
                    {
                        // Get a data adapter
                        m_adapter = QueryHelper.GetNewDataAdapter(m_connectionType);
                        createdNewAdapter = true;

                        // Build the default commands (must be done AFTER connection is built and assigned all that good auto-brainified stuff everyone likes about this API!)
                        BuildDefaultCommands();

                        // Tell the adapter our business object set's handlers to be utilized when they need to be
                        switch (m_connectionType)
                        {
                            case ConnectionType.Odbc:
                                ((OdbcDataAdapter)m_adapter).RowUpdating += new OdbcRowUpdatingEventHandler(OnRowUpdating);
                                ((OdbcDataAdapter)m_adapter).RowUpdated += new OdbcRowUpdatedEventHandler(OnRowUpdated);
                                break;
                            case ConnectionType.OleDb:
                                ((OleDbDataAdapter)m_adapter).RowUpdating += new OleDbRowUpdatingEventHandler(OnRowUpdating);
                                ((OleDbDataAdapter)m_adapter).RowUpdated += new OleDbRowUpdatedEventHandler(OnRowUpdated);
                                break;
                            case ConnectionType.Oracle:
                                ((OracleDataAdapter)m_adapter).RowUpdating += new OracleRowUpdatingEventHandler(OnRowUpdating);
                                ((OracleDataAdapter)m_adapter).RowUpdated += new OracleRowUpdatedEventHandler(OnRowUpdated);
                                break;
                            case ConnectionType.SqlServer:
                                ((SqlDataAdapter)m_adapter).RowUpdating += new SqlRowUpdatingEventHandler(OnRowUpdating);
                                ((SqlDataAdapter)m_adapter).RowUpdated += new SqlRowUpdatedEventHandler(OnRowUpdated);
                                break;
                            default:
                                Logs.Dbg.Log(this, "PrepareDataAdapterForQuery", "Unknown connection type: " + m_connectionType.ToString());
                                break;
                        }
                    }

                    // Set the delete, insert, and update commands in the data adapter (since they are no longer only automatically created by the command builder and thus managed in the data adapter itself, we have to shuttle them ourselves!)
                    m_adapter.InsertCommand = m_insertCommand;
                    m_adapter.DeleteCommand = m_deleteCommand;
                    m_adapter.UpdateCommand = m_updateCommand;

                    // Set the connection and transaction objects in the adapter, which means conditionally set them in all the internal commands
                    m_adapter = QueryHelper.SetDataAdapterConnectionObjects(m_adapter, connection, transaction);
                }
                catch (System.Exception e)
                {
                    // Unlike most methods here, failures are rethrown. Callers without their own
                    // try block let them propagate.
                    Logs.Dbg.LogExceptionErrorAndRethrow(this, "BuildDefaultCommands", e, m_adapter, "The data adapter");
                }
            }
        }
        //MET
        //DESC:
        //  - Do this for updates and inserts
        protected void PrepareForUpdate(ref IDbConnection connection)
        {
            // This overload opens its own transaction. The caller receives only the connection, so
            // committing is left to code holding that transaction.
            IDbTransaction transaction = null;

            // Get a connection
            GetNewConnection(ref connection, ref transaction);
            Logs.Dbg.Log(connection, this, "PrepareForUpdate", "No connection generated");
            if (connection != null)
            {
                // Send the connection and transaction to the overload
                PrepareForUpdate(ref connection, transaction);
            }
        }
        //MET
        //DESC:
        //  - Do this for updates and inserts
        protected void PrepareForUpdate(ref IDbConnection connection, IDbTransaction transaction)
        {
            Logs.Dbg.Log(connection, this, "PrepareForUpdate", "No connection provided");
            if (connection != null)
            {
                bool createdNewAdapter = false;
                // Prepare the data adapter for the query given these commands and obtained connection/transaction
                PrepareDataAdapterForQuery(connection, transaction, ref createdNewAdapter);

                Logs.Trc.Log(false, this, "PrepareForUpdate", "UPDATE Command being used:");
                Logs.Trc.Indent(false);
                Logs.Trc.Log(false, this, "PrepareForUpdate", m_adapter.UpdateCommand.CommandText);
                Logs.Trc.UnIndent(false);
            }
        }

        //MET
        //DESC:
        //  - this operation should perform any needed "last-known state" calculations after a query is completed
        protected void OnQueryCompleted(IDbConnection connection)
        {
            Logs.Dbg.Log(connection, this, "OnQueryComplete", "No connection provided");
            if (connection != null)
            {
                // Check that the final state of this connection is closed
                ConnectionHelper.InsureConnectionIsClosed(connection);
            }
        }
        #endregion

        #region SELECT Operations
        //MET
        //DESC:
        //  - request all records
        //
        //PRE:
        //  - table name is given
        public virtual void HandleSelectAll()
        {
            Logs.Dbg.Log(m_tableName, this, "HandleSelectAll", "No table name found");
            if (m_tableName != null)
            {
                string queryString = null;
                try
                {
                    // Build the query
                    queryString = "SELECT * FROM " + m_tableName;

                    // Get the query command
                    IDbCommand selectCommand = QueryHelper.GetNewCommand(m_connectionType, queryString);

                    // Prepare input and output for select, which is base class functionality (input is a connection and transaction, output is a connection and select command with fully qualified parameters)
                    IDbConnection connection = null;
                    PrepareForSelect(ref connection, selectCommand);
                    Logs.Dbg.Log(connection, this, "HandleSelectAll", "No connection generated");
                    if (connection != null)
                    {
                        // Fill the dataset with the results of the situation
                        FillDataSet();

                        // Opens BusinessObjectSet up to any work after a query is completed
                        OnQueryCompleted(connection);
                    }
                }
                catch (System.Exception e)
                {
                    this.HandleError("HandleSelectAll", "Failed 'SELECT *' for '" + m_tableName + "' table", e, queryString, "The Query String");
                }
            }
        }
        //MET
        //DESC:
        //  - request all records where tested field value is exactly equal to given value
        //
        //PRE:
        //  - table name is given
        protected virtual void HandleSelectAllWhere(ParameterSet[] whereParameters, string orderByClause)
        {
            // A null ORDER BY aborts the whole select rather than just omitting the clause.
            Logs.Dbg.Log(orderByClause, this, "HandleSelectAllWhere", "No ORDER BY clause provided");
            if (orderByClause != null)
            {
                Logs.Dbg.Log(m_tableName, this, "HandleSelectAllWhere", "No table name found");
                if (m_tableName != null)
                {
                    try
                    {
                        // Build the base, where-less select statement
                        string queryString = "SELECT * FROM " + m_tableName + " " + QueryHelper.GetWhereStringWithNamedParameters(whereParameters, GetParameterIdentifier());

                        // Apply the ORDER BY piece if user desires it
                        if (orderByClause != null)
                        {
                            queryString += " ORDER BY " + orderByClause;
                        }

                        // Pass the query on to be handled by the full-signatured public method
                        HandleSelectQuery(queryString, whereParameters);
                    }
                    catch (System.Exception e)
                    {
                        this.HandleError("HandleSelectAllWhere", "Failed SELECT for '" + m_tableName + "' table", e, m_adapter.SelectCommand, "The Select Command");
                    }
                }
            }
        }
        //MET
        //DESC:
        //   - request all records where tested field value is "like" the given value
        protected virtual void HandleSelectAllWhere(string whereClause, string orderByClause)
        {
            // Both clauses are required. With either one null, nothing is queried and the set
            // keeps its rows.
            Logs.Dbg.Log(whereClause, this, "HandleSelectAllWhere", "No WHERE clause provided");
            if (whereClause != null)
            {
                Logs.Dbg.Log(orderByClause, this, "HandleSelectAllWhere", "No ORDER BY clause provided");
                if (orderByClause != null)
                {
                    try
                    {
                        // Build the query
                        string queryString = "SELECT * FROM " + m_tableName + " WHERE " + whereClause + " ORDER BY " + orderByClause;
                        
                        // Get the query command
                        IDbCommand selectCommand = QueryHelper.GetCommandByType(m_connectionType, queryString);

                        // Prepare input and output for select, which is base class functionality (input is a connection and transaction, output is a connection and select command with fully qualified parameters)
                        IDbConnection connection = null;
                        PrepareForSelect(ref connection, selectCommand);
                        Logs.Dbg.Log(connection, this, "HandleSelectAllWhere", "No connection generated");
                        if (connection != null)
                        {
                            // Fill the dataset with the results of the situation
                            FillDataSet();

                            // Opens BusinessObjectSet up to any work after a query is completed
                            OnQueryCompleted(connection);
                        }
                    }
                    catch (System.Exception e)
                    {
                        this.HandleError("HandleSelectAllWhere", "Failed SELECT request for '" + m_tableName + "' table", e, m_adapter.SelectCommand, "The Select Command");
                    }
                }
            }
        }
        #endregion

        #region UPDATE Operations
        //MET
        //DESC:
        //  - this should persist the changes in the data set
        public virtual void HandlePersistChanges(IDbConnection connection, IDbTransaction transaction)
        {
            // The caller owns the connection and transaction. This method rolls back on failure
            // but never commits or closes; HandlePersistChanges() does both.
            Logs.Dbg.Log(connection, this, "HandlePersistChanges", "No data connection provided");
            if (connection != null)
            {
                try
                {
                    // Only update when there are actually changes
                    if (this.HasChanges())
                    {
                        // Prepare for the update (connection, transaction, and adapter)
                        PrepareForUpdate(ref connection, transaction);

                        Logs.Dbg.Log(m_adapter, this, "HandlePersistChanges", "No data adapter found/created");
                        if (m_adapter != null)
                        {
                            // Update the database
                            m_adapter.Update(this);
                        }
                        else
                        {
                            // Abort
                            if (transaction != null)
                            {
                                transaction.Rollback();
                            }
                            this.HandleError("HandlePersistChanges", "Failed to save the changes in the " + this.GetTableName() + " table (No data adapter)");
                        }
                    }

                    // Make sure any children also then get a shot at updating their changes within this transaction/connection
                    HandlePersistChangesInChildren(connection, transaction);
                }
                catch (System.Exception e)
                {
                    // Abort due to the exception
                    if (transaction != null)
                    {
                        transaction.Rollback();
                    }
                    if (m_adapter != null && m_adapter.UpdateCommand != null)
                    {
                        IDbCommand updateCmd = m_adapter.UpdateCommand;
                        this.HandleError("HandlePersistChanges", "Failed to save the changes in the " + this.GetTableName() + " table", e, updateCmd, "Update Command");
                    }
                    else
                    {
                        this.HandleError("HandlePersistChanges", "Failed to save the changes in the " + this.GetTableName() + " table", e);
                    }
                }
            }
        }

        //MET
        //DESC:
        //  - this should persist the changes in the data set
        public virtual void HandlePersistChanges()
        {
            // Get a connection
            IDbConnection connection = null;
            IDbTransaction transaction = null;
            GetNewConnection(ref connection, ref transaction);
            Logs.Dbg.Log(connection, this, "PrepareForUpdate", "No connection generated");
            if (connection != null)
            {
                // Send the connection and transaction to the overload
                HandlePersistChanges(connection, transaction);
            }
            // ADO.NET transactions report a null Connection once rolled back. This test therefore
            // commits only when no set in the tree rolled back.
            if (transaction != null && transaction.Connection != null)
            {
                transaction.Commit();
            }
            // Always runs, so the connection is closed even after a failure. A null connection
            // from a failed open is ignored.
            OnQueryCompleted(connection);
        }
        //MET
        //DESC:
        //  - this should persist the changes for any children in the data set
        protected void HandlePersistChangesInChildren(IDbConnection connection, IDbTransaction transaction)
        {
            Logs.Dbg.Log(connection, this, "HandlePersistChangesInChildren", "No connection provided");
            if (connection != null)
            {
                Logs.Dbg.Log(m_childBusinessObjectSets, this, "HandlePersistChangesInChildren", "No child array found");
                if (m_childBusinessObjectSets != null)
                {
                    // The count is taken once before the loop, so children added by a child's own
                    // save hook are not visited in this pass.
                    for (int i = m_childBusinessObjectSets.Count, j = 0; j < i; j++)
                    {
                        BusinessObjectSet child = (BusinessObjectSet)m_childBusinessObjectSets[j];
                        Logs.Dbg.Log(child, this, "HandlePersistChangesInChildren", "No child business object set at " + j);
                        if (child != null)
                        {
                            // Each child also recurses into its own children, giving a depth-first
                            // save in insertion order.
                            child.HandlePersistChanges(connection, transaction);
                        }
                    }
                }
            }
        }
        #endregion

        #region Abort Operations
        //MET
        //DESC:
        //  - this should abort any unpersisted changes in the data set
        public virtual void HandleAbortAllChanges()
        {
            // RejectChanges returns rows to their last accepted state. Added rows are removed,
            // deleted rows come back and edits are reverted.
            if (HasChanges())
            {
                RejectChanges();
            }

            // Children are aborted even when this set had nothing to reject.
            HandleAbortChangesInChildren();
        }

        //MET
        //DESC:
        //  - this should abort any unpersisted changes in the data set
        public virtual void HandleAbortChangesInThisBusinessObjectSetOnly()
        {
            if (HasChanges())
            {
                RejectChanges();
            }
        }
        //MET
        //DESC:
        //  - this should abort the changes for any children in the data set
        protected void HandleAbortChangesInChildren()
        {
            Logs.Dbg.Log(m_childBusinessObjectSets, this, "HandleAbortChangesInChildren", "No child array found");
            if (m_childBusinessObjectSets != null)
            {
                for (int i = m_childBusinessObjectSets.Count, j = 0; j < i; j++)
                {
                    BusinessObjectSet child = (BusinessObjectSet)m_childBusinessObjectSets[j];
                    Logs.Dbg.Log(child, this, "HandleAbortChangesInChildren", "No child business object set at " + j);
                    if (child != null)
                    {
                        child.HandleAbortAllChanges();
                    }
                }
            }
        }
        #endregion

        #region Operational Error Handling
        public virtual void HandleError(string callingMethod, string errorString)
        {
            if (m_errorHandler == null)
            {
                // The current global handler is cached on first use, so a handler registered later
                // is not picked up. SetErrorHandler replaces the cached one.
                m_errorHandler = ErrorHandlerHelper.GetCurrentErrorHandler();
            }
            if (m_errorHandler != null)
            {
                m_errorHandler.HandleError(this, callingMethod, errorString);
            }
            else
            {
                Logs.Dbg.Log(this, "HandleError", "No error handler specified for " + this.DataSetName);
                // With no handler anywhere, errors are only logged and never thrown. Failing
                // operations look like no-ops to callers.
                LoggingHelper.DoublyLogError(this, callingMethod, errorString);
            }
        }
        public virtual void HandleError(string callingMethod, string errorString, System.Exception e)
        {
            if (m_errorHandler == null)
            {
                m_errorHandler = ErrorHandlerHelper.GetCurrentErrorHandler();
            }
            if (m_errorHandler != null)
            {
                m_errorHandler.HandleError(this, callingMethod, errorString, e);
            }
            else
            {
                Logs.Dbg.Log(this, "HandleError", "No error handler specified for " + this.DataSetName);
                // The exception must be non-null; its trimmed message is appended to the logged
                // text.
                LoggingHelper.DoublyLogError(this, callingMethod, errorString + " (" + e.Message.Trim() + ")");
            }
        }
        public virtual void HandleError(string callingMethod, string errorString, System.Exception e, object objectToDump, string nameOfObjectToDump)
        {
            if (m_errorHandler == null)
            {
                m_errorHandler = ErrorHandlerHelper.GetCurrentErrorHandler();
            }
            if (m_errorHandler != null)
            {
                m_errorHandler.HandleError(this, callingMethod, errorString, e, objectToDump, nameOfObjectToDump);
            }
            else
            {
                Logs.Dbg.Log(this, "HandleError", "No error handler specified for " + this.DataSetName);
                LoggingHelper.DoublyLogError(this, callingMethod, errorString + " (" + e.Message.Trim() + ")");
            }
        }
        #endregion

        #region Data Table Operations
        #region Changing Fields
        //MET
        //DESC:
        //  - set the given fieldName's value to the given fieldValue in the first row
        public void HandleSetRowFieldValue(string fieldName, object fieldValue)
        {
            HandleSetRowFieldValue(0, fieldName, fieldValue);
        }
        //MET
        //DESC:
        //  - set the given fieldName's value to the given fieldValue in the row specified
        public void HandleSetRowFieldValue(int rowNumber, string fieldName, object fieldValue)
        {
            Logs.Dbg.Log(fieldName, this, "HandleSetRowFieldValue", "No field name provided");
            if (fieldName != null)
            {
                int numRows = this.HandleGetResultsCount();
                Logs.Dbg.Log((rowNumber < 0 || rowNumber >= numRows), this, "HandleSetRowFieldValue", rowNumber + " isn't a valid row index value for " + this.DataSetName);
                // Only rows 0 to count minus 1 are accepted. Out-of-range numbers are logged and
                // ignored without throwing.
                if (rowNumber >= 0 && rowNumber < numRows)
                {
                    DataTable table = this.GetDataTable();
                    Logs.Dbg.Log(table, this, "HandleSetRowFieldValue", "No data table found");
                    if (table != null)
                    {
                        try
                        {
                            DataRow row = table.Rows[rowNumber];
                            Logs.Dbg.Log(row, this, "HandleSetRowFieldValue", "No row found at " + rowNumber + " in " + this.DataSetName);

                            // Set the value if needed
                            if (row != null)
                            {
                                // The indexer never returns null for a stored null; it returns
                                // DBNull, so Equals is always called on an object.
                                object origVal = row[fieldName];
                                object newVal = fieldValue;
                                // The write is skipped when the stored value already equals the
                                // new one. Example: setting 5 on a field holding 5 leaves the row
                                // as it was.
                                if (!origVal.Equals(newVal))
                                {
                                    // A null argument is stored as DBNull, mirroring
                                    // HandleGetRowFieldValue, which maps DBNull back to null.
                                    if (fieldValue != null)
                                    {
                                        row[fieldName] = fieldValue;
                                    }
                                    else
                                    {
                                        row[fieldName] = DBNull.Value;
                                    }

                                    Logs.Trc.Log(DataTrcDefinitions.TRACE_DATABASE_TABLESET_OPERATIONS, this, "HandleSetRowFieldValue", string.Format("Set {0} value to {1} at row {2} in the {3} table", fieldName, fieldValue, rowNumber, m_tableName));
                                }
                            }
                        }
                        catch (System.Exception e)
                        {
                            this.HandleError("HandleSetRowFieldValue", "Failed to change the " + fieldName + " value in the " + m_tableName + " table in row " + rowNumber, e, m_adapter, "The Data Adapter");
                        }
                    }
                }
            }
        }
        #endregion
        #region Basic Data Table Functions
        //MET
        //DESC:
        //  - get the count of records in the first table
        public int HandleGetResultsCount()
        {
            int count = 0;
            DataTable table = GetDataTable();
            Logs.Dbg.Log(table, this, "HandleGetResultsCount", "No data table found");
            if (table != null)
            {
                // Rows.Count still includes rows marked Deleted until changes are accepted.
                // Indexes and counts here can point at rows whose values throw when read.
                count = table.Rows.Count;
            }
            return (count);
        }

        //MET
        //DESC:
        //  - remove the given record from the table, but don't commit the change yet
        //  - may be with the row delete() method
        public void HandleRemoveRow(int rowNumber)
        {
            // Prepares the adapter and schema before the index is checked, so a valid index can
            // refer to a realized table.
            PrepareForRowOperation();
            DataTable table = GetDataTable();
            Logs.Dbg.Log(table, this, "HandleRemoveRow", "Failed to realize table in " + this.DataSetName);
			if (table != null)
			{
                bool isValidRow = IsValidRowNumber(rowNumber);
                Logs.Dbg.Log(!isValidRow, this, "HandleRemoveRow", "Invalid row number: " + rowNumber + " in " + this.DataSetName);
				if (isValidRow)
				{
					DataRow row = table.Rows[rowNumber];
                    Logs.Dbg.Log(row, this, "HandleRemoveRow", "Couldn't retrieve the row at " + rowNumber + " in " + this.DataSetName);
					if (row != null)
					{
						HandleRemoveRow(row);
					}
                }
            }
        }
        //MET
        //DESC:
        //  - remove the given row from the dataset and mark the row as changed but not yet commited
        //  - may be with the row delete() method
        public void HandleRemoveRow(DataRow row)
        {
            Logs.Dbg.Log(row, this, "HandleRemoveRow", "No row provided");
            if (row != null)
            {
                try
                {
                    PrepareForRowOperation();
                    DataTable table = GetDataTable();
                    Logs.Dbg.Log(table, this, "HandleRemoveRow", "Failed to realize table in " + this.DataSetName);
                    if (table != null)
                    {
                        // Remove it from the dataset
                        row.Delete();
                    }
                }
                catch (System.Exception e)
                {
                    HandleError("HandleRemoveRow", "Failed to remove row", e, row, "The Data Row");
                }
            }
        }

        //MET
        //DESC:
        //  - this will add a new record - given the values for each listed field
        public DataRow HandleAddRow(params NameValuePair[] fieldValues)
        {
            // The row is added to the table before any field is set. Columns that disallow nulls
            // can therefore fail while the row already exists.
            DataRow newRow = HandleAddRow();
            Logs.Dbg.Log(newRow, this, "HandleAddRow", "No row added");
            if (newRow != null)
            {
                Logs.Trc.Log(false, this, "HandleAddRow", "Field values being added:");
                Logs.Trc.Indent(false);
                Logs.Trc.LogDump(false, this, "HandleAddRow", fieldValues);
                Logs.Trc.UnIndent(false);

                Logs.Dbg.Log(fieldValues, this, "HandleAddRow", "No field values provided");
                if (fieldValues != null)
                {
                    string fieldName = "";
                    try
                    {
                        if (fieldValues != null)
                        {
                            for (int i = fieldValues.Length, j = 0; j < i; j++)
                            {
                                NameValuePair pair = fieldValues[j];
                                Logs.Dbg.Log(pair, this, "HandleAddRow", "No field value at " + j + " in " + this.DataSetName);
                                if (pair != null)
                                {
                                    fieldName = pair.Name;
                                    Logs.Dbg.Log(fieldName, this, "HandleAddRow", "No field name found at " + j + " in " + this.DataSetName);
                                    if (fieldName != null)
                                    {
                                        // Set the field's value, null it out as a DBNull if it is
                                        object val = pair.Val;
                                        // Null and the empty string are both stored as DBNull. For
                                        // example, a field set to "" reads back through
                                        // HandleGetRowFieldValueString as null, not "".
                                        if (val == null)
                                        {
                                            val = DBNull.Value;
                                        }
                                        else if (val is string)
                                        {
                                            if (((string)val).CompareTo("") == 0)
                                            {
                                                val = DBNull.Value;
                                            }
                                        }

                                        // An unknown field name throws here and stops the loop.
                                        // Fields earlier in the array keep their values and the
                                        // partly filled row stays in the table.
                                        newRow[fieldName] = val;
                                    }
                                }
                            }
                        }
                    }
                    catch (System.Exception e)
                    {
                        this.HandleError("HandleAddRow", "Failed to set the field value for '" + fieldName + "' in the new row of the " + this.GetTableName() + " table", e);
                    }
                }
            }
            return (newRow);
        }
        //MET
        //DESC:
        //  - this will add a new row without any value immediately assigned at all
        public DataRow HandleAddRow()
        {
            DataRow newRow = null;
            try
            {
                // On a fresh set this builds the adapter and, if needed, realizes the table schema
                // through GetDataTable.
                PrepareForRowOperation();
                DataTable table = GetDataTable();
                Logs.Dbg.Log(table, this, "HandleAddRow", "Failed to realize table in " + this.DataSetName);
                if (table != null)
                {
                    // NewRow only creates a detached row with the table's schema. Add attaches it
                    // in the Added state, so it is inserted on the next save.
                    newRow = table.NewRow();
                    table.Rows.Add(newRow);
                }
            }
            catch (System.Exception e)
            {
                this.HandleError("HandleAddRow", "Failed to add the new row", e, newRow, "The New Row");
            }
            return (newRow);
        }
        #endregion
        #region Data Table Index Manipulation
        //MET
        //DESC:
        //  - this will grab the first table in a set (Tables[0])
        protected DataTable GetDataTable()
        {
            return GetDataTable(0);
        }
        //MET
        //DESC:
        //  - this will grab the indexed table in a set
        protected DataTable GetDataTable(int index)
        {
            DataTable result = null;
            // A negative index returns null without touching the database.
            Logs.Dbg.Log(index < 0, this, "GetDataTable", "Bad index: " + index);
            if (index >= 0)
            {
                int count = Tables.Count;
                // A set with no tables yet makes a database round trip to realize its schema. Any
                // read or count on a fresh set can therefore open a connection.
                if (count < 1)
                {
                    RealizeTable();
                    count = Tables.Count;
                }

                Logs.Dbg.Log(count <= index, this, "GetDataTable", "No data table found at Tables[" + index + "]");
                if (count > index)
                {
                    DataTable table = Tables[index];
                    Logs.Dbg.Log(table, this, "GetDataTable", "No data table found at " + index);
                    if (table != null)
                    {
                        result = table;
                    }
                }
            }
            return result;
        }
        #endregion
        #region Data Table Retrieval
        #region Object Handling
        //MET
        //DESC:
        //  - this will get the indexed row's field value
        //  - you must know what object types this method is expected to return
        public object HandleGetRowFieldValue(string fieldName)
        {
            return HandleGetRowFieldValue(0, fieldName);
        }
        //MET
        //DESC:
        //  - this will get the indexed row's field value
        //  - you must know what object types this method is expected to return
        public object HandleGetRowFieldValue(int row, string fieldName)
        {
            object result = null;
            Logs.Dbg.Log(fieldName, this, "HandleGetRowFieldValue", "No field name provided");
            if (fieldName != null)
            {
                DataRow dataRow = HandleGetRowAt(row);
                Logs.Dbg.Log(dataRow, this, "HandleGetRowFieldValue", "No row found at " + row);
                if (dataRow != null)
                {
                    try
                    {
                        // Reading a row marked Deleted throws. The catch below turns this into a
                        // HandleError call and a null result.
                        result = dataRow[fieldName];
                        Logs.Trc.Log(DataTrcDefinitions.TRACE_DATABASE_TABLESET_OPERATIONS, this, "HandleGetRowFieldValue", this.DataSetName + " dataset selected row field value returned " + result.ToString());
                        // DBNull is turned into null so callers test a single empty value. A
                        // genuinely missing row also returns null, so the two cannot be told
                        // apart.
                        if (result is System.DBNull)
                        {
                            result = null;
                        }
                    }
                    catch (System.Exception e)
                    {
                        this.HandleError("HandleGetRowFieldValue", "Failed to get a value for the " + fieldName + " field from row " + row + " of the " + m_tableName + " table", e, dataRow, "The Row");
                    }
                }
            }
            return (result);
        }
        //MET
        //DESC:
        //  - this will get the datarow at the given index
        public DataRow HandleGetRowAt(int row)
        {
            DataRow result = null;
            DataTable table = GetDataTable();
            Logs.Dbg.Log(table, this, "HandleGetRowAt", "No data table found");
            if (table != null)
            {
                int rowCount = HandleGetResultsCount();
                Logs.Dbg.Log(row >= rowCount || row < 0, this, "HandleGetRowAt", "Bad row value: " + row);
                // Valid rows are 0 to HandleGetResultsCount minus 1. Anything else yields null
                // without calling HandleError.
                if (row >= 0 && row < rowCount)
                {
                    try
                    {
                        result = table.Rows[row];
                        Logs.Trc.Log(DataTrcDefinitions.TRACE_DATABASE_TABLESET_OPERATIONS, this, "HandleGetRowAt", DataSetName + " dataset row " + row + " returned ");
                    }
                    catch (System.Exception e)
                    {
                        this.HandleError("HandleGetRowAt", "Failed to get row " + row + " of the " + m_tableName + " table", e, table, "The Data Table");
                    }
                }
            }
            return (result);
        }
        #endregion
        #endregion
        #endregion

        #region Query Building/Handling

        //MET
        //DESC:
        //  - specific query string support
        protected virtual IDbCommand OnGetDeleteCommand()
        {
            return null;
        }
        //MET
        //DESC:
        //  - specific query string support
        protected virtual IDbCommand OnGetInsertCommand()
        {
            return null;
        }
        //MET
        //DESC:
        //  - specific query string support
        protected virtual IDbCommand OnGetUpdateCommand()
        {
            return null;
        }

        //MET
        //DESC:
        //  - selected row updating event handlers for each connection's types
        protected void OnRowUpdating(object sender, OdbcRowUpdatingEventArgs args)
        {
            // The four provider-typed overloads exist because each adapter raises its own
            // event-argument type. All funnel into one virtual handler.
            HandleOnRowUpdating(sender, args);
        }
        //MET
        //DESC:
        //  - selected row updating event handlers for each connection's types
        protected void OnRowUpdating(object sender, OleDbRowUpdatingEventArgs args)
        {
            HandleOnRowUpdating(sender, args);
        }
        //MET
        //DESC:
        //  - selected row updating event handlers for each connection's types
        protected void OnRowUpdating(object sender, OracleRowUpdatingEventArgs args)
        {
            HandleOnRowUpdating(sender, args);
        }
        //MET
        //DESC:
        //  - selected row updating event handlers for each connection's types
        protected void OnRowUpdating(object sender, SqlRowUpdatingEventArgs args)
        {
            HandleOnRowUpdating(sender, args);
        }

        //MET
        //DESC:
        //  - can be overloaded to calculate and set any triggerish results before any ADO row update gets to it
        protected virtual void HandleOnRowUpdating(object sender, RowUpdatingEventArgs args)
        {
            // Runs before every row the adapter sends. It only traces, and assumes all four
            // adapter commands are set, as PrepareDataAdapterForQuery guarantees after
            // BuildDefaultCommands.
            Logs.Trc.Log(false, this, "OnRowUpdating", "Default SQL commands built for " + this.DataSetName + ":");
            Logs.Trc.Indent(false);
            Logs.Trc.Log(false, this, "OnRowUpdating", "SELECT: '" + m_adapter.SelectCommand.CommandText + "'");
            Logs.Trc.Log(false, this, "OnRowUpdating", "INSERT: '" + m_adapter.InsertCommand.CommandText + "'");
            Logs.Trc.Log(false, this, "OnRowUpdating", "DELETE: '" + m_adapter.DeleteCommand.CommandText + "'");
            Logs.Trc.Log(false, this, "OnRowUpdating", "UPDATE: '" + m_adapter.UpdateCommand.CommandText + "'");
            Logs.Trc.UnIndent(false);

            Logs.Trc.Log(false, this, "OnRowUpdating", "Default command parameters built for " + this.DataSetName + ":");
            Logs.Trc.Indent(false);
            Logs.Trc.Log(false, this, "OnRowUpdating", "SELECT Command:");
            Logs.Trc.Indent(false);
            Logs.Trc.LogDump(false, this, "OnRowUpdating", m_adapter.SelectCommand.Parameters);
            Logs.Trc.UnIndent(false);
            Logs.Trc.Log(false, this, "OnRowUpdating", "INSERT Command:");
            Logs.Trc.Indent(false);
            Logs.Trc.LogDump(false, this, "OnRowUpdating", m_adapter.InsertCommand.Parameters);
            Logs.Trc.UnIndent(false);
            Logs.Trc.Log(false, this, "OnRowUpdating", "DELETE Command:");
            Logs.Trc.Indent(false);
            Logs.Trc.LogDump(false, this, "OnRowUpdating", m_adapter.DeleteCommand.Parameters);
            Logs.Trc.UnIndent(false);
            Logs.Trc.Log(false, this, "OnRowUpdating", "UPDATE Command:");
            Logs.Trc.Indent(false);
            Logs.Trc.LogDump(false, this, "OnRowUpdating", m_adapter.UpdateCommand.Parameters);
            Logs.Trc.UnIndent(false);
            Logs.Trc.UnIndent(false);
        }

        /// <summary>
        /// Helper for OnCopyUpdatedFieldValuesIntoRow overrides: copies a database-generated output
        /// parameter back into the in-memory row after an insert or update. It never throws; every
        /// failure is logged only.
        /// </summary>
        protected void CopyParameterValueIntoDataRowValue(string fieldName, IDataParameterCollection parameters, DataRow row, StatementType statementType)
        {
            Logs.Dbg.Log(fieldName, this, "CopyParameterValueIntoDataRowValue", "No field name provided");
            if (fieldName != null)
            {
                Logs.Dbg.Log(parameters, this, "CopyParameterValueIntoDataRowValue", "No parameters provided");
                if (parameters != null)
                {
                    Logs.Dbg.Log(row, this, "CopyParameterValueIntoDataRowValue", "No data row provided");
                    if (row != null)
                    {
                        try
                        {
                            // Grab the value of the parameter the SELECT found
                            object val = ((IDataParameter)parameters[GetParameterIdentifier() + fieldName]).Value;
                            // A null or DBNull output leaves the row's existing value untouched
                            // rather than blanking it.
                            if (val != null && !(val is System.DBNull))
                            {
                                // Put the selected value into the proper place in the in-memory dataset
                                row[fieldName] = ((IDataParameter)parameters[GetParameterIdentifier() + fieldName]).Value;
                            }
                            else
                            {
                                Logs.Dbg.Log(this, "CopyParameterValueIntoDataRowValue", "The parameter value for " + GetParameterIdentifier() + fieldName + " was null in " + this.DataSetName);
                                Logs.Dbg.Log(this, "CopyParameterValueIntoDataRowValue", "...Could this be due to a missing sequence on the table, or one to which you do not have permissions?");
                            }
                        }
                        catch (System.Exception e)
                        {
                            // statementType is used only in this message. The copy itself is the
                            // same for inserts and updates.
                            Logs.Dbg.Log(this, "CopyParameterValueIntoDataRowValue", "Failed to return value for " + fieldName + " field during " + statementType.ToString() + " in " + this.DataSetName);
                            Logs.Dbg.Indent();
                            Logs.Dbg.LogExceptionError(this, "CopyParameterValueIntoDataRowValue", e);
                            Logs.Dbg.UnIndent();
                        }
                    }
                }
            }
        }

        //MET
        //DESC:
        //  - selected row updating event handlers for each connection's types
        protected void OnRowUpdated(object sender, OdbcRowUpdatedEventArgs args)
        {
            // Funnels the provider-specific event into HandleOnRowUpdated so subclasses override a
            // single method.
            HandleOnRowUpdated(sender, args);
        }
        //MET
        //DESC:
        //  - selected row updating event handlers for each connection's types
        protected void OnRowUpdated(object sender, OleDbRowUpdatedEventArgs args)
        {
            HandleOnRowUpdated(sender, args);
        }
        //MET
        //DESC:
        //  - selected row updating event handlers for each connection's types
        protected void OnRowUpdated(object sender, OracleRowUpdatedEventArgs args)
        {
            HandleOnRowUpdated(sender, args);
        }
        //MET
        //DESC:
        //  - selected row updating event handlers for each connection's types
        protected void OnRowUpdated(object sender, SqlRowUpdatedEventArgs args)
        {
            HandleOnRowUpdated(sender, args);
        }

        //MET
        //DESC:
        //  - can be overloaded to chec ka trigger-done value and do any copying into the rows
        protected virtual void HandleOnRowUpdated(object sender, RowUpdatedEventArgs args)
        {
            try
            {
                // Copy any pieces into the updated row that we dictate
                OnCopyUpdatedFieldValuesIntoRow(args);

                // And let any overloaded method have the crack at it
                if (LogChangesToAuditHistory())
                {
                    OnLogChangeData(args);
                }

                Logs.Trc.Log(false, this, "OnRowUpdated", "Default SQL commands built for " + this.DataSetName + ":");
                // Everything from here runs inside the adapter's Update loop. Exceptions are
                // caught and only logged so a failing hook cannot abort the remaining rows. This
                // also means audit or copy failures never reach the caller.
                Logs.Trc.Indent(false);
                Logs.Trc.Log(false, this, "OnRowUpdated", "SELECT: '" + m_adapter.SelectCommand.CommandText + "'");
                Logs.Trc.Log(false, this, "OnRowUpdated", "INSERT: '" + m_adapter.InsertCommand.CommandText + "'");
                Logs.Trc.Log(false, this, "OnRowUpdated", "DELETE: '" + m_adapter.DeleteCommand.CommandText + "'");
                Logs.Trc.Log(false, this, "OnRowUpdated", "UPDATE: '" + m_adapter.UpdateCommand.CommandText + "'");
                Logs.Trc.UnIndent(false);
            }
            catch (System.Exception e)
            {
                Logs.Dbg.LogExceptionError(this, "OnRowUpdated", e);
            }
        }

        //MET
        //DESC:
        //  - the null handler at this layer of abstraction
        //  - do any changes/calculations/adjustments needed to follow-through with any info needs
        protected virtual void OnCopyUpdatedFieldValuesIntoRow(RowUpdatedEventArgs args)
        {
        }

        //MET
        //DESC:
        //  - default hook for logging stuff into the audit history
        protected virtual void OnLogChangeData(RowUpdatedEventArgs eventArgs)
        {
        }
        #endregion

        #region Base Classes' Strongly-Typed Business Objects
        //MET
        //DESC:
        //  - get field value
        public DateTime HandleGetRowFieldValueDateTime(string fieldName)
        {
            return HandleGetRowFieldValueDateTime(0, fieldName);
        }
        //MET
        //DESC:
        //  - get field value
        public DateTime HandleGetRowFieldValueDateTime(int row, string fieldName)
        {
            // DateTime.Now is returned for a bad row, a null value or a non-DateTime value. The
            // caller cannot tell a stored time from a failed read.
            DateTime result = DateTime.Now;
            int count = HandleGetResultsCount();
            Logs.Dbg.Log(row < 0 || row >= count, this, "HandleGetRowFieldValueDateTime", "Bad row number: " + row);
            if (row < count && row >= 0)
            {
                object val = HandleGetRowFieldValue(row, fieldName);
                Logs.Dbg.Log(val, this, "HandleGetRowFieldValueDateTime", "No value returned");
                if (val != null)
                {
                    if (val is DateTime)
                    {
                        DateTime dtValue = (DateTime)val;
                        // UTC storage is converted back to local time here. HandleSetFieldValue
                        // with a DateTime converts in the opposite direction.
                        if (m_useUTCTimeInTable)
                        {
                            result = DateTimeHelper.GetLocalDateTimeFrom(dtValue);
                        }
                        else
                        {
                            result = dtValue;
                        }
                    }
                    else
                    {
                        Logs.Dbg.Log(this, "HandleGetRowFieldValueDateTime", fieldName + " field doesn't hold a DateTime object, it holds a(n) " + HelperClassBase.ShortClassName(val) + " instead");
                    }
                }
            }
            return result;
        }
        public void HandleSetFieldValue(string fieldName, DateTime localTime)
        {
            HandleSetFieldValue(0, fieldName, localTime);
        }
        public void HandleSetFieldValue(int rowNumber, string fieldName, DateTime localTime)
        {
            DateTime updatedTime = localTime;
            if (m_useUTCTimeInTable)
            {
                // Converts before storing so the value matches the table's UTC convention. Reads
                // through HandleGetRowFieldValueDateTime convert it back.
                updatedTime = DateTimeHelper.GetUTCDateTimeFrom(localTime);
            }
            HandleSetRowFieldValue(rowNumber, fieldName, updatedTime);
        }
        //MET
        //DESC:
        //  - returns true if DateTimes in this database are in UTC
        //  - returns false if DateTimes in this database are in LocalTime
        public bool UsesUTCTimeInTable()
        {
            return (m_useUTCTimeInTable);
        }

        //MET
        //DESC:
        //  - get field value
        public int HandleGetRowFieldValueInt(string fieldName)
        {
            return HandleGetRowFieldValueInt(0, fieldName);
        }
        //MET
        //DESC:
        //  - get field value
        public int HandleGetRowFieldValueInt(int row, string fieldName)
        {
            // -1 signals a bad row, null, or a value not boxed exactly as int. For example, a
            // decimal column holding 5 returns -1 and only logs.
            int result = -1;
            int count = HandleGetResultsCount();
            Logs.Dbg.Log(row < 0 || row >= count, this, "HandleGetRowFieldValueInt", "Bad row number: " + row);
            if (row < count && row >= 0)
            {
                object val = HandleGetRowFieldValue(row, fieldName);
                if (val != null)
                {
                    if (val is int)
                    {
                        result = (int)val;
                    }
                    else
                    {
                        Logs.Dbg.Log(this, "HandleGetRowFieldValueInt", fieldName + " field doesn't hold an int object, it holds a(n) " + HelperClassBase.ShortClassName(val) + " instead");
                    }
                }
            }
            return result;
        }
        public void HandleSetFieldValue(string fieldName, int val)
        {
            HandleSetFieldValue(0, fieldName, val);
        }
        public void HandleSetFieldValue(int rowNumber, string fieldName, int val)
        {
            HandleSetRowFieldValue(rowNumber, fieldName, val);
        }

        //MET
        //DESC:
        //  - get field value
        public decimal HandleGetRowFieldValueDecimal(string fieldName)
        {
            return HandleGetRowFieldValueDecimal(0, fieldName);
        }
        //MET
        //DESC:
        //  - get field value
        public decimal HandleGetRowFieldValueDecimal(int row, string fieldName)
        {
            // -1 is also a storable decimal, so a stored -1 and a failed read look the same to the
            // caller.
            decimal result = -1;
            int count = HandleGetResultsCount();
            Logs.Dbg.Log(row < 0 || row >= count, this, "HandleGetRowFieldValueDecimal", "Bad row number: " + row);
            if (row < count && row >= 0)
            {
                object val = HandleGetRowFieldValue(row, fieldName);
                if (val != null)
                {
                    if (val is decimal)
                    {
                        result = (decimal)val;
                    }
                    else
                    {
                        Logs.Dbg.Log(this, "HandleGetRowFieldValueDecimal", fieldName + " field doesn't hold an decimal object, it holds a(n) " + HelperClassBase.ShortClassName(val) + " instead");
                    }
                }
            }
            return result;
        }
        public void HandleSetFieldValue(string fieldName, decimal val)
        {
            HandleSetFieldValue(0, fieldName, val);
        }
        public void HandleSetFieldValue(int rowNumber, string fieldName, decimal val)
        {
            HandleSetRowFieldValue(rowNumber, fieldName, val);
        }

        //MET
        //DESC:
        //  - get field value
        public string HandleGetRowFieldValueString(string fieldName)
        {
            return HandleGetRowFieldValueString(0, fieldName);
        }
        //MET
        //DESC:
        //  - get field value
        public string HandleGetRowFieldValueString(int row, string fieldName)
        {
            // Null covers a bad row, a DBNull value, a non-string value and a stored empty string
            // once HandleAddRow has mapped it to DBNull.
            string result = null;
            int count = HandleGetResultsCount();
            Logs.Dbg.Log(row < 0 || row >= count, this, "HandleGetRowFieldValueString", "Bad row number: " + row);
            if (row < count && row >= 0)
            {
                object val = HandleGetRowFieldValue(row, fieldName);
                if (val != null)
                {
                    if (val is string)
                    {
                        result = (string)val;
                    }
                    else
                    {
                        Logs.Dbg.Log(this, "HandleGetRowFieldValueString", fieldName + " field doesn't hold an String object, it holds a(n) " + HelperClassBase.ShortClassName(val) + " instead");
                    }
                }
            }
            return result;
        }
        public void HandleSetFieldValue(string fieldName, string val)
        {
            HandleSetRowFieldValue(0, fieldName, val);
        }
        public void HandleSetFieldValue(int rowNumber, string fieldName, string val)
        {
            HandleSetRowFieldValue(rowNumber, fieldName, val);
        }
        #endregion

        #region Data Operations
        //MET
        //DESC:
        //  - this should refresh the entire business table or query
        public void HandleRefreshData()
        {
            // Refreshing reruns the last select the adapter holds. It does nothing while changes
            // are pending or before any query has created the adapter.
            try
            {
                if (!HasChanges())
                {
                    Logs.Dbg.Log(m_adapter, this, "HandleRefreshData", "No data adapter found");
                    if (m_adapter != null)
                    {
                        // The select command's connection was closed by OnQueryCompleted. Fill
                        // opens a closed connection itself and closes it again afterwards.
                        FillDataSet();
                    }
                }
            }
            catch (System.Exception e)
            {
                this.HandleError("HandleRefreshData", "Failed to refresh data", e, m_adapter, "The Data Adapter");
            }
        }
        //MET
        //DESC:
        //  - tests for valid row number
        public virtual bool IsValidRowNumber(int row)
        {
            // Uses HandleGetResultsCount, so a row marked Deleted still counts as valid.
            bool result = false;
            if (row >= 0 && row < HandleGetResultsCount())
            {
                result = true;
            }
            return result;
        }
        //MET
        //DESC:
        //  - these methods are for the first table in the set (used by many of my classes)
        protected decimal HandleGetPrimaryKeyFieldIDValue(int row)
        {
            // -1 means no valid row or a key that is not held as a decimal. The read goes through
            // HandleGetRowFieldValueDecimal, which requires an exact decimal.
            decimal result = new decimal(-1);
            bool isValidRow = IsValidRowNumber(row);
            Logs.Dbg.Log(!isValidRow, this, "HandleGetPrimaryKeyFieldIDValue", "Invalid row number: " + row);
            if (isValidRow)
            {
                result = (decimal)HandleGetRowFieldValueDecimal(row, m_primaryKeyFieldName);
            }
            return result;
        }
        //MET
        //DESC:
        //  - finds just query results that match the given id
        public void HandleSelectByPrimaryKey(decimal id)
        {
            // The key is passed as a named parameter and the results are ordered by the key. At
            // most the matching rows replace the set's contents, and nothing is loaded while
            // changes are pending.
            HandleSelectAllWhere(new ParameterSet[] { new ParameterSet(m_primaryKeyFieldName, id) }, m_primaryKeyFieldName);
        }


        //MET
        //DESC:
        //  - do a raw query request against the database respresented by this business object set
        protected void HandleSelectQuery(string queryString)
        {
            Logs.Dbg.Log(queryString, this, "HandleSelectQuery", "No query string provided");
            if (queryString != null)
            {
                IDbCommand command = null;
                try
                {
                    // Get a new command
                    command = QueryHelper.GetNewCommand(m_connectionType, queryString);

                    // Prepare input and output for select, which is base class functionality (input is a connection and transaction, output is a connection and select command with fully qualified parameters)
                    IDbConnection connection = null;
                    // PrepareForSelect installs this command as the adapter's select, so
                    // FillDataSet below runs this query.
                    PrepareForSelect(ref connection, command);
                    Logs.Dbg.Log(connection, this, "HandleSelectAllWhere", "No connection generated");
                    if (connection != null)
                    {
                        // Fill the dataset with the results of the situation
                        FillDataSet();

                        // Opens BusinessObjectSet up to any work after a query is completed
                        OnQueryCompleted(connection);
                    }
                }
                catch (System.Exception e)
                {
                    this.HandleError("HandleSelectQuery", "Failed SELECT query: '" + queryString + "'", e, command.CommandText, "The Select Command");
                }
            }
        }
        //MET
        //DESC:
        //  - do a raw delete request against the database respresented by this business object set
        protected void HandleDeleteQuery(string queryString)
        {
            Logs.Dbg.Log(queryString, this, "HandleDeleteQuery", "No query string provided");
            if (queryString != null)
            {
                IDbCommand command = null;
                try
                {
                    // Get a new command
                    command = QueryHelper.GetNewCommand(m_connectionType, queryString);

                    // Prepare input and output for DELETE, which is base class functionality (input is a connection and transaction, output is a connection and select command with fully qualified parameters)
                    IDbConnection connection = null;
                    // This replaces the adapter's DeleteCommand. The generated delete command
                    // returns on the next PrepareDataAdapterForQuery.
                    PrepareForDelete(ref connection, command);
                    Logs.Dbg.Log(connection, this, "HandleDeleteQuery", "No connection generated");
                    if (connection != null)
                    {
                        // Do the delete
                        command.ExecuteNonQuery();

                        // Fill the dataset with the results of the situation
                        FillDataSet();

                        // Opens BusinessObjectSet up to any work after a query is completed
                        OnQueryCompleted(connection);
                    }
                }
                catch (System.Exception e)
                {
                    this.HandleError("HandleDeleteQuery", "Failed DELETE query: '" + queryString + "'", e, command.CommandText, "The Delete Command");
                }
            }
        }
        //MET
        //DESC:
        //  - do a "SELECT MIN()" query request
        protected void HandleSelectMinValue(string fieldName)
        {
            Logs.Dbg.Log(EmptyString(fieldName), this, "HandleSelectMinValue", "No field name provided");
            if (!EmptyString(fieldName))
            {
                // The single aggregate value becomes the set's result rows. Like every select
                // here, it is ignored while changes are pending.
                string queryString = "SELECT MIN(" + fieldName + ") FROM " + GetTableName();
                HandleSelectQuery(queryString);
            }
        }
        //MET
        //DESC:
        //  - do a "SELECT MAX()" query request
        protected void HandleSelectMaxValue(string fieldName)
        {
            Logs.Dbg.Log(EmptyString(fieldName), this, "HandleSelectMaxValue", "No field name provided");
            if (!EmptyString(fieldName))
            {
                string queryString = "SELECT MAX(" + fieldName + ") FROM " + GetTableName();
                HandleSelectQuery(queryString);
            }
        }
        //MET
        //DESC:
        //  - do a complete raw query request against the database respresented by this business object set
        protected void HandleSelectQuery(string fullQueryString, params ParameterSet[] parameters)
        {
            Logs.Dbg.Log(fullQueryString, this, "HandleSelectQuery", "No query string provided");
            if (fullQueryString != null)
            {
                IDbCommand command = null;
                try
                {
                    // Get a new command with appropriate parameter prefixes and everything
                    command = QueryHelper.GetCommandByType(m_connectionType, fullQueryString);
                    
                    // If required, apply all the listed constraints as named parameters - uses the "using System.Data;" namespace for parameter references
                    if(parameters != null)
                    {
                        // Parameters are added in array order. Null entries and entries with a
                        // null name are skipped rather than failing the query.
                        for(int i = parameters.Length, j = 0; j < i; j++)
                        {
                            ParameterSet parameter = parameters[j];
                            if(parameter != null)
                            {
                                string parameterName = parameter.Name;
                                if(parameterName != null)
                                {
                                    QueryHelper.AddCommandParameter(command, parameterName, parameter.Value);
                                }
                            }
                        }
                    }

                    // Prepare input and output for select, which is base class functionality (input is a connection and transaction, output is a connection and select command with fully qualified parameters)
                    IDbConnection connection = null;
                    PrepareForSelect(ref connection, command);
                    Logs.Dbg.Log(connection, this, "HandleSelectAllWhere", "No connection generated");
                    if (connection != null)
                    {
                        // Fill the dataset with the results of the situation
                        FillDataSet();

                        // Opens BusinessObjectSet up to any work after a query is completed
                        OnQueryCompleted(connection);
                    }
                }
                catch (System.Exception e)
                {
                    this.HandleError("HandleSelectQuery", "Failed SELECT query: '" + fullQueryString + "'", e, command, "The Select Command");
                }
            }
        }

        public object[] HandleGetAllValuesFor(string fieldName)
        {
            // Stays null when there are no rows; no empty array is returned. DBNull values appear
            // as null entries.
            object[] results = null;
            Logs.Dbg.Log(fieldName, this, "HandleGetAllValuesFor", "No field name provided");
            if (fieldName != null)
            {
                try
                {
                    int count = HandleGetResultsCount();
                    for (int i = 0; i < count; i++)
                    {
                        object val = HandleGetRowFieldValue(i, fieldName);
                        results = (object[])ArrayHelper.Append(results, val, typeof(object));
                    }
                }
                catch (System.Exception e)
                {
                    this.HandleError("HandleGetAllValuesFor", "Failed to retrieve all values for the " + fieldName + " field", e, m_adapter, "The Data Adapter");
                }
            }
            return (results);
        }
        #endregion

        #region Overloadable Methods
        //MET
        //DESC:
        //  - returns the query-safe representation of the sequence used for getting next auto-increment id number
        protected virtual string GetNextValQueryStringFragment()
        {
            string result = null;
            Logs.Dbg.Log(m_primaryKeyFieldName, this, "GetNextValQueryStringFragment", "No primary key field name available");
            if (m_primaryKeyFieldName != null)
            {
                // The sequence name is derived from the key field. For example, key "ORDER_ID"
                // gives "SEQ_ORDER_ID.NEXTVAL".
                result = "SEQ_" + m_primaryKeyFieldName + ".NEXTVAL";
            }
            return (result);
        }
        //MET
        //DESC:
        //  - returns the query-safe representation of the timestamp indicating the last time the record was modified
        protected virtual string GetTimeStampQueryStringFragment()
        {
            // Oracle syntax: the current UTC time formatted to whole seconds and parsed back to a
            // DATE. The round trip drops fractional seconds.
            return ("TO_DATE(TO_CHAR(SYS_EXTRACT_UTC(CURRENT_TIMESTAMP), 'yyyymmddhh24miss'), 'yyyymmddhh24miss')");
        }
        #endregion

        #region Child Business Object Sets
        public virtual void SetChild(BusinessObjectSet child)
        {
            Logs.Dbg.Log(m_childBusinessObjectSets, this, "SetChild", "No child array found");
            if (m_childBusinessObjectSets != null)
            {
                Logs.Dbg.Log(child, this, "SetChild", "No child provided");
                if (child != null)
                {
                    // Duplicates are not checked. A child added twice is saved twice per call, but
                    // finds no changes the second time.
                    m_childBusinessObjectSets.Add(child);
                }
            }
        }
        public virtual void RemoveChild(BusinessObjectSet childToRemove)
        {
            Logs.Dbg.Log(m_childBusinessObjectSets, this, "RemoveChild", "No child array found");
            if (m_childBusinessObjectSets != null)
            {
                Logs.Dbg.Log(childToRemove, this, "RemoveChild", "No child provided to remove");
                if (childToRemove != null)
                {
                    // Removes only the first occurrence; a child missing from the list is ignored.
                    m_childBusinessObjectSets.Remove(childToRemove);
                }
            }
        }
        //MET
        //DESC:
        //  - this removes all current child records from this business object set
        public virtual void RemoveAllChildren()
        {
            Logs.Dbg.Log(m_childBusinessObjectSets, this, "RemoveChild", "No child array found");
            if (m_childBusinessObjectSets != null)
            {
                m_childBusinessObjectSets.Clear();
            }
        }
        #endregion

        //MET
        //DESC:
        //  - this method tells if this table's records are kept in audit history
        protected virtual bool LogChangesToAuditHistory()
        {
            return m_logToAuditHistory;
        }

        #region IDumpInterface Members
        //MET
        //DESC:
        //  - real simple interface implementer
        public virtual string Dump()
        {
            return Dump(new Indentation(), "");
        }
        public virtual string Dump(Indentation indenter, string prefix)
        {
            // Print the object name
            string result = LoggingHelper.BasicDumpWithName(indenter, this, prefix) + Environment.NewLine;

            // Indent up for the rest of this object's logging
            indenter.Indent();

            // Only diagnostic text is built; no connection or query is touched.
            result += LoggingHelper.Dump(indenter, m_connectionType.ToString(), "Connection Type");
            result += LoggingHelper.Dump(indenter, HelperClassBase.ShortClassName(m_adapter), "Adapter");
            result += LoggingHelper.Dump(indenter, m_tableName, "Table Name");
            result += LoggingHelper.Dump(indenter, HelperClassBase.ShortClassName(m_errorHandler), "ErrorHandler");
            result += LoggingHelper.Dump(indenter, m_primaryKeyFieldName, "Primary Key Field Name");
            result += LoggingHelper.Dump(indenter, m_changeDateTimeFieldName, "Change Date/Time Field Name");
            
            // Get the insert command's stuff
            string strVal = null;
            int intVal = 0;
            // Commands are null until BuildDefaultCommands has run, so their text dumps as null
            // with zero parameters.
            if (m_insertCommand != null)
            {
                strVal = m_insertCommand.CommandText;
                intVal = m_insertCommand.Parameters.Count;
            }
            result += LoggingHelper.Dump(indenter, strVal, "Insert Command");
            indenter.Indent();
                result += LoggingHelper.Dump(indenter, intVal, "Insert Command Parameter Count");
            indenter.UnIndent();

            // Get the delete command's stuff
            strVal = null;
            intVal = 0;
            if (m_deleteCommand != null)
            {
                strVal = m_deleteCommand.CommandText;
                intVal = m_deleteCommand.Parameters.Count;
            }
            result += LoggingHelper.Dump(indenter, strVal, "Delete Command");
            indenter.Indent();
                result += LoggingHelper.Dump(indenter, intVal, "Delete Command Parameter Count");
            indenter.UnIndent();

            // Get the update command's stuff
            strVal = null;
            intVal = 0;
            if (m_updateCommand != null)
            {
                strVal = m_updateCommand.CommandText;
                intVal = m_updateCommand.Parameters.Count;
            }
            result += LoggingHelper.Dump(indenter, strVal, "Update Command");
            indenter.Indent();
                result += LoggingHelper.Dump(indenter, intVal, "Update Command Parameter Count");
            indenter.UnIndent();

            // Print all child business object sets
            result += LoggingHelper.Dump(indenter, ArrayHelper.GetShortClassNames(m_childBusinessObjectSets), "Child Business Object Set Names");

            // Un-indent after we're all done
            indenter.UnIndent();

            // Return what we just wrote
            return (result);
        }
        #endregion

        #region Non-Private "You Must Override These For Proper Operation!" Methods
        //MET
        //DESC:
        //  - find a row where the primary key value equals the one given
        public DataRow HandleFindRowByPrimaryKeyValue(decimal primaryKeyValue)
        {
            return (HandleFindRowBy(GetPrimaryKeyFieldName(), primaryKeyValue));
        }
        //MET
        //DESC:
        //  - this will find the first row where the given field equals the given value
        //  - null field or val causes bare null result
        public DataRow HandleFindRowBy(string fieldName, object val)
        {
            // Scans rows in index order and returns the first match, or null. The comparison is
            // delegated to ObjectHelper.ObjectsAreEqual.
            DataRow result = null;
            Logs.Dbg.Log(fieldName, this, "HandleFindRowBy", "No field name provided to " + HelperClassBase.ShortClassName(this));
            if (fieldName != null)
            {
                int resultsCount = HandleGetResultsCount();
                for (int i = 0; i < resultsCount; i++)
                {
                    DataRow candidate = HandleGetRowAt(i);
                    Logs.Dbg.Log(candidate, this, "HandleFindRowBy", "No row at " + i + " in " + HelperClassBase.ShortClassName(this));
                    if (candidate != null)
                    {
                        try
                        {
                            object candidateValue = candidate[fieldName];
                            if (ObjectHelper.ObjectsAreEqual(candidateValue, val))
                            {
                                result = candidate;
                                break;
                            }
                        }
                        catch (System.Exception e)
                        {
                            Logs.Dbg.LogExceptionError(this, "HandleFindRowBy", e);
                            // Any read failure, such as an unknown field or a deleted row, ends
                            // the search with a null result even if a later row would match.
                            break;
                        }
                    }
                }
            }
            return (result);
        }

        //MET
        //DESC:
        //  - meant to be overloaded for business objects of the type included in the set
        public virtual Type GetTypeOfBusinessObjectsHeld()
        {
            return m_typeOfBusinessObject;
        }
        #endregion

        #region Private/Common Helper Methods
        //MET
        //DESC:
        //  - wrapper function to isolate external dependency on helper method return value
        protected bool EmptyString(string s)
        {
            return HelperClassBase.EmptyString(s);
        }
        /// <summary>
        /// The prefix depends on the provider and must match how QueryHelper names parameters, or
        /// lookups by name fail.
        /// </summary>
        protected string GetParameterIdentifier()
        {
            return QueryHelper.GetParameterIdentifier(m_connectionType);
        }
        #endregion
    }
}
