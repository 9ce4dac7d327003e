using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

using Common.BaseClasses;

using CommonWin.Util;

using Common.Logging;
using Common.Util;

namespace CommonWin.Controls.Standard.DataGrids.ColumnStyles
{
    /// <summary>
    /// Grid column that edits through one hidden ComboBox placed over the active cell, and paints
    /// the display text that matches the stored value. Subclasses only supply the item list.
    /// </summary>
    public abstract class ComboBoxDataGridColumnStyleBase : DataGridColumnStyleBase, IDumpInterface
    {
        private int          m_xMargin = 2;
        private int          m_yMargin   = 1;
        private ComboBox     m_comboBox  = null;
        private bool         m_inEdit    = false;
        private DataTable    m_dataTable = null;
        private string       m_displayMember = null;
        private string       m_valueMember   = null;
        private string       m_oldValue      = "";

        /// <summary>
        /// Supplies the selections to put into the combo box.
        /// </summary>
        /// <param name="ctl">The combo box to fill.</param>
        /// <returns>The selections, or null if there are none.</returns>
        protected abstract object[] GetItemsForComboBox(Control ctl);

        /// <summary>
        /// dataSource must not be null and must hold both displayMember and valueMember columns,
        /// since every row is read here to size the drop-down.
        /// </summary>
        protected ComboBoxDataGridColumnStyleBase(string colName, DataTable dataSource, string displayMember, string valueMember, DataGrid dataGrid) 
        {
            m_comboBox = new ComboBox();
            // GetItemsForComboBox is virtual and is called here from the base constructor, before
            // any subclass constructor body has run, so subclass fields still hold their initial
            // values at this point.
            SetComboBoxSelections();

            m_comboBox.Visible = false;

            //Set data binding
            m_comboBox.DataSource = dataSource;
            m_comboBox.DisplayMember = displayMember;
            m_comboBox.ValueMember = valueMember;
            m_comboBox.DropDownStyle = ComboBoxStyle.DropDownList;

            //Remember values
            m_dataTable = dataSource;
            m_displayMember = displayMember;
            m_valueMember = valueMember;

            //Calculate drop-down width 
            Graphics g = dataGrid.CreateGraphics();
            float maximumWidth = 0;
            SizeF graphicsSize = new SizeF(0, 0);

            if(dataSource.Rows != null)
                foreach(DataRow r in dataSource.Rows)
                {
                    graphicsSize = g.MeasureString(r[displayMember].ToString(), dataGrid.Font);
                    if (graphicsSize.Width > maximumWidth)
                        maximumWidth = graphicsSize.Width;
                }

            // The drop-down width is the widest display text rounded up, and the column adds 25
            // pixels to it. A widest text of 87.3 gives a drop-down of 88 and a column of 113.
            // With no rows both start from 0.
            m_comboBox.DropDownWidth = (int)Math.Ceiling(maximumWidth);
            this.Width = m_comboBox.DropDownWidth + 25; //just for looks

            //Set the mapping name
            MappingName = colName;

            //Set the header-text as same as the mapping name
            HeaderText = colName;

            //Add the control to the grid's control collection
            dataGrid.Controls.Add(m_comboBox);

        }

        /// <summary>
        /// A null or empty item array leaves the combo's items as they are.
        /// </summary>
        protected void SetComboBoxSelections()
        {
            object[] items = GetItemsForComboBox(m_comboBox);
            if (! HelperClassBase.EmptyArray(items))
                ComboBoxHelper.SetItems(m_comboBox, items);
        }

        /// <summary>
        /// Adds this level's fields one indent below the base dump.
        /// </summary>
        public override string Dump(Indentation indenter, string prefix)
        {
            string outStr = base.Dump(indenter, prefix);
            indenter.Indent();
            {
                outStr  += LoggingHelper.Dump(indenter, m_xMargin,            "X Margin");
                outStr  += LoggingHelper.Dump(indenter, m_yMargin,            "Y Margin");
                outStr  += LoggingHelper.Dump(indenter, m_displayMember,      "Display Member");
                outStr  += LoggingHelper.Dump(indenter, m_valueMember,        "Value Member");
                outStr  += LoggingHelper.Dump(indenter, m_inEdit,             "In Edit");
                outStr  += LoggingHelper.Dump(indenter, m_oldValue,           "Old Value");
            }
            indenter.UnIndent();
            return outStr;
        }

