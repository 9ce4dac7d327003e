/*
 * Base form for windows that host a DataGridViewBase, which a subclass supplies by overriding
 * GetDataViewGrid. It copies or exports the selected rows through the grid's value-line
 * conversion, and it prints or previews either every row or only the selected ones. Printing keeps
 * its state in fields: the page number, the index of the next row, and a flag for selected-only
 * mode. The entry points reset these before each job. Each PrintPage event draws a page heading,
 * the column headings, as many rows as fit, a bottom line and a footing, and then reports whether
 * more pages follow. Page and printer settings chosen in DoPrinterPageSetup are reused by later
 * print and preview runs.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Printing;

using Common;
using Common.Util;
using Common.Logging;
using Common.BaseClasses;
using Common.Converter;
using Common.Converter.ValueLines;
using Common.Converter.Collections;

using CommonWin.Util;
using CommonWin.Forms;
using CommonWin.Controls.Standard;
using CommonWin.Controls.Standard.DataGrids;

namespace CommonWin.Forms
{
    /// <summary>
    /// Superclass to provide basic functionality to form that contains a DataGridView
    /// </summary>
    public class DataGridViewFormBase : MonitorLogsFormBase
    {
        #region Drawning constants

        /// <summary>
        /// Pen widths are in page units, and lines are centred on their coordinate; for example,
        /// the 4-wide border drawn at xPos + 2 covers xPos to xPos + 4, so it starts exactly at the
        /// page edge.
        /// </summary>
        private const int THIN_PEN_WIDTH   =  2;
        private const int THICK_PEN_WIDTH  =  4;
        private const int BORDER_PEN_WIDTH =  4;  // Thick
        private const int SEPARATORS_PEN_WIDTH = 2; // Thin
        #endregion

        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Member variable to track page numbers when drawing the printing grid
        /// </summary>
        private int m_printPageNumber = 1;
        /// <summary>
        /// Member variable to track the number of the next row to be printed (spans pages)
        /// </summary>
        private int m_nextDrawGridBodyRowToPrint = 0;

        /// <summary>
        /// Both settings stay null until the user confirms DoPrinterPageSetup, and they are then
        /// used by every later print or preview.
        /// </summary>
        private PageSettings m_pageSettings;    // Typically from a PageSetupDialog
        private PrinterSettings m_printerSettings;
        /// <summary>
        /// Each print and preview entry point sets this flag before rendering, and
        /// DrawGridBody_GridRows reads it to skip rows that are not selected.
        /// </summary>
        private bool m_printSelectedGridRowsOnly = false;

        public DataGridViewFormBase()
        {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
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
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Text = "ALDATORDataGridViewFormBase";
        }
        #endregion

        protected virtual DataGridViewBase GetDataViewGrid()
        {
            // Subclasses must override this to return their grid; with this base result, copy and
            // export stop at their null checks.
            Logs.Dbg.LogNotImplemented(this, "GetDataViewGrid");
            return null;
        }

        #region Clipboard operations

        /// <summary>
        /// Copy the selected rows in the associated grid to the clipboard
        /// </summary>
        protected virtual void CopySelectedGridRowsToClipboard()
        {
            DataGridViewBase theGrid = GetDataViewGrid();
            Logs.Dbg.Log(theGrid, this, "CopySelectedGridRowsToClipboard", "No grid available");

            if (null != theGrid)
            {
                // The grid copies its selected rows with headings as comma-separated text.
                theGrid.CopySelectedValuesToClipboard();
            }
        }
        #endregion

        #region Drawing a grid onto a print page graphics device 

        protected virtual bool DrawGridBody(DataGridViewBase grid, PrintPageEventArgs e)
        {
            // The field is passed by ref, so the row index that one page reaches carries over to
            // the next PrintPage call.
            bool moreRowsToPrint = DrawGridBody_Page(grid, e, ref m_nextDrawGridBodyRowToPrint);
            return moreRowsToPrint;
        }

        protected virtual bool DrawGridBody_Page(DataGridViewBase grid, PrintPageEventArgs e, ref int nextRowNumber)
        {
            bool moreRowsToPrint = true;

            // Drawing starts at the PageBounds corner rather than MarginBounds, so margins from
            // the page settings do not shift the grid.
            int nextYPos = e.PageBounds.Top;
            int xPos = e.PageBounds.Left;
            int rowHeight = DrawGridBody_RowHeight();

            // Order matters, because each step draws at nextYPos and moves it down for the next
            // step.
            DrawGridBody_PageHeading(grid, e, xPos, ref nextYPos);
            DrawGridBody_GridHeadings(grid, e, xPos, ref nextYPos, rowHeight);
            moreRowsToPrint = DrawGridBody_GridRows(grid, e, xPos, ref nextYPos, rowHeight, ref nextRowNumber);
            DrawGridBody_GridBottom(grid, e, xPos, ref nextYPos);
            DrawGridBody_PageFooting(grid, e, xPos, ref nextYPos);

            // Increments after every page, the last included; only
            // DrawGridBody_InitializePrintingVariables resets it.
            m_printPageNumber++;    // Update for next page
            return moreRowsToPrint;
        }

        protected virtual void DrawGridBody_PageHeading(DataGridViewBase grid, PrintPageEventArgs e, int xPos, ref int nextYPos)
        {
            // Generate a page heading containing the page number and generation date/time
            Graphics g = e.Graphics;

            // The page number is drawn at a fixed offset of 60 units left of the right page edge.
            int fullXPos = e.PageBounds.Right - 60;
            g.DrawString("Page: " + m_printPageNumber,
                 this.Font,
                 new SolidBrush(this.ForeColor),
                 fullXPos, nextYPos + DrawGridBody_VerticalGapValue());

            int dateTimeXPos = e.PageBounds.Left;
            g.DrawString(DateTimeHelper.GetLongDateTimeString(DateTime.Now),
                this.Font,
                new SolidBrush(this.ForeColor),
                 dateTimeXPos,
                nextYPos + DrawGridBody_VerticalGapValue());

            // The heading takes one data-row height, and its text sits one vertical gap below the
            // band's top.
            nextYPos += DrawGridBody_RowHeight();
        }

        protected virtual void DrawGridBody_GridHeadings(DataGridViewBase grid, PrintPageEventArgs e, int xPos, ref int nextYPos, int rowHeight)
        {
            Graphics g = e.Graphics;

            int nextXPos = xPos;
            int top = nextYPos;
            // The heading band is 2 units taller than a data row; for example, a font height of 16
            // gives a heading of 16 + 2*8 + 4 = 36 and a row of 34.
            int bottom = top + DrawGridBody_HeadingRowHeight();

            var sL = grid.DisplayedColumnsInOrder;
            Logs.Dbg.Log(sL, this, "DrawGridBody_GridHeadings", "No columns in the grid");

            if (null != sL)
            {
                // Left Border
                DrawGridBody_VerticalSeparatorLine(g, BORDER_PEN_WIDTH, xPos + THIN_PEN_WIDTH, top, bottom);
                // Heading text begins after the left border and one gap, which is xPos + 4 + 10.
                nextXPos += BORDER_PEN_WIDTH + (DrawGridBody_HorizontalGapValue());

                DrawGridBody_RowSeparatorLine(g, BORDER_PEN_WIDTH, top + THIN_PEN_WIDTH, xPos, e.PageBounds.Right);
                // Moves the text position below the top border and one vertical gap, so the
                // headings sit inside the band.
                nextYPos += (BORDER_PEN_WIDTH + (DrawGridBody_VerticalGapValue()));

                for (int i = 0; i < sL.Count; i++)
                {
                    var col = sL.Values[i];

                    string columnHeading = col.HeaderText;

                    g.DrawString(columnHeading,
                        this.Font,
                        new SolidBrush(this.ForeColor),
                        nextXPos, nextYPos);

                    // Each column advances by its on-screen Width plus a gap, so printed columns
                    // follow the widths on screen.
                    nextXPos += (col.Width) + DrawGridBody_HorizontalGapValue();

                    // Separators go only between columns, and the last column is closed by the
                    // right border at the page edge.
                    if (i < sL.Count - 1)
                    {
                        DrawGridBody_VerticalSeparatorLine(g, 2, nextXPos, top, bottom);
                        nextXPos += DrawGridBody_HorizontalGapValue() + SEPARATORS_PEN_WIDTH;
                    }
                }

                // Right Border
                DrawGridBody_VerticalSeparatorLine(g, BORDER_PEN_WIDTH, e.PageBounds.Right - THIN_PEN_WIDTH, top, bottom);

                nextYPos += rowHeight;
                DrawGridBody_RowSeparatorLine(g, BORDER_PEN_WIDTH, bottom - THIN_PEN_WIDTH, xPos + BORDER_PEN_WIDTH, e.PageBounds.Right);
                // Overrides the earlier increments, so the first data row starts exactly at the
                // bottom of the heading band.
                nextYPos = bottom;
            }
        }

        protected virtual void DrawGridBody_GridBottom(DataGridViewBase grid, PrintPageEventArgs e, int xPos, ref int nextYPos)
        {
            // Generate a bottom for the grid
            Graphics g = e.Graphics;

            // Draws the closing border at the current y after the last row drawn on this page.
            DrawGridBody_RowSeparatorLine(g, BORDER_PEN_WIDTH, nextYPos, xPos, e.PageBounds.Right);
            nextYPos += BORDER_PEN_WIDTH;
        }

        /// <summary>
        /// An empty hook that subclasses can override to add a footing.
        /// </summary>
        protected virtual void DrawGridBody_PageFooting(DataGridViewBase grid, PrintPageEventArgs e, int xPos, ref int nextYPos)
        {
            // Generate a footing for the page [ No footing implemented here ]
        }

        protected virtual void DrawGridBody_RowSeparatorLine(Graphics g, int thickness, int YPos, int startingXPos, int endingXPos)
        {
            // A new black pen of the given thickness is created for every line.
            g.DrawLine(new Pen(Color.Black, thickness), new Point(startingXPos, YPos), new Point(endingXPos, YPos));
        }

        protected virtual void DrawGridBody_VerticalSeparatorLine(Graphics g, int thickness, int XPos, int startingYPos, int endingYPos)
        {
            g.DrawLine(new Pen(Color.Black, thickness), new Point(XPos, startingYPos), new Point(XPos, endingYPos));
        }

        protected virtual int DrawGridBody_RowHeight()
        {
            // For example, a font height of 16 gives a vertical gap of 8, so a row is 16 + 16 + 2
            // = 34.
            return this.Font.Height + 2 * DrawGridBody_VerticalGapValue() + 2; // 2 is just a safety/clarity factor
        }

        protected virtual int DrawGridBody_HeadingRowHeight()
        {
            return this.Font.Height + 2*DrawGridBody_VerticalGapValue() + 4;
        }

        protected virtual int DrawGridBody_HorizontalGapValue()
        {
            return (10);
        }

        protected virtual int DrawGridBody_VerticalGapValue()
        {
            // Uses integer division, so a font height of 15 gives a gap of 7.
            return (this.Font.Height/2);
        }

        protected virtual int DrawGridBody_HeightToAllowBelowGridRows()
        {
           // The space reserved below the rows is one row height, and DrawGridBody_GridRows uses
           // it to compute its cut-off line.
           return DrawGridBody_RowHeight();
        }


        #endregion

        #region Common printing method

        protected virtual void DrawGridBody_InitializePrintingVariables()
        {
            // Must run before each print job, otherwise a second job would continue from the
            // previous job's last row and page number.
            m_printPageNumber = 1;   // The 1st page is number 1 (rather than zero) :-)
            m_nextDrawGridBodyRowToPrint = 0;
        }

        protected void DrawGridBody_PrintPageEventHandler(object sender, PrintPageEventArgs e)
        {
            bool moreRowsToPrint = DrawGridBody(GetDataViewGrid(), e);
            // When the result is true, the framework raises PrintPage again, and drawing resumes
            // at the saved row index.
            e.HasMorePages = moreRowsToPrint;
        }

        protected void DrawGridBody_PrintTheGridValues()
        {
            try
            {
                // Prints every row instead of only the selected ones.
                m_printSelectedGridRowsOnly = false;

                DrawGridBody_InitializePrintingVariables();

                PrintDialog finalPrintDialog = new PrintDialog();

                finalPrintDialog.Document = new PrintDocument();  // Default Printer
                finalPrintDialog.Document.PrintPage += DrawGridBody_PrintPageEventHandler;

                finalPrintDialog.AllowSomePages = true;
                finalPrintDialog.ShowHelp = true;

                // Use the pre-defined printer settings (if provided)
                if (null != m_printerSettings)
                {
                    // The stored page settings are applied together with the printer settings,
                    // because DoPrinterPageSetup always sets both at once.
                    finalPrintDialog.Document.PrinterSettings = m_printerSettings;
                    finalPrintDialog.Document.DefaultPageSettings = m_pageSettings;
                    finalPrintDialog.Document = finalPrintDialog.Document;  // The dialog takes the document's printer settings
                }

                DialogResult result = finalPrintDialog.ShowDialog(this);

                if (result == DialogResult.OK)
                {
                    finalPrintDialog.Document.Print();
                }

            }
            catch (Exception ex)
            {
                // Any failure is logged and swallowed, so the form stays open.
                LoggingHelper.DoublyLogExceptionError(this, "DrawGridBody_PrintTheGridValues", ex);
            }
        }

        protected void DrawGridBody_PreviewTheGridValues()
        {
            try
            {
                m_printSelectedGridRowsOnly = false;

                DrawGridBody_InitializePrintingVariables();

                PrintPreviewDialog finalPrintPreviewDialog = new PrintPreviewDialog();

                finalPrintPreviewDialog.Document = new PrintDocument();  // Default Printer
                finalPrintPreviewDialog.Document.PrintPage += DrawGridBody_PrintPageEventHandler;
                // Resets the page and row counters each time the document begins rendering, so
                // every run of the document from the preview, a print included, starts at page 1
                // and row 0.
                finalPrintPreviewDialog.Document.BeginPrint += (s, ev) => DrawGridBody_InitializePrintingVariables();

                finalPrintPreviewDialog.Document.DocumentName = "Grid Values";
                finalPrintPreviewDialog.Document.PrinterSettings = m_printerSettings;
                if (null != m_pageSettings)
                {
                    // Page settings are applied only after a confirmed page setup; otherwise the
                    // document's defaults are used.
                    finalPrintPreviewDialog.Document.DefaultPageSettings = m_pageSettings;
                }

                finalPrintPreviewDialog.UseAntiAlias = true;
                finalPrintPreviewDialog.ShowDialog(this);
            }
            catch (Exception ex)
            {
                LoggingHelper.DoublyLogExceptionError(this, "DrawGridBody_PreviewTheGridValues", ex);
            }
        }

        protected void DoPrinterPageSetup()
        {
            try
            {
                PageSetupDialog pageSetupDlg = new PageSetupDialog();

                pageSetupDlg.Document = new PrintDocument();  // Default Printer
                pageSetupDlg.PageSettings = new PageSettings();
                pageSetupDlg.PrinterSettings = new PrinterSettings();

                pageSetupDlg.ShowNetwork = false;  // We generally donlt want to allow the end user to send the print to another machine

                DialogResult result = pageSetupDlg.ShowDialog(this);

                if (result == DialogResult.OK)
                {
                    // Settings are stored only on OK, so a cancelled dialog keeps whatever
                    // settings were stored before, or null.
                    m_pageSettings = pageSetupDlg.PageSettings;
                    m_printerSettings = pageSetupDlg.PrinterSettings;
                }
            }
            catch (Exception ex)
            {
                LoggingHelper.DoublyLogExceptionError(this, "DoPrinterPageSetup", ex);
            }
        }

        protected virtual bool DrawGridBody_GridRows(DataGridViewBase grid, PrintPageEventArgs e, int xPos, ref int nextYPos, int rowHeight, ref int nextRowToPrint)
        {
            bool moreRowsToPrint = true;

            // Rows stop once the y position reaches the page bottom minus the reserved height
            // minus one row; for example, a bottom of 1100 with a row height of 34 gives 1032.
            int endingYPos = e.PageBounds.Bottom - DrawGridBody_HeightToAllowBelowGridRows() - rowHeight;

            int gridRowsCount = grid.Rows.Count;
            // The upper bound includes the count, so that reaching i == count is how the loop
            // detects that no rows remain and returns false.
            for (int i = nextRowToPrint; i <= gridRowsCount; i++)
            {
                if (i >= gridRowsCount)
                {
                    moreRowsToPrint = false;
                    break;
                }

                DataGridViewRow dataRow = grid.Rows[i];
                Logs.Dbg.Log(dataRow, this, "DrawGridBody_GridRows", "No row at " + i);
                
                if (null != dataRow)
                {
                    if ((!m_printSelectedGridRowsOnly) || dataRow.Selected == true)
                    {
                        DrawGridBody_GridRow(grid, e, xPos, ref nextYPos, dataRow);
                        // Advances only after a row is drawn; in selected-only mode skipped rows
                        // are passed over, and when no selected rows remain the loop reaches the
                        // end.
                        nextRowToPrint = i + 1;  // Update to next row to print

                        // The check comes after drawing, so any row that starts above the cut-off
                        // line is drawn in full.
                        if (nextYPos >= endingYPos)
                        {
                            break;
                        }
                    }
                }
            }

            return (moreRowsToPrint);
        }

        protected virtual void DrawGridBody_GridRow(DataGridViewBase grid, PrintPageEventArgs e, int xPos, ref int nextYPos, DataGridViewRow row)
        {
            Graphics g = e.Graphics;

            int nextXPos = xPos;
            int top = nextYPos;
            // Each data row occupies one DrawGridBody_RowHeight band from its top.
            int bottom = top + DrawGridBody_RowHeight();

            Logs.Dbg.Log(row, this, "DrawGridBody_GridRow", "No row provided");
            if (null != row)
            {
                var sL = grid.DisplayedColumnsInOrder;

                Logs.Dbg.Log(sL, this, "DrawGridBody_GridRow", "No columns in the grid");

                if (null != sL)
                {

                    DrawGridBody_VerticalSeparatorLine(g, BORDER_PEN_WIDTH, xPos + THIN_PEN_WIDTH, top, bottom);

                    nextXPos += (BORDER_PEN_WIDTH + (DrawGridBody_HorizontalGapValue()));

                    nextYPos += (BORDER_PEN_WIDTH + (DrawGridBody_VerticalGapValue()));


                    for (int i = 0; i < sL.Count; i++)
                    {

                        DataGridViewColumn col = sL.Values[i];
                        string stringValue = null;

                        object originalValue = null;
                        // Here the cell is looked up by the column's Index, whereas
                        // GetRowValueLine looks it up by Name.
                        originalValue = row.Cells[col.Index].Value;

                        if (null != originalValue)
                        {
                            stringValue = originalValue.ToString();
                        }

                        int width = DrawGridBody_VerticalGapValue();

                        Font columnFont = this.Font;

                        // Uses the column's default cell-style font when one is set and the form
                        // font otherwise; headings always use the form font.
                        if (null != col.DefaultCellStyle.Font)
                        {
                            columnFont = col.DefaultCellStyle.Font;
                        }
                        g.DrawString(stringValue,
                        columnFont,
                        new SolidBrush(this.ForeColor),
                        nextXPos, top + DrawGridBody_VerticalGapValue());


                        nextXPos += (col.Width) + DrawGridBody_HorizontalGapValue();

                        if (i < (sL.Count - 1))
                        {
                            DrawGridBody_VerticalSeparatorLine(g, SEPARATORS_PEN_WIDTH, nextXPos, top, bottom);
                            nextXPos += DrawGridBody_HorizontalGapValue() + SEPARATORS_PEN_WIDTH;
                        }
                    }

                    // Right Border
                    DrawGridBody_VerticalSeparatorLine(g, BORDER_PEN_WIDTH, e.PageBounds.Right - THIN_PEN_WIDTH, top, bottom);

                    nextYPos += DrawGridBody_RowHeight();
                    // A thin separator is drawn one unit above the band bottom to close the row.
                    DrawGridBody_RowSeparatorLine(g, SEPARATORS_PEN_WIDTH, bottom - 1, xPos + SEPARATORS_PEN_WIDTH, e.PageBounds.Right);

                    // Resets y to the band bottom, so the next row starts exactly below this one
                    // regardless of the earlier increments.
                    nextYPos = bottom;
                }
            }
        }

        protected virtual void DrawGridBody_PrintTheSelectedGridValues()
        {
            try
            {
                // Selected-only mode makes DrawGridBody_GridRows skip every row that is not
                // selected.
                m_printSelectedGridRowsOnly = true;

                DrawGridBody_InitializePrintingVariables();

                PrintDialog selectedRowsPrintDialog = new PrintDialog();

                selectedRowsPrintDialog.Document = new PrintDocument();  // Default Printer
                selectedRowsPrintDialog.Document.PrintPage += DrawGridBody_PrintPageEventHandler;

                selectedRowsPrintDialog.AllowSomePages = true;
                selectedRowsPrintDialog.ShowHelp = true;

                // Use the pre-defined printer settings (if provided)
                if (null != m_printerSettings)
                {
                    selectedRowsPrintDialog.Document.PrinterSettings = m_printerSettings;
                    selectedRowsPrintDialog.Document.DefaultPageSettings = m_pageSettings;
                    selectedRowsPrintDialog.Document = selectedRowsPrintDialog.Document;  // The dialog takes the document's printer settings
                }

                DialogResult result = selectedRowsPrintDialog.ShowDialog(this);

                if (result == DialogResult.OK)
                {
                    selectedRowsPrintDialog.Document.Print();
                }
            }
            catch (Exception ex)
            {
                LoggingHelper.DoublyLogExceptionError(this, "DrawGridBody_PrintTheGridValues", ex);
            }
        }


        protected void DrawGridBody_PreviewTheSelectedGridValues()
        {
            try
            {
                // Selected-only mode, reset together with the counters before the preview dialog
                // renders.
                m_printSelectedGridRowsOnly = true;

                DrawGridBody_InitializePrintingVariables();
 
                PrintPreviewDialog selectedRowsPrintPreviewDialog = new PrintPreviewDialog();

                selectedRowsPrintPreviewDialog.Document = new PrintDocument();  // Default Printer
                selectedRowsPrintPreviewDialog.Document.PrintPage += DrawGridBody_PrintPageEventHandler;
                selectedRowsPrintPreviewDialog.Document.BeginPrint += (s, ev) => DrawGridBody_InitializePrintingVariables();

                selectedRowsPrintPreviewDialog.Document.DocumentName = "Grid Values";
                selectedRowsPrintPreviewDialog.Document.PrinterSettings = m_printerSettings;
                if (null != m_pageSettings)
                {
                    selectedRowsPrintPreviewDialog.Document.DefaultPageSettings = m_pageSettings;
                }

                selectedRowsPrintPreviewDialog.UseAntiAlias = true;
                selectedRowsPrintPreviewDialog.ShowDialog(this);
            }
            catch (Exception ex)
            {
                LoggingHelper.DoublyLogExceptionError(this, "DrawGridBody_PreviewTheSelectedGridValues", ex);
            }
        }

        protected virtual void DoPrintPreviewAllGridRows()
        {
            try
            {
                // The print dialogs are modal, so the status text stays visible while the dialog
                // is open and is cleared afterwards; the called method catches its own errors, so
                // the clear still runs.
                SetStatusText("Printing...", false, false, true);
                DrawGridBody_PreviewTheGridValues();
                ClearStatusText();
            }
            catch (Exception ex)
            {
                LoggingHelper.DoublyLogExceptionError(this, "DoPrintPreviewAllGridRows", ex);
            }
        }

        protected virtual void DoPrintAllGridRows()
        {
            try
            {
                SetStatusText("Printing...", false, false, true);
                DrawGridBody_PrintTheGridValues();
                ClearStatusText();
            }
            catch (Exception ex)
            {
                LoggingHelper.DoublyLogExceptionError(this, "DoPrintAllGridRows", ex);
            }
        }

        protected virtual void DoPrintPreviewSelectedGridRows()
        {
            try
            {
                SetStatusText("Printing...", false, false, true);
                DrawGridBody_PreviewTheSelectedGridValues();
                ClearStatusText();
            }
            catch (Exception ex)
            {
                LoggingHelper.DoublyLogExceptionError(this, "DoPrintPreviewSelectedGridRows", ex);
            }
        }

        protected virtual void DoPrintSelectedGridRows()
        {
            try
            {
                SetStatusText("Printing...", false, false, true);
                DrawGridBody_PrintTheSelectedGridValues();
                ClearStatusText();
            }
            catch (Exception ex)
            {
                LoggingHelper.DoublyLogExceptionError(this, "DoPrintSelectedGridRows", ex);
            }
        }
        #endregion

        #region Helper methods - Export to CSV or other simple text files

        // Writes a string representing all the selected rows in the grid as value lines of the given type
        // to a file chosen by the user

        protected virtual void ExportSelectedGridRowsAsFile(bool withHeadings, Type typeOfValueLine, string fileDescription, string fileExtension)
        {
            // The steps run in order: get the grid, check the line type, description and
            // extension, ask the user for a path, convert the selected rows, then write, asking
            // first if the file exists.
            DataGridViewBase theGrid = GetDataViewGrid();
            Logs.Dbg.Log(theGrid, this, "ExportSelectedGridRowsAsCSVFile", "No grid available");

            if (null != theGrid)
            {
                Logs.Dbg.Log(typeOfValueLine, this, "ExportSelectedGridRowsAsCSVFile", "No value line type provided");

                if (null != typeOfValueLine)
                {
                    Logs.Dbg.Log(EmptyObject(fileDescription), this, "ExportSelectedGridRowsAsCSVFile", "No file description provided");
                    if (!EmptyObject(fileDescription))
                    {
                        Logs.Dbg.Log(EmptyObject(fileExtension), this, "ExportSelectedGridRowsAsCSVFile", "No file extension provided");

                        if (!EmptyObject(fileExtension))
                        {
                            // An empty result from the file dialog stops the export without
                            // writing anything.
                            string fullFileName = DialogHelper.GetFullFilePathFromUser(this, fileDescription, fileExtension);

                            if (!EmptyObject(fullFileName))
                            {
                                // Null here means nothing was selected and no headings were
                                // requested, so no file is written.
                                ValueLineCollection valueLines = theGrid.GetSelectedRowsAsValueLines(withHeadings, typeOfValueLine);

                                if (null != valueLines)
                                {
                                    string linesAsString = valueLines.GetString();

                                    if (null != linesAsString)
                                    {
                                        // Create the file if it doesnt exist or if it exists, the user says ok to replace
                                        if (System.IO.File.Exists(fullFileName))
                                        {
                                            // Replacing an existing file needs OK; Cancel leaves
                                            // the file untouched and writes nothing.
                                            DialogResult chosenResult = MessageBox.Show(this, "This file already exists, do you with to replace it?", ApplicationHelper.ProductName(),
                                                MessageBoxButtons.OKCancel, MessageBoxIcon.Warning);

                                            if (chosenResult == DialogResult.OK)
                                            {
                                                // The old file is deleted before the new text is
                                                // written.
                                                FileHelper.DeleteFile(fullFileName);
                                                FileHelper.WriteTextFile(fullFileName, linesAsString);
                                            }
                                        }
                                        else
                                        {
                                            FileHelper.WriteTextFile(fullFileName, linesAsString);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }
        #endregion
    }
}
