/*
 * Wraps one DataRow that belongs to a BusinessObjectSet and gives subclasses typed access to its
 * fields. Reads turn DBNull into null, and writes turn null or an empty string into DBNull, so
 * callers see null where the table holds no value. DateTime fields are converted between local
 * time and UTC when the parent set reports that its table stores UTC. Equality and hashing follow
 * the wrapped row. Errors go to an optional IErrorHandler, or to the log when none is set.
 */
#region usings

using System;
using System.Data;

using Common.BaseClasses;
using Common.Logging;
using Common.Util;


using CommonData.BusinessObjectSets;
using CommonData.Util;

#endregion

namespace CommonData.BusinessObjectSets
{
	public abstract class BusinessObjectBase : BaseClass, ICloneable
    {
		#region fields

			/// <summary>
			/// The set that owns the row; it supplies the new row for Clone and decides whether
			/// dates are stored in UTC.
			/// </summary>
			private BusinessObjectSet m_parent;
			private DataRow m_row;
			private IErrorHandler m_errorHandler;

		#endregion

		#region methods

			/// <summary>
			/// Subclasses need a constructor of this shape too, because Clone builds copies through
			/// reflection with the parent and a new row as arguments.
			/// </summary>
			public BusinessObjectBase(BusinessObjectSet parent, ref DataRow row)
		{
			Logs.Dbg.Log(parent, this, "Constructor", "No parent provided");
			m_parent = parent;
			Logs.Dbg.Log(row, this, "Constructor", "No row provided");
			m_row = row;
		}

		public virtual object Clone()
		{
			object newObject = null;
			Logs.Dbg.Log(m_parent, this, "Clone", "No parent business object set found for " + HelperClassBase.ShortClassName(this));
			if (m_parent != null)
			{
				Logs.Dbg.Log(m_row, this, "Clone", "No associated data row found for "+HelperClassBase.ShortClassName(this));
				if (m_row != null)
				{
					// The copy gets a fresh row from the parent set and every column value of this
					// row through ItemArray, so the two objects hold separate rows with equal
					// data; the error handler is not carried over here.
					DataRow newRow = m_parent.HandleAddRow();
					Logs.Dbg.Log(newRow, this, "Clone", "Failed to obtain a new row for "+HelperClassBase.ShortClassName(this));
					if (newRow != null)
					{
						newRow.ItemArray = m_row.ItemArray;
						// Creates the same concrete type as this object; newObject stays null when
						// there is no parent, no row, or the parent gives no new row.
						newObject = Activator.CreateInstance(GetType(), new object[] { m_parent, newRow });
					}
				}
			}
			return newObject;
		}

		public DataRow HandleGetDataRow()
		{
			return m_row;
		}

		/// <summary>
		/// Returns null both for a DBNull cell and when the lookup throws, for example on an
		/// unknown column name; in that case the exception goes to HandleError, not to the caller.
		/// </summary>
		protected object HandleGetFieldValue(string fieldName)
		{
			object fieldValue = null;
			Logs.Dbg.Log(fieldName, this, "HandleGetFieldValue", "No field name provided");
			if (fieldName != null)
			{
				Logs.Dbg.Log(m_row, this, "HandleGetFieldValue", "Couldn't get the associated data row for the " + HelperClassBase.ShortClassName(this) + " business object");
				if (m_row != null)
				{
					try
					{
						fieldValue = m_row[fieldName];
						if (fieldValue is DBNull)
						{
							fieldValue = null;
						}
					}
					catch (Exception e)
					{
						HandleError("HandleGetFieldValue", "Failed to retrieve data value", e);
					}
				}
			}
			return fieldValue;
		}

		protected DateTime HandleGetFieldValueDateTime(string fieldName)
		{
			// An empty, missing or non-DateTime field yields the current local time.
			DateTime dateTime = DateTime.Now;
			object retVal = HandleGetFieldValue(fieldName);
			Logs.Dbg.Log(retVal, this, "HandleGetFieldValueDateTime", "No value found");
			if (retVal != null)
			{
				if (retVal is DateTime)
				{
					dateTime = (DateTime) retVal;
					// A value read from a UTC table is shifted to local time; DateTime.ToLocalTime
					// treats a value of unspecified kind as UTC.
					if (UsesUTCTimeInTable())
					{
						dateTime = dateTime.ToLocalTime();
					}
				}
				else
				{
					Logs.Dbg.Log(this, "HandleGetFieldValueDateTime", "The return object isn't a DateTime object, it's a(n) " + HelperClassBase.ShortClassName(retVal) + " instead");
				}
			}
			return dateTime;
		}

		public bool UsesUTCTimeInTable()
		{
			// Without a parent the object assumes UTC storage.
			bool useUTCInTable = true;
			Logs.Dbg.Log(m_parent, this, "UsesUTCTimeInTable", "No parent business object set found");
			if (m_parent != null)
			{
				useUTCInTable = m_parent.UsesUTCTimeInTable();
			}
			return useUTCInTable;
		}

		protected void HandleSetFieldValueDateTime(string fieldName, DateTime newValue)
		{
			// Mirrors the read path: with UTC storage and a local offset of +2 hours, 14:00 local
			// is stored as 12:00 and read back as 14:00.
			if (UsesUTCTimeInTable())
			{
				newValue = newValue.ToUniversalTime();
			}
			HandleSetFieldValue(fieldName, newValue);
		}

