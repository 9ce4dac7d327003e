using System;
using Common.Logging;
using Common.Converter;
using Common.Converter.Spokes;
using Common.Converter.ValueLines;
using Common.Util;

namespace CommonData.Converter.Spokes
{
	/// <summary>
	///	This class provides the template for how to read rows from a table. It ises these descriptions for how to get the rows.
	/// A derived class would provide some values for these descriptions. A derived class also needs concrete implementations for
	/// the connect etc functions.
	/// </summary>
	public abstract class TableReadingSpoke : ReadingSpoke
	{
		#region Member Variables

		/// <summary>
		/// The name of the table
		/// </summary>
		private string m_tableName;

		/// <summary>
		/// the set of fields that are read from the table
		/// </summary>
		private string[] m_fieldList;

		/// <summary>
		/// The where phrase. This may be null
		/// </summary>
		private string m_whereClause;

		/// <summary>
		/// The oder by phase. This also may be null
		/// </summary>
		private string m_orderByClause;

		/// <summary>
		/// Indicates if the reading has begun
		/// </summary>
		private bool m_open;
		
		#endregion
		
		#region Constructors

		/// <summary>
		/// This constructor has parameters to set the table name, oder by phrase etc.
		/// </summary>
		/// <param name="tableName"> the name of the table</param>
		/// <param name="fieldList"> the set of fields </param>
		/// <param name="whereClause"> the where  clause. This may be null</param>
		/// <param name="orderByClause"> The order by phrase. This may b null.</param>
		public TableReadingSpoke(string tableName, string[] fieldList, string whereClause, string orderByClause)
		{
			/// set table name
			SetTableName(tableName);

			/// set field list
			SetFieldList(fieldList);

			/// set where clause
			SetWhereClause(whereClause);

			/// set order by
			SetOrderByClause(orderByClause);
		}

		/// <summary>
		/// Zero initialisation constructor
		/// </summary>
		protected TableReadingSpoke()
		{
		}

		#endregion

		#region Accessor Functions

		/// <summary>
		/// Sets the table name
		/// </summary>
		/// <param name="tableName"> the table name that is to be read</param>
		protected void SetTableName(string tableName)
		{
			/// if no name
			Logs.Dbg.Log(tableName, this, "Constructor", "No table name provided");

			/// set table name
			m_tableName = NewString(tableName);
		}

		/// <summary>
		/// Returns the name of the table that is being read
		/// </summary>
		/// <returns> the table name></returns>
		protected string GetTableName()
		{
			// Appended as given after " FROM " in GetSelectPhrase.
			return m_tableName;
		}

		/// <summary>
		/// set the field list
		/// </summary>
		/// <param name="fieldList"> the filed list specified for reading. This is mandatory for this class</param>
		protected void SetFieldList(string[] fieldList)
		{
			/// if no field list
			Logs.Dbg.Log(fieldList, this, "Constructor", "No field list provided");

			/// set field list
			m_fieldList = fieldList;
		}

		/// <summary>
		/// Gets the field list to read for this table
		/// </summary>
		/// <returns> the fied list</returns>
		protected string[] GetFieldList()
		{
			// This must be non-null before OpenInput. The protected constructor leaves it unset,
			// and GetSelectPhrase reads its Length. That throw happens inside OpenInput's try, so
			// it shows up as a failed open. Empty names are dropped from the phrase: fields { "A",
			// "", "B" } on table T give "SELECT A,B FROM T". An empty array gives just "SELECT "
			// with no FROM part.
			return m_fieldList;
		}

		/// <summary>
		/// sets the where clause
		/// </summary>
		/// <param name="whereClause"> the where caluse. may be null.</param>
		protected void SetWhereClause(string whereClause)
		{
			// Never merged into the select phrase; it is handed to OpenReader separately, which
			// decides how to combine it.
			m_whereClause = NewString(whereClause);
		}

		/// <summary>
		/// returns the where caluse. may be null.
		/// </summary>
		/// <returns> the phrase</returns>
		protected string GetWhereClause()
		{
			return m_whereClause;
		}

		/// <summary>
		/// sets the order by clause. May be null
		/// </summary>
		/// <param name="orderByClause"> the order by phrase</param>
		protected void SetOrderByClause(string orderByClause)
		{
			// Like the where clause, this goes to OpenReader apart from the select phrase and may
			// be null.
			m_orderByClause = NewString(orderByClause);
		}

		/// <summary>
		/// returns the olorder by phrase . mat be null
		/// </summary>
		/// <returns> the phrase</returns>
		protected string GetOrderByClause()
		{
			return m_orderByClause;
		}

		/// <summary>
		/// called to set the input open flag
		/// </summary>
		/// <param name="opened"> true i opened </param>
		protected void SetOpened(bool opened)
		{
			// Read reopens whenever this flag is false. If a derived reader clears it at end of
			// data, the next Read runs OpenInput again and starts the query over.
			m_open = opened;
		}
	
		#endregion

		#region ReadingSpoke Implementations
	
