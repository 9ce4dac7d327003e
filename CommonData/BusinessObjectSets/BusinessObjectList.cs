/*
 * Presents the rows of the first table in a parent business object set as a non-generic IList of
 * business objects. It creates a new wrapper object of the configured type for each row it hands
 * out. Every member reads the row collection afresh through GetDataRows, so the list holds no rows
 * of its own and reflects the table's current contents. When the parent, its tables or the first
 * table are missing, the members fall back to -1, false, null or doing nothing. Adding, inserting
 * and removing work on the DataRow that each business object exposes through HandleGetDataRow, and
 * the list is also its own enumerator with one position field.
 */
using System;
using System.Data;
using System.Collections;

using BaseClass = Common.BaseClasses.BaseClass;
using EnumeratorBase = Common.Enumerators.EnumeratorBase;

using BusinessObjectBase = CommonData.BusinessObjectSets.BusinessObjectBase;
using BusinessObjectSet = CommonData.BusinessObjectSets.BusinessObjectSet;
using TypeHelper = Common.Util.TypeHelper;
using HelperClassBase = Common.Util.HelperClassBase;
using LoggingHelper = Common.Util.LoggingHelper;

namespace CommonData.BusinessObjectSets
{
	/// <summary>
	/// A list over the rows of the first table of a business object set,
	/// handing out each row as a business object.
	/// </summary>
	public class BusinessObjectList : BaseClass, IList, IEnumerator
	{
		/// <summary>
		/// Both values are kept as given; the business object type needs a public constructor
		/// taking the set and a row, because GetBusinessObjectFrom creates instances that way.
		/// </summary>
		public BusinessObjectList(BusinessObjectSet parent, Type typeOfBusinessObject)
		{
			Common.Logging.Logs.Dbg.Log(parent, this, "Constructor", "No parent business object set provided");

			m_parent				= parent;

			Common.Logging.Logs.Dbg.Log(typeOfBusinessObject, this, "Constructor", "No business object type provided");

			m_typeOfBusinessObject	= typeOfBusinessObject;
		}


		public int Count
		{
			get
			{
				// -1 rather than 0 separates a missing table from an empty one; MoveNext then ends
				// at once, because no position is below -1.
				int				count			= -1;

				DataRowCollection	rows				= GetDataRows();

				Common.Logging.Logs.Dbg.Log(rows, this, "this[index]", "No rows found in parent business object set");

				if (rows != null)
				{
					count				= rows.Count;
				}

				return count;
			}
		}


		public bool IsFixedSize
		{
			get
			{
				return false;
			}
		}


		public bool IsReadOnly
		{
			get
			{
				return false;
			}
		}


		public virtual object this[int index]
		{
			get
			{
				object			businessObject = null;

				DataRowCollection	rows				= GetDataRows();

				Common.Logging.Logs.Dbg.Log(rows, this, "this[index]", "No rows found in parent business object set");

				if (rows != null)
				{
					// An index outside 0 to Count-1 throws from the DataRowCollection indexer
					// rather than producing null.
					DataRow				row				= rows[index];

					Common.Logging.Logs.Dbg.Log(row, this, "this[index]", "No row found at " + index);

					if (row != null)
					{
						// Each read builds a fresh business object over the row, so reading the
						// same index twice gives two distinct objects sharing one DataRow.
						businessObject			= GetBusinessObjectFrom(row);
					}
				}

				return businessObject;
			}

			set
			{
				Common.Logging.Logs.Dbg.LogNotImplemented(this, "this[index].set");
			}
		}


		public bool IsSynchronized
		{
			get
			{
				bool			result			= false;

				DataRowCollection	rows				= GetDataRows();

				Common.Logging.Logs.Dbg.Log(rows, this, "IsSynchronized", "No rows found in parent business object set");

				if (rows != null)
				{
					result			= rows.IsSynchronized;
				}

				return result;
			}
		}


		public object SyncRoot
		{
			get
			{
				object			result			= null;

				DataRowCollection	rows				= GetDataRows();

				Common.Logging.Logs.Dbg.Log(rows, this, "SyncRoot", "No rows found in parent business object set");

				if (rows != null)
				{
					result			= rows.SyncRoot;
				}

				return result;
			}
		}


