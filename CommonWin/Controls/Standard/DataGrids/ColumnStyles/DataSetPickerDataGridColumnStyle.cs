using System.Data;
using System.Windows.Forms;

using Common.BaseClasses;
using Common.Logging;
using Common.Util;

using CommonWin.Util;

namespace CommonWin.Controls.Standard.DataGrids.ColumnStyles
{
    /// <summary>
    /// Combo column whose items can be queried through an adapter into a dataset. Each of the three
    /// Control properties reloads the items when it is set.
    /// </summary>
    public class DataSetPickerDataGridColumnStyle : ComboBoxDataGridColumnStyleBase
    {
        private IDataAdapter		m_adapter = null; //'GetItemsForComboBox' will use if provided.
        private DataSet				m_dataSet = null; //Used if adapter provided.
        private string				m_columnName = null;

        public DataSetPickerDataGridColumnStyle(
            IDataAdapter adapter, DataSet dataSet, string columnName,     //Used FIRST for combobox.
            string colName, 
            DataTable dataSource, string displayMember, string valueMember,  //Used second for combobox.
            DataGrid dataGrid)	//Going to fail if adapter comes back null, or has no rows.
            : base(colName, dataSource, displayMember, valueMember, dataGrid)
        {
            Logs.Dbg.Log(adapter,     this, "Constructor", "No data adapter provided");
            m_adapter    = adapter;    

            Logs.Dbg.Log(dataSet,     this, "Constructor", "No dataset provided");
            m_dataSet    = dataSet;     

            Logs.Dbg.Log(HelperClassBase.EmptyObject(columnName), this, "Constructor", "No combobox column name provided");
            m_columnName = columnName;  
        }

        public DataSetPickerDataGridColumnStyle(string colName, DataTable dataSource, string displayMember, string valueMember, DataGrid dataGrid) 
			: base(colName, dataSource, displayMember, valueMember, dataGrid)
		{} //Use this constructor when combobox values are always the same.

        /// <summary>
        /// Every set calls SetComboBoxSelections, which runs a Fill once the adapter and dataset
        /// are both present. If ControlColumnName is set last, that fill reads rows with the column
        /// name still unset.
        /// </summary>
        public IDataAdapter ControlDataAdapter
        {
            set
            {
                m_adapter = value;

                //Do this to ensure that anything (done before the
                //adapter was available) is updated.
                SetComboBoxSelections();
            }
            get
            {
                return m_adapter;
            }
        }

        public DataSet ControlDataSet
        {
            set
            {
                m_dataSet = value;

                //Do this to ensure that anything (done before the
                //dataset was available) is updated.
                SetComboBoxSelections();
            }
            get
            {
                return m_dataSet;
            }
        }

        public string ControlColumnName
        {
            set
            {
                m_columnName = value;

                //Do this to ensure that anything (done before the
                //column name was available) is updated.
                SetComboBoxSelections();
            }
            get
            {
                return m_columnName;
            }
        }

        protected override object[] GetItemsForComboBox(Control ctl)
        {
            // Stays null when there is no adapter, no dataset or no rows, which leaves the combo
            // items unchanged.
            object[] values = null;

            //Go with my adapter, if I have one.
            Logs.Dbg.Log(m_adapter, this, "GetItemsForComboBox", "No combobox data adapter available");
            if (m_adapter != null)
            {
                Logs.Dbg.Log(m_dataSet, this, "GetItemsForComboBox", "No combobox dataset available");
                // Each load clears the dataset before filling, so a reload replaces the earlier
                // rows instead of adding to them. Only the first table is read, so Fill must
                // produce at least one.
                if (m_dataSet != null)
                {
                    //Fill with my dataset, if I have one.
                    m_dataSet.Clear();
                    m_adapter.Fill(m_dataSet);

                    //Results will be in the first (only) table.
                    DataTable result = m_dataSet.Tables[0];

                    Logs.Dbg.Log(result, this, "GetItemsForComboBox", "No data table found in results");
                    if (result != null && result.Rows != null)
                    {
                        //Find all the rows in the table, with the column name.
                        object val;
                        foreach(DataRow row in result.Rows)
                        {
                            // Empty cells come back as DBNull rather than null, so they pass this
                            // check and are added as items.
                            val = row[m_columnName];
                            if (val != null)
                                values = (object[])ArrayHelper.Append(values, val, typeof(object));
                        }
                    }
                }
            }

            //Always should be array of one or more elements.
            return values;
        }

        public override string Dump(Common.BaseClasses.Indentation indenter, string prefix)
        {
            string outStr = base.Dump(indenter, prefix);
            indenter.Indent();
            {
                outStr  += LoggingHelper.Dump(indenter, m_columnName,                "Combobox Selections Column Name");
            }
            indenter.UnIndent();
            return outStr;
        }
    }
}