		/// <summary>
		/// This spoke opens thorugh out
		/// </summary>
		/// <returns> true if open</returns>
		public override bool OpenedInput()
		{
			// Reports only the flag last set here, not the live state of the connection or reader.
			return m_open;
		}

		/// <summary>
		/// can be called whrn the entire input will be aborted
		/// </summary>		
		public override void AbortInput()
		{			
			/// close
			CloseInput(false);
		}

		/// <summary>
		/// can be called once when all input has been read.
		/// </summary>
		/// <param name="conversionSuccessful">  can be used for for commit/abort logic</param>
		/// <returns> bool</returns>
		public override bool CloseInput(bool conversionSuccessful)
		{		
			/// initiaise successful
			bool successful = true;			

			/// close dataset
			CloseReader();

			/// close connections as well 
			CloseConnection();
			
			/// reset open
			SetOpened(false);

			/// return result
			return successful;
		}

		/// <summary>
		/// This intstantiates a value line to look ike ther table. 
		/// Note that this may throw from new ValueLine
		/// </summary>
		/// <returns>the name value</returns>
		public override ValueLine Read()
		{
			/// initialise result
			ValueLine readValueLine = null;

			/// if not open
			if (false==OpenedInput())
			{
				/// open
				bool opened = OpenInput();

				/// if not open
				Logs.Dbg.Log(false==opened, this, "Read", "Failed to open source");
			}

			/// if  open
			if (OpenedInput())
			{
				/// get next
				readValueLine = GetNextLineFromReader();
			}

			/// rerrun read valye
			return readValueLine;
		}

		#endregion

		#region Functions

		/// <summary>
		/// returns the select phrase tht should be used for the select of the lines so these match the required order.
		/// </summary>
		/// <returns> the select phrase</returns>
		protected string GetSelectPhrase()
		{
			/// initialise result
			string selectPhrase = "SELECT ";

			/// no field yet
			bool noField = true;

			/// get count of members
			int count = GetFieldList().Length;

			/// if no fields - an initialised spoke would stop the converter.. but still stop here..
			Logs.Dbg.Log(count<1, this, "GetSelectPhrase", "No fields in field list");

			/// if any fields
			if (count>=1)
			{
				/// loop	through memebers
				for (int index = 0; index < count; index ++)
				{
					/// get the name
					string  fieldName = GetFieldList()[index];

					/// if  there is a field name
					if (!EmptyString(fieldName)	)
					{
						/// if  this is not the first member
						if (false==noField)
						{
							/// if there is a phrase, need a comma
							selectPhrase +=  ",";
						}
						else
						{
							/// reset no columns
							noField = false;
						}

						/// append the name to the phrase
						selectPhrase +=  fieldName;
					}
					else
					{
						/// for this case we shoud not stop the converter since this has tobe recoverable . i.e. the use has a way
						/// to specified the name in anotehr version of the convert application..
						Logs.Dbg.Log(this, "GetSelectPhrase", "Field " + index + " is an empty string");
					}
				}

				/// append the table and descriptions to the phrase
				selectPhrase += " FROM " + GetTableName();
			}

			/// return the phrase
			return selectPhrase;
		}

		/// <summary>
		/// This function opens the source database connection then sets up a query on the table for reading. 
		/// Note that the opens may throw.
		/// </summary>
		/// <returns>true if open</returns>
		public override bool OpenInput()
		{
			/// initialise result
			bool opened = false;

			// Any exception from OpenConnection, GetSelectPhrase or OpenReader is logged and
			// swallowed. The open flag then stays false, so Read returns null instead of throwing.
			try
			{
				/// open
				OpenConnection();
				
				/// open the cursor with the phrase based on the field list and whereclauce and orderby clause
				opened = OpenReader(GetSelectPhrase(), GetWhereClause(), GetOrderByClause());
			}
			catch(Exception e)
			{			
				/// log
				Logs.Err.Log("Failed to open input source");

				/// double log the error
				LoggingHelper.DoublyLogExceptionError(this, "OpenInput", e);				
			}

			/// set open
			SetOpened(opened);
	
			/// return result
			return opened;
		}

		#endregion

		#region Abstract Functions

		/// <summary>
		/// Opens the connection which is passed to open reader
		/// </summary>
		protected abstract void OpenConnection();

		/// <summary>
		/// Closes the connection opened to read details
		/// </summary>
		protected abstract void CloseConnection();

		/// <summary>
		/// This opens the reader then returns true if it opened successfuly
		/// </summary>
		/// <param name="selectPhrase"> the phrase</param>
		/// <param name="whereClause"> the where clause</param> 
		/// <param name="orderByClause"> the menbers</param>
		/// <returns> true if opened</returns>
		protected abstract bool OpenReader(string selectPhrase, string whereClause, string orderByClause);

		/// <summary>
		/// Closes the reader already opened by open reader
		/// </summary>
		protected abstract void CloseReader();

		/// <summary>
		/// This gets the value lin eof the next line form reader
		/// Sets opened if no more data
		/// </summary>
		/// <returns></returns>
		protected abstract ValueLine GetNextLineFromReader();
		#endregion

	}
}
