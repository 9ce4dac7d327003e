/*
 * A child pane that shows a name/value collection in a grid where only the Value column can be
 * edited. It reports each finished cell edit to a subclass hook with the row index and the new
 * text.
 */
using System.Windows.Forms;
using Common.Collections;
using Common.Logging;
using CommonWin.Util;

namespace CommonWin.Forms.MultiPaneForms.ChildForms
{
    public partial class SetStringValuesChildMultiPaneForm : ChildMultiPaneFormBase
    {
        private StringValueNameValuePairCollection m_collection = new StringValueNameValuePairCollection();

        public SetStringValuesChildMultiPaneForm()
        {
            InitializeComponent();
            // This replaces the designer's binding source, so the grid starts out bound to the
            // empty collection.
            grid.DataSource = new BindingSource(m_collection, "");
        }

        #region Public properties

        public StringValueNameValuePairCollection Values
        {
            get { return m_collection; }
            set { SetValues(value); }
        }

        #endregion Public properties

        protected void SetValues(StringValueNameValuePairCollection values)
        {
            grid.DataSource = values;
            m_collection = values;
        }

        private void grid_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            StringValueNameValuePairCollection coll = this.Values;
            Logs.Dbg.Log(coll, this, "grid_CellEndEdit", "No values found");
            if (coll != null)
            {
                int rowIndex = e.RowIndex;
                // Column 1 is the Value column; Convert.ToString turns a null cell into an empty
                // string.
                string val = System.Convert.ToString(grid[1, rowIndex].Value);

                OnValueEdited(rowIndex, val);
            }
        }

        protected virtual void OnValueEdited(int indexOfValue, string newValue)
        {

        }

    }
}
