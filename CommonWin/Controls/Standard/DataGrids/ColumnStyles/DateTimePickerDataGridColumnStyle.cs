using Common.BaseClasses;
using Common.Logging;
using Common.Util;
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;


namespace CommonWin.Controls.Standard.DataGrids.ColumnStyles
{
	/// <summary>
	/// Data grid column style that edits its values with a date/time picker
	/// </summary>
	public class DateTimePickerDataGridColumnStyle : DataGridColumnStyleBase, IDumpInterface
	{
		#region Attributes

		// Date/Time Picker used to manipulate the date/time for editing
		private DateTimePicker				m_dateTimePicker;
		// Value of the left and top margins for the edit box 
		private int							m_xMargin = 2;
		/// <summary>
		/// The top margin is added to the minimum and preferred heights and taken off the editor
		/// and text heights, so changing it moves all of them together.
		/// </summary>
		private int							m_yMargin = 1;
		// Flag indicating if the column is currently undergoing editing
		private bool						m_inEdit;
        // The data table
        private DataTable m_dataTable;
        // The name of the value member for the data table to display
        private string m_valueMember;
        // Old value
		private string						m_oldValue = "";
        // Default date/time value
        private DateTime m_defaultDateTime = DateTime.Now;

		#endregion


        #region Construction

		/// <summary>
		/// Default constructor
		/// </summary>
        public DateTimePickerDataGridColumnStyle(string colName, DataTable dataSource, string valueMember, DataGrid dataGrid)
		{
            // Create the members
            m_dateTimePicker = new DateTimePicker();

            // Setup the date/time picker itself
            SetDefaultDateTime();
            m_dateTimePicker.Visible = false;

            // Establish the binding for the date/time picker
            m_dateTimePicker.DataBindings.Add("Value", dataSource, valueMember);

            // Save off these settings for future reference
            m_dataTable = dataSource;
            m_valueMember = valueMember;

			// Determine the minimum size of this column
			Graphics g = dataGrid.CreateGraphics();
			float maxSize = 0;
            SizeF size = new SizeF(0, 0);
            if (dataSource.Rows != null)
            {
                foreach (DataRow dataRow in dataSource.Rows)
                {
                    size = g.MeasureString(dataRow[valueMember].ToString(), dataGrid.Font);
                    if (size.Width > maxSize)
                    {
                        maxSize = size.Width;
                    }
                }
            }

			// Setup the renderer's characteristics
			this.MappingName = colName;
			this.HeaderText = colName;			

			// Add the date/time picker as a control to the data grid so that it can appear and be used
            dataGrid.Controls.Add(m_dateTimePicker);
		}

		#endregion


        #region Attribute Methods

        /// <summary>
        /// Default date/time
        /// </summary>
        public DateTime DefaultDateTime
        {
            get
            {
                return m_defaultDateTime;
            }
            set
            {
                m_defaultDateTime = value;
                // Assigning pushes the value straight into the picker, replacing whatever it
                // shows, including a value that is being edited.
                SetDefaultDateTime();
            }
        }

        #endregion


        #region Methods

        /// <summary>
        /// Sets the default date/time value
        /// </summary>
        protected void SetDefaultDateTime()
        {
            // Until DefaultDateTime is assigned, this is the time the instance was created,
            // because the field initializer runs before the constructor body.
            m_dateTimePicker.Value = DefaultDateTime;
        }

        #endregion


		#region IDumpInterface Methods

		/// <summary>
		/// Dump to a string
		/// </summary>
		public override string Dump(Indentation indenter, string prefix)
		{
			string result = base.Dump(indenter, prefix);

			indenter.Indent();
			result += LoggingHelper.Dump(indenter, m_xMargin, "X Margin");
			result += LoggingHelper.Dump(indenter, m_yMargin, "Y Margin");
			result += LoggingHelper.Dump(indenter, m_valueMember, "Value Member");
			result += LoggingHelper.Dump(indenter, m_inEdit, "In Edit");
			result += LoggingHelper.Dump(indenter, m_oldValue, "Old Value");
			indenter.UnIndent();
			
			return result;
		}

		#endregion


		#region DataGridColumnStyle Overridden Methods