        #region Overrides

        /// <summary>
        /// Leaves the cell being edited without modifying the underlying column data.
        /// </summary>
        /// <param name="rowNum">The row number of the cell to abort.</param>
        protected override void Abort(int rowNum)
        {
            // Exit edit mode
            m_inEdit = false;

            // Hide the combo box
            m_comboBox.Hide();
        }

        /// <summary>
        /// Commits changed data in the Edit cell back to the underlying data source.
        /// </summary>
        /// <param name="dataSource">The <see cref="CurrencyManager"/> for the DataGrid.</param>
        /// <param name="rowNum">The row of the underlying data.</param>
        protected override bool Commit(CurrencyManager dataSource, int rowNum) 
        {
            // Only commit if we are in edit mode
            if(m_inEdit)
            {
                try
                {
                    object o;

                    o = m_comboBox.SelectedValue;

                    // Only a string SelectedValue equal to NullText becomes DBNull. Any other
                    // value, including null, is written as it is.
                    if(NullText.Equals(o)) o = Convert.DBNull;

                    // Set the selected value back to the data source
                    SetColumnValueAtRow(dataSource, rowNum, o);
                }
                catch // Need to catch all exceptions
                {
                    // The finally block still runs, so a failed write also ends edit mode and
                    // hides the combo. The grid gets false with no editor left open.
                    return false;
                }
                finally
                {
                    // Exit edit mode
                    m_inEdit = false;

                    // Hide the combo box
                    m_comboBox.Hide();
                }
            }

            // Outside edit mode there is nothing to write, which counts as success.
            return true;
        }

        /// <summary>
        /// Initiates a request to interact with the list.
        /// </summary>
        /// <param name="source">The <see cref="CurrencyManager"/> for the DataGrid.</param>
        /// <param name="rowNum">The row number of the cell whose data to display in the Edit control.</param>
        /// <param name="bounds">The <see cref="Rectangle"/> that represents the portion of the DataGrid to edit.</param>
        /// <param name="readOnly">True if the cell is read-only; otherwise, false.</param>
        /// <param name="instantText">An instance of a typed character used to begin editing the control.</param>
        /// <param name="cellIsVisible">true if part of the cell lies within the visible scrolling area; otherwise false.</param>
        protected override void Edit(CurrencyManager source, int rowNum, System.Drawing.Rectangle bounds, bool readOnly, string instantText, bool cellIsVisible) 
        { 
            m_comboBox.Text = ""; // Set element to "empty" so edit can be triggered by anything.

            m_oldValue = m_comboBox.Text; // Save the old value in case somebody presses escape

            // Is the cell visible?
            if(cellIsVisible) 
            {
                // Set up the margins
                bounds.Offset(m_xMargin, m_yMargin);
                // Both side margins come off the width, but only the top margin comes off the
                // height. A 100 by 20 cell at (10, 5) gives a combo at (12, 6), 96 by 19.
                bounds.Width -= m_xMargin * 2;
                bounds.Height -= m_yMargin;

                // Set the combo bounds
                m_comboBox.Bounds = bounds;

                // Make it visible
                m_comboBox.Visible = true;

                object columnValue = GetColumnValueAtRow(source, rowNum);

                // Set the current text
                //Handle edit begins
                m_comboBox.SelectedValue = columnValue;	//Bind the columnvalue on the combobox (as it is: Mono matches values by type)
                
                //Only if text is provided
                if (instantText != null)
                {
                    //Find the text
                    int idx = m_comboBox.FindString(instantText);
                    // FindString matches the first item that starts with the typed text. When none
                    // does, the bound value stays selected.
                    if (idx >= 0)
                        m_comboBox.SelectedIndex = idx;
                    //Select the part that arrives after 'instant text' to replace.
                    int len = m_comboBox.Text.Length;
                    // Puts the caret at the end with nothing selected.
                    m_comboBox.Select(len, 0);
                }
                //Otherwise select entire text (where the mouse-click occured).
                else
                {
                    m_comboBox.SelectAll();
                }

                // Go into edit mode
                m_inEdit = true;
            }
        }
        
