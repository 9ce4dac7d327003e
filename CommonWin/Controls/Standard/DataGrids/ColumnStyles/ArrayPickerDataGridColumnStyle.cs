/*
 * Supplies a fixed array of choices to a combo box grid column; the base class asks
 * GetItemsForComboBox for them. Setting SelectionItems replaces the array and calls
 * SetComboBoxSelections so the combo box picks up the new list. Dump adds the items to the base
 * dump, one indent level deeper.
 */
using System.Data;
using System.Windows.Forms;
using Common.BaseClasses;
using Common.Logging;
using Common.Util;
using CommonWin.ColorSets;
using CommonWin.Controls.Standard.DataGrids;
using CommonWin.Controls.Standard.DataGrids.ColumnStyles;
using CommonWin.Util;

namespace CommonWin.Controls.Standard.DataGrids.ColumnStyles
{
	public class ArrayPickerDataGridColumnStyle : ComboBoxDataGridColumnStyleBase
	{
		private object[] m_items;
		
		public ArrayPickerDataGridColumnStyle(object[] items, string colName, DataTable dataSource, string displayMember, string valueMember, DataGrid dataGrid) :base(colName, dataSource, displayMember, valueMember, dataGrid)
		{
			Logs.Dbg.Log(items, this, "Constructor", "No items provided");
			m_items = items;
		}
		/// <summary>
		/// Without items, m_items stays null until SelectionItems is assigned, and
		/// GetItemsForComboBox returns that null.
		/// </summary>
		public ArrayPickerDataGridColumnStyle(string colName, DataTable dataSource, string displayMember, string valueMember, DataGrid dataGrid) :base(colName, dataSource, displayMember, valueMember, dataGrid)
		{
		}

		public object[] SelectionItems
		{
			get
			{
				return m_items;
			}
			set
			{
				m_items = value;
				SetComboBoxSelections();
			}
		}
		protected override object[] GetItemsForComboBox(Control control)
		{
			return m_items;
		}

		public override string Dump(Indentation indenter, string prefix)
		{
			string returnValue = base.Dump (indenter, prefix);

			// Indent and UnIndent bracket only the items, so the indenter is left as the caller
			// passed it.
			indenter.Indent();
			returnValue += LoggingHelper.Dump(indenter, m_items, "Selection Items");
			indenter.UnIndent();

			return returnValue;
		}
	}
}