		public object Current
		{
			get
			{
				// Valid only after MoveNext has returned true: before that the position is -1, and
				// after the last row it equals Count, and the row indexer throws for both.
				return this[m_currentBusinessObjectPosition];
			}
		}


		public int Add(object obj)
		{
			int			index			= -1;

			if (IsCorrectType("Add", obj))
			{
				BusinessObjectBase	businessObject	= (BusinessObjectBase) obj;

				DataRowCollection	rows			= GetDataRows();

				Common.Logging.Logs.Dbg.Log(rows, this, "Add", "No rows found in parent business object set");

				if (rows != null)
				{
					// The business object's own DataRow is added, so it must not already belong to
					// this or another table, or DataRowCollection.Add throws.
					rows.Add(businessObject.HandleGetDataRow());
				}
			}

			return index;
		}


		public void Clear()
		{
			DataRowCollection	rows			= GetDataRows();

			Common.Logging.Logs.Dbg.Log(rows, this, "Add", "No rows found in parent business object set");

			if (rows != null)
			{
				rows.Clear();
			}
		}


		public bool Contains(object obj)
		{
			bool			contains		= false;

			DataRowCollection	rows				= GetDataRows();

			Common.Logging.Logs.Dbg.Log(rows, this, "this[index]", "No rows found in parent business object set");

			if (rows != null)
			{
				if (IsCorrectType("Contains", obj))
				{
					BusinessObjectBase	businessObject	= (BusinessObjectBase) obj;
					DataRow				row				= businessObject.HandleGetDataRow();

					Common.Logging.Logs.Dbg.Log(row, this, "Contains", "No data row found in business object");

					if (row != null)
					{
						// DataRowCollection.IndexOf matches the DataRow instance, not its column
						// values, and gives -1 when the row is absent.
						contains		= rows.IndexOf(row) >= 0;
					}
				}
			}

			return contains;
		}


		public int IndexOf(object obj)
		{
			Common.Logging.Logs.Dbg.LogNotImplemented(this, "IndexOf");
			return -1;
		}


		public void Insert(int index, object obj)
		{
			DataRowCollection	rows		= GetDataRows();

			Common.Logging.Logs.Dbg.Log(rows, this, "Insert", "No rows found in parent business object set");

			if (rows != null)
			{
				BusinessObjectBase	businessObject	= (BusinessObjectBase) obj;
				DataRow				row				= businessObject.HandleGetDataRow();

				Common.Logging.Logs.Dbg.Log(row, this, "Insert", "No data row found in business object");

				if (row != null)
				{
					// InsertAt puts the row at the given position; when the index is beyond the
					// row count, DataRowCollection appends it instead.
					rows.InsertAt(row, index);
				}
			}
		}


		public void Remove(object obj)
		{
			Common.Logging.Logs.Dbg.Log(obj, this, "Remove", "No business object provided");

			if (obj != null)
			{
				DataRowCollection	rows			= GetDataRows();

				Common.Logging.Logs.Dbg.Log(rows, this, "Remove", "No rows found in parent business object set");

				if (rows != null)
				{
					BusinessObjectBase	businessObject	= (BusinessObjectBase) obj;
					DataRow				row				= businessObject.HandleGetDataRow();

					Common.Logging.Logs.Dbg.Log(row, this, "Remove", "No data row found in business object");

					if (row != null)
					{
						// Deletion goes through the row's own state handling: a row added since
						// the last AcceptChanges is dropped at once, while any other row is marked
						// Deleted and stays in the collection, and in Count, until changes are
						// accepted.
						row.Delete();
					}
				}
			}
		}

		public void RemoveAt(int index)
		{
			DataRowCollection	rows		= GetDataRows();

			Common.Logging.Logs.Dbg.Log(rows, this, "Remove", "No rows found in parent business object set");

			if (rows != null)
			{
				// Same deletion behaviour as Remove; an out-of-range index throws from the row
				// indexer.
				rows[index].Delete();
			}
		}