		/// <summary>
		/// Called when the column is aborting its editing
		/// </summary>
		/// <param name="rowNum"></param>
		protected override void Abort(int rowNum)
		{
			// Turn off the in edit flag
			m_inEdit = false;

			// Hide the date/time picker control
			m_dateTimePicker.Hide();
		}

		/// <summary>
		/// Called when the column is committing its newly edited value
		/// </summary>
		/// <param name="dataSource"></param>
		/// <param name="rowNum"></param>
		/// <returns></returns>
		protected override bool Commit(CurrencyManager dataSource, int rowNum)
		{
			// Make sure that we are currently involved in editing
			if (m_inEdit)
			{
				// Attempt to set the value in the data source
				try
				{
					object val = m_dateTimePicker.Value;
					if (this.NullText.Equals(val))
						val = Convert.DBNull;
					SetColumnValueAtRow(dataSource, rowNum, val);
				}

				// If there are any errors, abort the commit process
				catch
				{
					// The finally block runs on this path too, so a failed write still leaves edit
					// mode and hides the picker before false reaches the grid.
					return false;
				}

				// Otherwise, clean up after the edit
				finally
				{
					// Turn off in edit mode
					m_inEdit = false;
					m_dateTimePicker.Hide();
				}
			}

			// Outside edit mode there is nothing to write, so the commit reports success.
			return true;
		}

		/// <summary>
		/// Prepares the column to be edited for a cell
		/// </summary>
		/// <param name="source"></param>
		/// <param name="rowNum"></param>
		/// <param name="bounds"></param>
		/// <param name="readOnly"></param>
		/// <param name="instantText"></param>
		/// <param name="cellIsVisible"></param>
		protected override void Edit(CurrencyManager source, int rowNum, Rectangle bounds, bool readOnly, string instantText, bool cellIsVisible)
		{
			// Clear the date/time picker text string
			m_dateTimePicker.Text = "";
			m_oldValue = m_dateTimePicker.Text;

			// Determine if the cell is visible and if so, show the date/time picker control
			if (cellIsVisible)
			{
				// Offset the bounds of the rectangle the same amount as the text
				bounds.Offset(m_xMargin, m_yMargin);
				// A 120 by 22 cell at (0, 40) gives a picker at (2, 41), 116 by 21.
				bounds.Width -= (m_xMargin * 2);
				bounds.Height -= m_yMargin;

				//Set the bounds to be the cell that was clicked on, and show the date/time picker
				m_dateTimePicker.Bounds = bounds;
				m_dateTimePicker.Visible = true;

				// Select the date/time that matches the current value
                m_dateTimePicker.Value = GetSelectedDateTime(GetColumnValueAtRow(source, rowNum));

				// If there is any instant text, update the date/time picker value to match that typed text
				if (instantText != null)
				{
                    // Typed text overrides the value loaded from the row just above. The row load
                    // has to stay first, or the row value would win.
                    m_dateTimePicker.Value = DateTimeHelper.ConvertFromString(instantText);
				}

				// Set the in edit flag
				m_inEdit = true;
			}
		}

		/// <summary>
		/// Called to determine the minimum height of the cell for this column
		/// </summary>
		/// <returns></returns>
		protected override int GetMinimumHeight()
		{
			// Determine the height of the date/time picker, plus its vertical margin
			return m_dateTimePicker.PreferredHeight + m_yMargin;
		}

		

		/// <summary>
		/// Called to determine the preferred height of the cell for this column
		/// </summary>
		/// <param name="g"></param>
		/// <param name="val"></param>
		/// <returns></returns>
		protected override int GetPreferredHeight(Graphics g, object val)
		{
            // No special height is needed, so just add a small vertical margin to the current font height
			return FontHeight + m_yMargin;
		}

		/// <summary>
		/// Called to get the preferred size of the column
		/// </summary>
		/// <param name="g"></param>
		/// <param name="val"></param>
		/// <returns></returns>
		protected override Size GetPreferredSize(Graphics g, object val)
		{
			// Calculate the width and height which are required to display the given value
			Size ret = Size.Ceiling(g.MeasureString(GetSelectedDateTime(val).ToString(), this.DataGridTableStyle.DataGrid.Font));

			// Add space for beginning and ending horizontal margins
			ret.Width += m_xMargin * 2;

			// Add space for vertical margin
			ret.Height += m_yMargin;

			// Return the calculated size
			return ret;
		}