        /// <summary>
        /// The combo's own preferred height plus the top margin, so the editor fits inside the row.
        /// </summary>
        protected override int GetMinimumHeight()
        {
            // Return the preferred height plus a small margin
            return m_comboBox.PreferredHeight + m_yMargin;
        }
        
        protected override int GetPreferredHeight(Graphics g, object val)
        {
            return FontHeight + m_yMargin;
        }

        protected override Size GetPreferredSize(Graphics g, object val)
        {
            // Get the appropriate text from the value.
            // Use the text string to calculate the preferred size, 
            // using the graphics object passed in.
            Size sz = Size.Ceiling(g.MeasureString(GetText(val), DataGridTableStyle.DataGrid.Font));

            // Width is the width of the string, plus a small margin.
            sz.Width += m_xMargin * 2;

            // Height is same as for other control classes.
            sz.Height += m_yMargin;

            return sz;
        }

        protected override void Paint(System.Drawing.Graphics g, System.Drawing.Rectangle bounds, CurrencyManager source, int rowNum)
        {
            Paint(g, bounds, source, rowNum, false);
        }
        
        protected override void Paint(System.Drawing.Graphics g, System.Drawing.Rectangle bounds, CurrencyManager source, int rowNum, bool alignToRight) 
        { 
            //Paint the orginal value.
            string text = GetText(GetColumnValueAtRow(source, rowNum));

            //Find the real text through value member.
            foreach (DataRow r in m_dataTable.Rows)
            {
                // A row whose lookup throws, for example when a member name is not a column of the
                // table, is skipped rather than stopping the paint.
                try
                {
                    // Matches the stored value by its string form against the value member. When
                    // no row matches, the raw value text is painted instead of a display name.
                    if (r[m_valueMember].ToString() == text)
                    {
                        text = r[m_displayMember].ToString();
                        break;
                    }
                }
                catch {} 
            }

            //Paint that text.
            PaintText(g, bounds, text, alignToRight);
        }

        private string GetText(object val) 
        {
            string sz = null;

            // DBNull shows as NullText, and a null reference shows as an empty string.
            if(val == DBNull.Value)
                sz = NullText;
            else if(val != null)
                sz = val.ToString();
            else
                sz = string.Empty;

            return sz;
        }
        #endregion // Overrides

        #region Support

        private void PaintText(Graphics g, Rectangle bounds, string text, bool alignToRight)
        {
            // We need a couple of Brushes
            Brush bkBrush = new SolidBrush(DataGridTableStyle.BackColor);
            Brush textBrush = new SolidBrush(DataGridTableStyle.ForeColor);

            // Work with a copy of the passed rectangle
            // so we don't modify the original

            Rectangle tRect = bounds;

            // Create a RectangleF as well
            RectangleF tRectF = tRect;

            // Get a StringFormat we can work with
            StringFormat tFormat = new StringFormat();

            // Set the RTL
            if(alignToRight)
                tFormat.FormatFlags = StringFormatFlags.DirectionRightToLeft;

            // Set up the alignment
            switch(Alignment)
            {
                case HorizontalAlignment.Left:
                    tFormat.Alignment = StringAlignment.Near;
                    break;
                case HorizontalAlignment.Right:
                    tFormat.Alignment = StringAlignment.Far;
                    break;
                case HorizontalAlignment.Center:
                    tFormat.Alignment = StringAlignment.Center;
                    break;
            }

            // Set up the other formatting we want
            tFormat.FormatFlags |= StringFormatFlags.NoWrap;

            // Paint back ground
            g.FillRectangle(bkBrush, tRect);

            // Set up the margins
            tRect.Offset(0, m_yMargin);
            // The text box drops by the top margin and shrinks by the same amount, and tRectF is
            // copied again so the drawing uses it. A 20-pixel cell draws its text from one pixel
            // down, in 19 pixels.
            tRect.Height -= m_yMargin;
            tRectF = tRect;

            // Draw the text
            g.DrawString(text, DataGridTableStyle.DataGrid.Font, textBrush, tRectF, tFormat);

            // Release the StringFormat and the Brushes
            tFormat.Dispose();
            // The brushes and StringFormat are created on every paint call, so each one is
            // disposed here.
            bkBrush.Dispose();
            textBrush.Dispose();
        }
    #endregion // Support

    }

}