		protected void HandleSetFieldValue(string fieldName, object newValue)
		{
			Logs.Dbg.Log(fieldName, this, "SetFieldValue", "No field name provided");
			if (fieldName != null)
			{
				Logs.Dbg.Log(m_row, this, "SetFieldValue", "Couldn't find the associated row in the parent");
				if (m_row != null)
				{
					try
					{
						// Null and the empty string are both stored as DBNull, so an empty string
						// written here reads back as null.
						if (newValue == null)
						{
							newValue = DBNull.Value;
						}
						else if (newValue is string && ((string) newValue).CompareTo("") == 0)
						{
							newValue = DBNull.Value;
						}
						m_row[fieldName] = newValue;
					}
					catch (Exception e)
					{
						HandleError("HandleGetDataRowFromParent", "Failed to set data value", e);
					}
				}
			}
		}

		public override string Dump(Indentation indenter, string prefix)
		{
			string strDump = base.Dump(indenter, prefix);
			// Parent and handler are dumped by short class name only; Indent and UnIndent bracket
			// these three entries one level deeper and must stay paired.
			indenter.Indent();
				strDump += LoggingHelper.Dump(indenter, HelperClassBase.ShortClassName(m_parent), "Parent");
				strDump += LoggingHelper.Dump(indenter, m_row, "Data Row");
				strDump += LoggingHelper.Dump(indenter, HelperClassBase.ShortClassName(m_errorHandler), "Error Handler");
			indenter.UnIndent();
			return strDump;
		}

		/// <summary>
		/// Each overload forwards to the error handler when one is set, and otherwise logs through
		/// LoggingHelper.
		/// </summary>
		public virtual void HandleError(string callingMethod, string errorString)
		{
			if (m_errorHandler != null)
			{
				m_errorHandler.HandleError(this, callingMethod, errorString);
			}
			else
			{
				Logs.Dbg.Log(this, "HandleError", "No error handler specified");
				LoggingHelper.DoublyLogError(this, callingMethod, errorString);
			}
		}

		public virtual void HandleError(string callingMethod, string errorString, Exception e)
		{
			if (m_errorHandler != null)
			{
				m_errorHandler.HandleError(this, callingMethod, errorString, e);
			}
			else
			{
				Logs.Dbg.Log(this, "HandleError", "No error handler specified");
				LoggingHelper.DoublyLogExceptionError(this, callingMethod, e);
			}
		}

		public virtual void HandleError(string callingMethod, string errorString, Exception e, object objectToDump, string nameOfObjectToDump)
		{
			if (m_errorHandler != null)
			{
				m_errorHandler.HandleError(this, callingMethod, errorString, e, objectToDump, nameOfObjectToDump);
			}
			else
			{
				Logs.Dbg.Log(this, "HandleError", "No error handler specified");
				LoggingHelper.DoublyLogExceptionError(this, callingMethod, e, objectToDump, nameOfObjectToDump);
			}
		}

		protected IErrorHandler GetErrorHandler()
		{
			return m_errorHandler;
		}
		
		public void SetErrorHandler(IErrorHandler handler)
		{
			m_errorHandler = handler;
		}

		public void Delete()
		{
			Logs.Dbg.Log(m_row, this, "Delete", "No associated row found");
			if (m_row != null)
			{
				m_row.Delete();
			}
		}

		public bool HasErrors()
		{
			// With no row, HasErrors reports true and GetRowState reports Unchanged.
			bool hasErrors = true;
			Logs.Dbg.Log(m_row, this, "HasErrors", "No associated row found");
			if (m_row != null)
			{
				return m_row.HasErrors;
			}
			return hasErrors;
		}

		public DataRowState GetRowState()
		{
			DataRowState state = DataRowState.Unchanged;
			Logs.Dbg.Log(m_row, this, "GetRowState", "No associated row found");
			if (m_row != null)
			{
				return m_row.RowState;
			}
			return state;
		}

		public override bool Equals(object otherBusinessObject)
		{
			// Two objects are equal only when they wrap the same DataRow instance, since DataRow
			// uses reference equality; an object with no row equals nothing, itself included.
			bool isItemInCollection = false;
			Logs.Dbg.Log(m_row, this, "Equals", "No associated data row found");
			if (m_row != null)
			{
				if (otherBusinessObject != null)
				{
					if (otherBusinessObject is BusinessObjectBase)
					{
						BusinessObjectBase businessObjectBase = (BusinessObjectBase) otherBusinessObject;
						isItemInCollection = m_row.Equals(businessObjectBase.m_row);
					}
				}
			}
			return isItemInCollection;
		}

		public bool HasVersion(DataRowVersion version)
		{
			bool hasVersion = false;
			Logs.Dbg.Log(m_row, this, "HasVersion", "No associated data row found");
			if (m_row != null)
			{
				hasVersion = m_row.HasVersion(version);
			}
			return hasVersion;
		}

		public override int GetHashCode()
		{
			// Uses the row's hash so objects that are equal under Equals share a hash; falls back
			// to the base hash when there is no row.
			int retVal = base.GetHashCode();
			Logs.Dbg.Log(m_row, this, "GetHashCode", "No associated data row found");
			if (m_row != null)
			{
				retVal = m_row.GetHashCode();
			}
			return retVal;
		}

		#endregion
    }
}