        /// <summary>
        /// Called to paint the column
        /// </summary>
        /// <param name="g"></param>
        /// <param name="bounds"></param>
        /// <param name="source"></param>
        /// <param name="rowNum"></param>
        protected override void Paint(Graphics g, Rectangle bounds, CurrencyManager source, int rowNum)
        {
            Paint(g, bounds, source, rowNum, false);        // No right-to-left alignment desired
        }

		/// <summary>
		/// Called to paint the column
		/// </summary>
		/// <param name="g"></param>
		/// <param name="bounds"></param>
		/// <param name="source"></param>
		/// <param name="rowNum"></param>
		/// <param name="alignToRight"></param>
		protected override void Paint(Graphics g, Rectangle bounds, CurrencyManager source, int rowNum, bool alignToRight)
		{
			// Get the text to display
			string text = GetSelectedDateTime(GetColumnValueAtRow(source, rowNum)).ToString();

			// Iterate through all of the rows of the table attempting to find a matching value for the selected text
			foreach (DataRow dataRow in m_dataTable.Rows)
			{
				// A row that throws on the lookup, for example when m_valueMember is not a column,
				// is skipped.
				try
				{
					// This compares string forms, so a match needs the row value to format exactly
					// like the DateTime text above.
					if (dataRow[m_valueMember].ToString() == text)
					{
						text = dataRow[m_valueMember].ToString();		// Since the output to display is a string, we might want to override with a 
						break;											// select string that is easier for the user to read
					}
				}
				catch
				{
				}
			}

			// Paint the column text
			PaintText(g, bounds, text, alignToRight);		
		}
        

		/// <summary>
		/// Called to paint the text of the column
		/// </summary>
		/// <param name="g"></param>
		/// <param name="bounds"></param>
		/// <param name="text"></param>
		/// <param name="alignToRight"></param>
		private void PaintText(Graphics g, Rectangle bounds, string text, bool alignToRight)
		{
			// Setup the brush and graphics for drawing
			SolidBrush brush = new SolidBrush(DataGridTableStyle.BackColor);		// Background brush
			SolidBrush foreBrush = new SolidBrush(DataGridTableStyle.ForeColor);	// Text (foreground) brush

			// Create a rectangle that encompasses the cell
			Rectangle rect = bounds;
			RectangleF textRect = rect;

			// Setup the flags for determining the alignment of the text
			StringFormat format = new StringFormat();
			if (alignToRight)
				// Right to left alignment requested
				format.FormatFlags = StringFormatFlags.DirectionRightToLeft;
			switch(Alignment)
			{
				case HorizontalAlignment.Left: 
					format.Alignment = StringAlignment.Near; 
					break;
				case HorizontalAlignment.Right: 
					format.Alignment = StringAlignment.Far; 
					break;
				case HorizontalAlignment.Center: 
					format.Alignment = StringAlignment.Center; 
					break;
			}
			// NoWrap keeps a long date on one line, clipped to the cell instead of wrapping.
			format.FormatFlags |= StringFormatFlags.NoWrap;

			// Paint the background
			g.FillRectangle(brush, rect);

			// Shrink the text by the margins
			rect.Offset(0, m_yMargin);
			rect.Height -= m_yMargin;

			// Paint the text
			g.DrawString(text, DataGridTableStyle.DataGrid.Font, foreBrush, textRect, format);

			// The brushes and the format are created on every paint, so all three are disposed
			// here.
			format.Dispose();
			foreBrush.Dispose();
			brush.Dispose();
		}

        /// <summary>
        /// Get the date/time from the picker selection or the current date
        /// </summary>
        /// <param name="val"></param>
        /// <returns></returns>
        private DateTime GetSelectedDateTime(object val)
        {
            // Anything that is not a DateTime, including DBNull and null, falls back to the
            // picker's current value. The current time is used only when there is no picker.
            DateTime result = DateTime.Now;
            Logs.Dbg.Log(m_dateTimePicker, this, "GetSelectedDateTime", "No date/time picker available");
            if (val is DateTime)
            {
                result = (DateTime)val;
            }
            else if (m_dateTimePicker != null)
            {
                result = m_dateTimePicker.Value;
            }
            return result;
        }

		#endregion
	}
}
