using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;

using Common.Logging;
using Common.Util;

namespace CommonWin.Controls.Standard.DataGrids
{
	/// <summary>
	/// A sorted list of DataGridViewColumn objects, keyed off of the DisplayIndex. This
	/// is useful because the Display Index TELLS is what position the column is in on the
	/// datagrid.
	/// </summary>
	public class OrderedDataGridViewColumnSortedList :
	SortedList<int, DataGridViewColumn>, IDumpInterface
	{
		/// <summary>
		/// Default constructor.
		/// </summary>
		public OrderedDataGridViewColumnSortedList() : 
		base(new Common.IComparers.IntegerIComparer())
		{
		}

		/// <summary>
		/// Constructor that takes a DataGridViewColumnCollection as input.
		/// </summary>
		/// <param name="columns">The columns to use to initialize the list.</param>
		public OrderedDataGridViewColumnSortedList(DataGridViewColumnCollection columns)
		{
			// Add is virtual, so a derived override such as the visible-only filter already
			// applies while this constructor fills the list.
			this.Add(columns);
		}

		/// <summary>
		/// Constructor that takes an array of DataGridViewColumn objects as input.
		/// </summary>
		/// <param name="columns">The columns to use to initialize the list.</param>
		public OrderedDataGridViewColumnSortedList(DataGridViewColumn[] columns)
		{
			this.Add(columns);
		}

		#region Work Adding stuff routines
		/// <summary>
		/// Adds the columns from the given DataGridViewColumnCollection to the list.
		/// </summary>
		protected virtual void Add(DataGridViewColumnCollection columns)
		{
			Logs.Dbg.Log(columns, this, "Add", "No columns provided");

			if (columns != null)
			{
				DataGridViewColumn []		colArray = new DataGridViewColumn[columns.Count];

				// The array is sized from Count so CopyTo fills it exactly, keeping the order the
				// collection gives.
				columns.CopyTo(colArray, 0);

				this.Add(colArray);
			}
		}

		/// <summary>
		/// Adds the columns from the given array DataGridViewColumns to the list.
		/// </summary>
		protected virtual void Add(DataGridViewColumn[] columns)
		{
			Logs.Dbg.Log(columns, this, "Add", "No columns provided");

			if (columns != null)
			{
				foreach (DataGridViewColumn col in columns)
				{
					this.Add(col);
				}
			}
		}

		/// <summary>
		/// Adds the given DataGridViewColumn to the list.
		/// </summary>
		protected virtual void Add(DataGridViewColumn column)
		{
			Logs.Dbg.Log(column, this, "Add", "No column provided");

			if (column != null)
			{
				// Keys are DisplayIndex values. SortedList.Add throws ArgumentException on a
				// duplicate key, so two columns sharing a DisplayIndex stop the fill at the second
				// one.
				base.Add(column.DisplayIndex, column);
			}
		}
		#endregion

		#region Dumping
		/// <summary>
		/// Dumps the list.
		/// </summary>
		public virtual string Dump()
		{
			return Dump(new Common.BaseClasses.Indentation(), "");
		}

		/// <summary>
		/// Dumps the list.
		/// </summary>
		public virtual string Dump(Common.BaseClasses.Indentation indenter, string prefix)
		{
			string			strText;

			// The header line comes first at the caller's indentation, then the values one level
			// deeper.
			strText		= LoggingHelper.BasicDumpWithName(indenter, this, prefix) + Environment.NewLine;

			indenter.Indent();

			strText		+= LoggingHelper.Dump(indenter, this.Values, "Values");

			// The indenter belongs to the caller, so every Indent must be matched by UnIndent
			// before returning.
			indenter.UnIndent();

			return strText;
		}
		#endregion
	}

	/// <summary>
	/// Holds only visible columns, still keyed by DisplayIndex, so keys can have gaps. With display
	/// indexes 0, 1 and 2 and column 1 hidden, the keys are 0 and 2.
	/// </summary>
	public class DisplayedOrderedDataGridViewColumnSortedList : OrderedDataGridViewColumnSortedList
	{
		#region Constructors
		/// <summary>
		/// Default constructor.
		/// </summary>
		public DisplayedOrderedDataGridViewColumnSortedList() : base()
		{
		}

		/// <summary>
		/// Constructor that takes a DataGridViewColumnCollection as input.
		/// </summary>
		/// <param name="columns">The columns to use to initialize the list.</param>
		public DisplayedOrderedDataGridViewColumnSortedList(DataGridViewColumnCollection columns) : base(columns)
		{
		}

		/// <summary>
		/// Constructor that takes an array of DataGridViewColumn objects as input.
		/// </summary>
		/// <param name="columns">The columns to use to initialize the list.</param>
		public DisplayedOrderedDataGridViewColumnSortedList(DataGridViewColumn[] columns) : base(columns)
		{
		}
		#endregion

		#region Only add visible columns
		/// <summary>
		/// Adds the given DataGridViewColumn to the list, but only if the Visible property is true.
		/// </summary>
		protected override void Add(DataGridViewColumn column)
		{
			Logs.Dbg.Log(column, this, "Add", "No column provided");

			if (column != null && column.Visible)
			{
				base.Add(column.DisplayIndex, column);
			}
		}
		#endregion
	}
}
