/*
 * Extends DataGridView so that its selected rows can be turned into a collection of value lines,
 * one per row, with cells ordered by DisplayedColumnsInOrder and an optional heading line first.
 * That collection is what the clipboard copy uses, as comma-separated text. The grid also takes
 * part in the visual-mode scheme: it asks its parent FormBase for a mode and maps EDIT, VIEW and
 * INVISIBLE onto Visible and Enabled. Colour-set changes store the type and then call
 * ControlHelper.SetControlColors. Mnemonic handling and post-creation work are delegated to
 * ControlHelper.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Text;

using Common.Util;
using Common.Logging;
using Common.BaseClasses;
using Common.ClpBoard;
using Common.Converter;
using Common.Converter.ValueLines;
using Common.Converter.Collections;

using CommonWin.ColorSets;
using CommonWin.Forms;
using CommonWin.Util;

namespace CommonWin.Controls.Standard
{
    public class DataGridViewBase : DataGridView, IControlBase, IVisualModeUser, IDumpInterface
    {
        // Standard

        public DataGridViewBase() : base()
        {
            // Creates the components container, which Dispose later releases.
            InitializeComponent();
        }

        // Member variables

        private char m_shortCutKey;
        private IContainer components;
        /// <summary>
        /// Read back through both the ColorSetType property and GetColorSetType, so both always
        /// agree.
        /// </summary>
        private ColorSetType m_colorSetType = ColorSetType.Default;

        /// <summary>
        /// Passed to ControlHelper.ProcessMnemonic together with the typed character; it stays '\0'
        /// until it is set.
        /// </summary>
        [Category("Extended Properties")]
        public char shortCutKey
        {
            set { m_shortCutKey = value; }
            get { return m_shortCutKey; }
        }

        [Category("Extended Properties")]
        public Controls.Standard.DataGrids.OrderedDataGridViewColumnSortedList ColumnsInOrder
        {
            get
            {
                // A new list is built from Columns on every read, so it reflects the current
                // columns, but each access pays for a rebuild.
                return new Controls.Standard.DataGrids.OrderedDataGridViewColumnSortedList(this.Columns);
            }
        }

        /// <summary>
        /// Gets the sorted ordered list of columns that are displayed/visible
        /// </summary>
        
        [Category("Extended Properties")]
        public DataGrids.DisplayedOrderedDataGridViewColumnSortedList DisplayedColumnsInOrder
        {
            get
            {
                // Every value-line routine here and every print routine in the form reads its
                // columns through this property, so this list alone decides which cells appear and
                // in what order.
                return new Controls.Standard.DataGrids.DisplayedOrderedDataGridViewColumnSortedList(this.Columns);
            }
        }

        #region Event Overrides
        protected override void OnCreateControl()
        {
            base.OnCreateControl();
            // The base handler runs first, so standard creation handling has finished before the
            // helper sees the control.
            ControlHelper.OnControlCreated(this);
        }
        #endregion

        #region Operations
        public void CopySelectedValuesToClipboard()
        {
            string stringToCopy = "";
            // With headings requested, an empty selection still yields a collection holding only
            // the heading line; null comes back only when the column list or the type is null, and
            // then the empty string is copied.
            var valueLines = GetSelectedRowsAsValueLines(true, typeof(CommaSeparatedValueLine));
            if (null != valueLines)
            {
                stringToCopy = valueLines.GetString();
            }


            // The clipboard is set even when nothing was read, so its previous content is replaced
            // by an empty string in that case.
            ClipBoard clipBrd = new ClipBoard();
            clipBrd.Set(stringToCopy);
        }

        public void SetName(string name)
        {
            this.Name = name;
        }


        protected override bool ProcessMnemonic(char charCode)
        {
            // The returned value tells WinForms whether the helper handled the mnemonic.
            return ControlHelper.ProcessMnemonic(this, shortCutKey, charCode);
        }
        #endregion

        #region Access methods

        protected virtual Form GetParentForm()
        {
            return FormHelper.GetParentForm(this);
        }

        protected virtual FormBase GetParentFormBase()
        {
            return FormHelper.GetParentFormBase(this);
        }

        public virtual string Dump()
        {
            return Dump(new Indentation(), "");
        }

        public virtual string Dump(Indentation indenter, string prefix)
        {
            // Produces a header line naming the control, then an indented Visible entry; Indent
            // and UnIndent are paired so the shared indenter returns to the caller's level.
            string rString = LoggingHelper.BasicDumpWithName(indenter, this, prefix) + Environment.NewLine;
            indenter.Indent();
            rString += LoggingHelper.Dump(indenter, Visible, "Visible");
            indenter.UnIndent();
            return rString;
        }

        public void OnVisualModeOfParentChanged()
        {
            FormBase parentFormBase = this.GetParentFormBase();
            Logs.Dbg.Log(parentFormBase, this, "OnVisualModeOfParentChanged", "Parent FormBase not found");

            // With no FormBase parent, the current Visible and Enabled state is left as it is.
            if (null != parentFormBase)
            {
                // Notify the parent that we want an appropriate visual mode
                VisualMode selectedMode = parentFormBase.OnGetVisualMode(this);

                // And update our own visual mode to the selected mode
                SetVisualMode(selectedMode);
            }

        }

        public string GetName()
        {
            return this.Name;
        }

        public void SetVisualMode(VisualMode mode)
        {
            // EDIT makes the grid shown and usable, VIEW shows it but disables it, and INVISIBLE
            // hides and disables it; any other value is only logged and changes nothing.
            switch (mode)
            {
                case VisualMode.EDIT:
                    this.Visible = true;
                    this.Enabled = true;
                    break;
                case VisualMode.INVISIBLE:
                    this.Visible = false;
                    this.Enabled = false;
                    break;
                case VisualMode.VIEW:
                    this.Visible = true;
                    this.Enabled = false;
                    break;
                default:
                    Logs.Dbg.Log(this, "SetVisualMode", "Unknown visual mode: " + mode);
                    break;
            }
        }
        #endregion

        #region Value line operations

        /// <summary>
        /// Gets a row as a value line
        /// </summary>
        
        protected virtual void GetRowValueLine(ref ValueLine lineToLoad, DataGridViewRow row)
        {
            // Clears the values and names, so a reused line holds only this row's cells.
            lineToLoad.Clear();
            lineToLoad.ClearNames();

            Logs.Dbg.Log(lineToLoad, this, "GetRowValueLine", "No line to load provided");

            if (null != lineToLoad)
            {
                Logs.Dbg.Log(row, this, "GetRowValueLine", "No row provided");

                if (null != row)
                {
                    // Walks the displayed columns in order, adding one entry per column so the
                    // positions line up with GetHeadingValueLine.
                    var columnsInOrder = DisplayedColumnsInOrder;
                    if (null != columnsInOrder)
                    {
                        int numberOfColumns = columnsInOrder.Count;

                        for (int i = 0; i < numberOfColumns; i++)
                        {

                            DataGridViewColumn col = columnsInOrder.Values[i];
                            Logs.Dbg.Log(col, this, "GetRowValueLine", "No column at " + i);

                            if (null != col)
                            {


                                // The cell is looked up by column Name; the print code looks cells
                                // up by column Index instead.
                                DataGridViewCell cell = row.Cells[col.Name];
                                Logs.Dbg.Log(cell, this, "GetRowValueLine", "No cell found for column named: " + col.Name);


                                if (null != cell)
                                {
                                    // A null cell value becomes an empty entry rather than being
                                    // skipped, so later values keep their positions; for example,
                                    // the values 5, null and "x" give "5", "" and "x".
                                    string cellStringValue = "";

                                    object originalValue = cell.Value;
                                    if (null != originalValue)
                                    {
                                        cellStringValue = originalValue.ToString();
                                    }
                                    lineToLoad.Add(cellStringValue);
                                }
                            }
                        }
                    }
                }
            }
        }


        /// <summary>
        /// Gets a value line containing the headings of the columns in ascending order
        /// </summary>
        protected virtual void GetHeadingValueLine(ref ValueLine lineToLoad)
        {
            Logs.Dbg.Log(lineToLoad, this, "GetHeadingValueLine", "No value line provided");

            if (null != lineToLoad)
            {
                lineToLoad.Clear();
                lineToLoad.ClearNames();

                var columnsInOrder = DisplayedColumnsInOrder;
                int numberCols = columnsInOrder.Count;

                for (int i = 0; i < numberCols; i++)
                {

                    DataGridViewColumn col = columnsInOrder.Values[i];
                    Logs.Dbg.Log(col, this, "GetHeadingValueLine", "No column at " + i);

                    if (null != col)
                    {
                        // Headings are added in the same column order as GetRowValueLine uses, so
                        // heading N labels value N.
                        lineToLoad.Add(col.HeaderText);
                    }
                }
            }
        }
        /// <summary>
        /// Returns null if there are no selected rows
        /// ONLY visible columns are considered for gridviews with columns marked as NOT visible
        /// 
        /// Pass typeOfValueLine as typeof(Common.Converter.ValueLines.CommaSeparatedValueLine) for example.
        /// </summary>
        
        public ValueLineCollection GetSelectedRowsAsValueLines(bool withHeadings, Type typeOfValueLine)
        {
            // Stays null unless the loop below runs at least once; typeOfValueLine must construct
            // a ValueLine subclass, or the casts below throw.
            ValueLineCollection validRows = null;

            var columnsInOrder = DisplayedColumnsInOrder;
            Logs.Dbg.Log(columnsInOrder, this, "GetSelectedRowsAsValueLines", "No displayed/ordered columns found");

            if (null != columnsInOrder)
            {
                Logs.Dbg.Log(typeOfValueLine, this, "GetSelectedRowsAsValueLines", "No value line type provided");

                if (null != typeOfValueLine)
                {
        
                    var selRows = SelectedRows;
                    if (null != selRows)
                    {
                        // The loop starts at -1 when headings are wanted, and that index stands
                        // for the heading line; for example, 3 selected rows with headings give r
                        // = -1, 0, 1, 2, which is 4 lines with the headings first.
                        int numberOfRows = selRows.Count;

                        // Start from -1 if we have to include the headings

                        for (int r = withHeadings ? -1 : 0; r < numberOfRows; r++)
                        {
                            if (null == validRows)
                            {
                                // Created lazily inside the loop, so with no headings requested
                                // and no rows selected the method returns null.
                                validRows = new ValueLineCollection();
                            }

                            if (r == -1)
                            {
                                // Add the headers - LETS ASSUME THEY TAKE UP ROW "-1"
                                var headerValueLine = (ValueLine)TypeHelper.Construct(typeOfValueLine, null);
                                Logs.Dbg.Log(headerValueLine, this, "GetSelectedRowsAsValueLines", "No value line constructed");

                                if (null != headerValueLine)
                                {
                                    GetHeadingValueLine(ref headerValueLine);
                                    validRows.Add(headerValueLine);
                                }
                            }
                            else
                            {
                                // Rows are taken in the order the SelectedRows collection holds
                                // them.
                                DataGridViewRow row = selRows[r];

                                Logs.Dbg.Log(row, this, "GetSelectedRowsAsValueLines", "No row at " + r);

                                if (null != row)
                                {
                                    ValueLine lineToLoad = (ValueLine)TypeHelper.Construct(typeOfValueLine, null);

                                    if (null != lineToLoad)
                                    {
                                        GetRowValueLine(ref lineToLoad, row);
                                        validRows.Add(lineToLoad);
                                    }
                                }
                            }

                        }
                    }
                }
            }

            return validRows;
        }
        #endregion

        #region Color Sets

        public ColorSetType ColorSetType
        {
            set 
            {
                m_colorSetType = value;
                // The new type is stored before the helper is called, so it is already current
                // when the helper runs.
                ControlHelper.SetControlColors(this);
            }
            get { return m_colorSetType; }
        }

        public ColorSetType GetColorSetType()
        {
            return m_colorSetType;
        }
        #endregion

        protected override void Dispose(bool disposing)
        {
            // Owned components are released only on an explicit dispose, while the base class is
            // always called.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }


        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }
        #endregion
    }
}
