/*
 * Drives DataGridViewFormBase's clipboard copy, file export, printing, print preview and page
 * setup through GridForm. GridForm exposes the protected members and records what the print
 * routines do. Dialogs are modal, so a test starts a Windows Forms timer before opening one. The
 * timer's ticks run inside the dialog's message loop, find the dialog and press its buttons. Pages
 * are checked by counting rows drawn in the overridden row hook and footers recorded per page.
 * Also checks that CustomImageCell finds images by name.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Common.Converter.ValueLines;
using CommonWin.Controls.Standard;
using CommonWin.Forms;
using Xunit;

namespace Tests.CommonWin
{
	public class DataGridFormTests
	{
		/// <summary>
		/// Holds a two-column grid with one row per index, whose Qty is that index; its overrides
		/// pass work to the base printing routines and log what they receive.
		/// </summary>
		class GridForm : DataGridViewFormBase
		{
			public DataGridViewBase Grid = new DataGridViewBase() { Dock = DockStyle.Fill, AllowUserToAddRows = false, SelectionMode = DataGridViewSelectionMode.FullRowSelect };
			/// <summary>
			/// One entry per footer call, holding the y position reached on that page; its Count is
			/// the number of pages laid out.
			/// </summary>
			public List<int> PagesFooted = new List<int>();
			public List<bool> PagesLandscape = new List<bool>();
			/// <summary>
			/// Incremented before the base draws each row, so printing the same rows twice doubles
			/// it.
			/// </summary>
			public int RowsDrawn;

			public GridForm(int rows)
			{
				Grid.Columns.Add("Name", "Name");
				Grid.Columns.Add("Qty", "Qty");
				for (int i = 0; i < rows; i++) Grid.Rows.Add("item " + i, i);
				Controls.Add(Grid);
			}

			/// <summary>
			/// The base class reaches the grid through this override for copying, exporting and
			/// printing.
			/// </summary>
			protected override DataGridViewBase GetDataViewGrid() { return Grid; }
			public void Copy() { CopySelectedGridRowsToClipboard(); }
			public void Export() { ExportSelectedGridRowsAsFile(true, typeof(CommaSeparatedValueLine), "Values", "csv"); }
			public void PrintPage(PrintPageEventArgs e) { DrawGridBody_PrintPageEventHandler(this, e); }
			public void StartPrinting() { DrawGridBody_InitializePrintingVariables(); }
			public void Preview() { DrawGridBody_PreviewTheGridValues(); }
			public void PageSetup() { DoPrinterPageSetup(); }
			protected override void DrawGridBody_GridRow(DataGridViewBase grid, PrintPageEventArgs e, int xPos, ref int nextYPos, DataGridViewRow row)
			{
				RowsDrawn++;
				base.DrawGridBody_GridRow(grid, e, xPos, ref nextYPos, row);
			}
			/// <summary>
			/// Replaces the base footer without drawing anything, so the recorded values are the
			/// only trace of each page.
			/// </summary>
			protected override void DrawGridBody_PageFooting(DataGridViewBase grid, PrintPageEventArgs e, int xPos, ref int nextYPos)
			{
				PagesFooted.Add(nextYPos);
				PagesLandscape.Add(e.PageSettings.Landscape);
			}
		}

		static string[] Lines(string text)
		{
			// Splits on either line ending, drops empty lines and sorts, so comparisons ignore row
			// order and any trailing newline.
			return text.Split(new[] { "\r\n", "\n" }, StringSplitOptions.RemoveEmptyEntries).OrderBy(l => l).ToArray();
		}

		static void Select(GridForm form, params int[] rows)
		{
			// Clearing first leaves only the given rows selected; full-row selection makes each of
			// them count as a whole row.
			form.Grid.ClearSelection();
			foreach (int row in rows) form.Grid.Rows[row].Selected = true;
		}

		[Fact]
		public void SelectedRowsAreCopiedToTheClipboardWithHeadings()
		{
			GridForm form = new GridForm(3);
			try
			{
				form.Show();
				Select(form, 0, 2);
				form.Copy();
				Assert.Equal(new[] { "Name,Qty", "item 0,0", "item 2,2" }.OrderBy(l => l), Lines(Clipboard.GetText()));
			}
			finally
			{
				form.Dispose();
			}
		}

		// The rows are printed page after page, each page below its heading, until none is left.
		[Fact]
		public void GridIsPrintedOverAsManyPagesAsItsRowsNeed()
		{
			GridForm form = new GridForm(40);
			try
			{
				form.Show();
				// Resets the base's printing state so the first page starts with the first row.
				form.StartPrinting();
				PageSettings settings = new PageSettings();
				int pages = 0;
				using (Bitmap page = new Bitmap(600, 400))
				using (Graphics graphics = Graphics.FromImage(page))
				{
					PrintPageEventArgs e;
					do
					{
						// Each page gets new event arguments on the same bitmap, with margins 20
						// in from a 600 by 400 page, which leaves 360 pixels of height for
						// headings and rows.
						e = new PrintPageEventArgs(graphics, new Rectangle(20, 20, 560, 360), new Rectangle(0, 0, 600, 400), settings);
						form.PrintPage(e);
						pages++;
					}
					while (e.HasMorePages && pages < 100);
				}
				Assert.Equal(40, form.RowsDrawn);
				// Forty rows do not fit on two pages of this size, so at least three are expected.
				Assert.True(pages > 2);
				Assert.Equal(pages, form.PagesFooted.Count);
				// No page's footer position may pass the page bottom at 400.
				Assert.True(form.PagesFooted.All(bottom => bottom <= 400));
			}
			finally
			{
				form.Dispose();
			}
		}

		// The selected rows are exported as value lines to the file picked; an existing file is replaced only when confirmed.
		[Fact]
		public void SelectedRowsAreExportedToTheFilePicked()
		{
			string file = Path.Combine(Path.GetTempPath(), "commonwin-export-" + Guid.NewGuid() + ".csv");
			GridForm form = new GridForm(3);
			try
			{
				form.Show();
				Select(form, 1);
				// FileChooser answers the save dialog with this path; the using block disposes the
				// timer once the export returns.
				using (Timer chooser = DialogAnswers.FileChooser(file))
					form.Export();
				Assert.Equal(new[] { "Name,Qty", "item 1,1" }.OrderBy(l => l), Lines(File.ReadAllText(file)));

				Select(form, 2);
				// Second export to the same path. MessageBoxCloser records the texts of the
				// message boxes shown, and the file still holding only row 1 shows that row 2 was
				// not written.
				using (Timer chooser = DialogAnswers.FileChooser(file))
				using (MessageBoxCloser closer = new MessageBoxCloser())
				{
					form.Export();
					Assert.Equal(new[] { "This file already exists, do you with to replace it?" }, closer.Texts);
				}
				Assert.Equal(new[] { "Name,Qty", "item 1,1" }.OrderBy(l => l), Lines(File.ReadAllText(file)));
			}
			finally
			{
				form.Dispose();
				File.Delete(file);
			}
		}

		[Fact]
		public void ImageCellShowsTheImageNamedByItsValue()
		{
			using (Bitmap dot = new Bitmap(4, 4))
			{
				// Images is static and shared by every cell, so the entry is removed in finally.
				CustomImageCell.Images["test-dot.png"] = dot;
				DataGridView grid = new DataGridView() { AllowUserToAddRows = false };
				try
				{
					grid.Columns.Add(new DataGridViewColumn(new CustomImageCell()) { Name = "Light" });
					grid.Rows.Add();
					grid.Rows.Add();
					grid.Rows[0].Cells[0].Value = "test-dot.png";
					grid.Rows[1].Cells[0].Value = 3;
					// A string value is used as a key into Images and gives the bitmap itself; a
					// value that is not a known name, here the number 3, formats to null.
					Assert.Same(dot, grid.Rows[0].Cells[0].FormattedValue);
					Assert.Null(grid.Rows[1].Cells[0].FormattedValue);
					// New rows start at 0, not at an image name.
					Assert.Equal(0, new CustomImageCell().DefaultNewRowValue);
				}
				finally
				{
					CustomImageCell.Images.Remove("test-dot.png");
					grid.Dispose();
				}
			}
		}

		// Print preview lays the rows out on pages for the default printer (CUPS' PDF printer here).
		[Fact]
		public void PrintPreviewDrawsEveryRow()
		{
			GridForm form = new GridForm(60);
			try
			{
				form.Show();
				using (Timer closer = ClosePreviewOnceDrawn(form))
					form.Preview();
				// Each of the 60 rows is drawn once while the preview is built.
				Assert.Equal(60, form.RowsDrawn);
			}
			finally { form.Dispose(); }
		}

		// Printing from the preview window prints every row again, from the first page.
		[Fact]
		public void PrintingFromThePreviewDrawsEveryRowAgain()
		{
			GridForm form = new GridForm(60);
			try
			{
				form.Show();
				using (Timer closer = ClosePreviewOnceDrawn(form, true))
					form.Preview();
				// 60 rows for the preview plus 60 more when the document is printed from it, since
				// printing starts again at the first row.
				Assert.Equal(120, form.RowsDrawn);
			}
			finally { form.Dispose(); }
		}

		/// <summary>
		/// Polls every 100 ms until the preview dialog is open and at least one footer has been
		/// recorded, or ten seconds have passed, and then closes the dialog. With printFirst it
		/// first prints the document through a PreviewPrintController, so the output stays in
		/// memory.
		/// </summary>
		static Timer ClosePreviewOnceDrawn(GridForm form, bool printFirst = false)
		{
			DateTime giveUp = DateTime.Now.AddSeconds(10);
			Timer closer = new Timer() { Interval = 100 };
			closer.Tick += delegate
			{
				PrintPreviewDialog preview = Application.OpenForms.OfType<PrintPreviewDialog>().FirstOrDefault();
				if (preview != null && (form.PagesFooted.Count > 0 || DateTime.Now > giveUp))
				{
					closer.Stop();
					if (printFirst) { preview.Document.PrintController = new PreviewPrintController(); preview.Document.Print(); }
					preview.Close();
				}
			};
			closer.Start();
			return closer;
		}

		// Page setup keeps the page settings the user confirms (here landscape), and drops them on Cancel.
		[Fact]
		public void PageSetupKeepsWhatTheUserConfirms()
		{
			GridForm form = new GridForm(5);
			// The base's private page settings, read by reflection: null until a page setup is
			// confirmed.
			FieldInfo kept = typeof(DataGridViewFormBase).GetField("m_pageSettings", BindingFlags.NonPublic | BindingFlags.Instance);
			try
			{
				form.Show();
				// Cancel runs first, so the null check cannot see settings left by an earlier OK.
				foreach (string button in new[] { "Cancel", "OK" })
				{
					using (Timer answer = AnswerPageSetupWithLandscape(button))
						form.PageSetup();
					if (button == "Cancel") Assert.Null(kept.GetValue(form));
				}
				Assert.True(((PageSettings)kept.GetValue(form)).Landscape);
			}
			finally { form.Dispose(); }
		}

		// Print preview lays its pages out as the user set them up (here landscape).
		[Fact]
		public void PrintPreviewUsesThePageSetUp()
		{
			GridForm form = new GridForm(5);
			try
			{
				form.Show();
				using (Timer answer = AnswerPageSetupWithLandscape("OK"))
					form.PageSetup();
				using (Timer closer = ClosePreviewOnceDrawn(form))
					form.Preview();
				Assert.NotEmpty(form.PagesLandscape);
				// Every page recorded by the footer hook must have been laid out landscape.
				Assert.DoesNotContain(false, form.PagesLandscape);
			}
			finally { form.Dispose(); }
		}

		// Picks landscape in the page setup dialog and presses the button given.
		static Timer AnswerPageSetupWithLandscape(string button)
		{
			Timer answer = new Timer() { Interval = 100 };
			answer.Tick += delegate
			{
				// Finds the modal form titled Page Setup; until it appears, each tick returns and
				// polling goes on.
				Form dialog = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Modal && f.Text == "Page Setup");
				if (dialog == null) return;
				answer.Stop();
				// The radio button may sit inside a container, so the search is recursive;
				// ampersands that mark access keys are stripped before comparing.
				AllControls(dialog).OfType<RadioButton>().Single(r => r.Text.Replace("&", "") == "Landscape").Checked = true;
				dialog.Controls.OfType<Button>().Single(b => b.Text == button).PerformClick();
			};
			answer.Start();
			return answer;
		}

		/// <summary>
		/// Walks depth first, yielding each control before its children.
		/// </summary>
		static IEnumerable<Control> AllControls(Control parent)
		{
			foreach (Control c in parent.Controls)
			{
				yield return c;
				foreach (Control child in AllControls(c)) yield return child;
			}
		}
	}
}