		/// <summary>
		/// Returns false for null, and for an object that TypeHelper does not match to
		/// m_typeOfBusinessObject; in the mismatch case it logs the calling method's name and the
		/// object's short class name.
		/// </summary>
		protected bool IsCorrectType(string callingMethod, object obj)
		{
			bool			correctType			= false;

			Common.Logging.Logs.Dbg.Log(obj, this, "IsCorrectType", "No object provided");

			if (obj != null)
			{
				if (TypeHelper.IsTypeOf(obj, m_typeOfBusinessObject))
				{
					correctType					= true;
				}
				else
				{
					Common.Logging.Logs.Dbg.Log(this, callingMethod, "The object should be a(n) " + m_typeOfBusinessObject.ToString() + ", it's not - it's a(n) " + HelperClassBase.ShortClassName(obj));
				}
			}

			return correctType;
		}


		/// <summary>
		/// Only the table at index 0 of the parent is used; any further tables in the set are never
		/// read by this list.
		/// </summary>
		protected DataRowCollection GetDataRows()
		{
			DataRowCollection	rows			= null;

			Common.Logging.Logs.Dbg.Log(m_parent, this, "GetDataRows", "No parent business object set found");

			if (m_parent != null)
			{
				Common.Logging.Logs.Dbg.Log(m_parent.Tables, this, "GetDataRows", "No parent business object Tables found");

				if (m_parent.Tables != null)
				{
					DataTable		table			= m_parent.Tables[0];

					Common.Logging.Logs.Dbg.Log(table, this, "GetDataRows", "No Table found at 0");

					if (table != null)
					{
						rows			= table.Rows;
					}
				}
			}

			return rows;
		}


		protected BusinessObjectBase GetBusinessObjectFrom(DataRow row)
		{
			// The object array supplies the constructor arguments, parent set first and row
			// second; Activator throws if the type has no matching public constructor.
			return (BusinessObjectBase) Activator.CreateInstance(m_typeOfBusinessObject, new Object [] {m_parent, row});
		}

		/// <summary>
		/// Resets and returns this same instance, so every enumeration of one list shares a single
		/// position, and a nested loop over the same list moves the outer one too.
		/// </summary>
		public IEnumerator GetEnumerator()
		{
			Reset();
			return this;
		}


		public bool MoveNext()
		{
			bool			retValue			= false;

			int				count				= Count;

			// The position is advanced before the test. With three rows, successive calls give
			// true at 0, 1 and 2, then false at 3. Count is re-read on every call, so rows added
			// during a loop are visited.
			if ((++ m_currentBusinessObjectPosition) < count)
			{
				retValue					= true;
			}

			return retValue;
		}


		public void Reset()
		{
			m_currentBusinessObjectPosition	= -1;
		}


		public void CopyTo(Array array, int startingPosition)
		{
			Common.Logging.Logs.Dbg.Log(array, this, "CopyTo", "No destination array provided");

			if (array != null)
			{
				int				arrayCount			= startingPosition;

				// Null objects are skipped without advancing the target index, so filled slots
				// stay contiguous: with startingPosition 2 and three rows, slots 2, 3 and 4 are
				// written.
				for (int i = 0, n = Count; i < n; i ++)
				{
					object			businessObject		= this[i];

					Common.Logging.Logs.Dbg.Log(businessObject, this, "CopyTo", "No object at " + i);

					if (businessObject != null)
					{
						array.SetValue(businessObject, arrayCount ++);
					}
				}
			}
		}

		/// <summary>
		/// Source of the row collection, and passed into every business object this list creates.
		/// </summary>
		private BusinessObjectSet			m_parent;
		/// <summary>
		/// Both the type instantiated for each row and the type that IsCorrectType checks Add and
		/// Contains arguments against.
		/// </summary>
		private Type						m_typeOfBusinessObject;
		/// <summary>
		/// -1 means before the first row; Reset restores it and MoveNext advances it.
		/// </summary>
		private int							m_currentBusinessObjectPosition	= -1;
	}
}
