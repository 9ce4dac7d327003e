/*
 * A data grid column style whose combo box offers the names of an enum type. The type can be given
 * to the constructor or set later through TypeOfEnum. Until then it defaults to DummyEnum, and
 * GetItemsForComboBox reads whatever type is current.
 */
using System;
using System.Data;
using System.Windows.Forms;

using Common.Util;
using Common.BaseClasses;
using Common.Logging.Logs;
using Common.Logging.LogWriters;

namespace CommonWin.Controls.Standard.DataGrids.ColumnStyles
{
	public class EnumPickerDataGridColumnStyle : ComboBoxDataGridColumnStyleBase
	{
		#region Constructors

		public EnumPickerDataGridColumnStyle(System.Type typeOfEnum, string colName, DataTable dataSource, string displayMember, string valueMember, DataGrid dataGrid)
			: base(colName, dataSource, displayMember, valueMember, dataGrid)
        {
			// The type is stored whether or not this Dbg.Log check passes, so a null argument
			// replaces the DummyEnum default.
			Dbg.Log(typeOfEnum, this, "Constructor", "No enum type provided");
			m_typeOfEnum = typeOfEnum;
        }

		/// <summary>
		/// Leaves the DummyEnum default in place until TypeOfEnum is assigned.
		/// </summary>
		public EnumPickerDataGridColumnStyle(string colName, DataTable dataSource, string displayMember, string valueMember, DataGrid dataGrid)
			: base(colName, dataSource, displayMember, valueMember, dataGrid)
        {
        }

        #endregion // Constructors

        #region Properties

		public System.Type TypeOfEnum
		{
			get{ return m_typeOfEnum; }
			set
			{
				m_typeOfEnum = value;
				// Rebuilds the combo box selections right away, so the list follows the newly
				// assigned enum type.
				SetComboBoxSelections();
			}
		}
		#endregion // Properties

		#region Overridden Methods

		protected override object[] GetItemsForComboBox (Control ctl)
		{
			return EnumHelper.GetNames(m_typeOfEnum);
		}

		public override string Dump(Common.BaseClasses.Indentation indenter, string prefix)
		{
			string s = base.Dump(indenter, prefix);
			indenter.Indent();
			// The enum type is dumped one indentation level deeper than the base output.
			s += Common.Util.LoggingHelper.Dump(indenter, m_typeOfEnum, "Type of Enum");
			indenter.UnIndent();
			return s;
		}

        #endregion // Overridden Methods

		#region Attributes

		System.Type m_typeOfEnum = typeof(Common.Util.DummyEnum);

		#endregion // Attributes
	}
}
