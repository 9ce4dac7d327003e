/*
 * Checks that DataGridViewBase lists columns by display position and leaves hidden ones out of the
 * displayed order. It also checks that the grid copies and writes the selected rows as
 * comma-separated lines.
 */
using System.Linq;
using System.Windows.Forms;
using Common.ClpBoard;
using Common.Converter.ValueLines;
using CommonWin.Controls.Standard;
using Xunit;

namespace Tests.CommonWin
{
	public class DataGridViewTests
	{
		static DataGridViewBase Grid()
		{
			DataGridViewBase grid = new DataGridViewBase { SelectionMode = DataGridViewSelectionMode.FullRowSelect, AllowUserToAddRows = false, Width = 400 };
			grid.Columns.Add("Item", "Item");
			grid.Columns.Add("Note", "Note");
			grid.Columns.Add("Qty", "Qty");
			grid.Rows.Add("Bolts", "x", 10);
			grid.Rows.Add("Nuts", "y", 5);
			grid.Rows.Add("Washers", "z", 7);
			return grid;
		}

		[Fact]
		public void SelectedRowsAreCopiedWithTheirShownColumns()
		{
			DataGridViewBase grid = Grid();
			StandardControlTests.OnForm(form =>
			{
				// Qty is put first and then hidden, so the shown order Item, Note differs from the
				// order the columns were added in.
				grid.Columns["Qty"].DisplayIndex = 0;
				grid.Columns["Item"].DisplayIndex = 1;
				grid.Columns["Note"].DisplayIndex = 2;
				// Mono numbers these columns Item 0, Note 2, Qty 1: hiding Qty leaves a gap in the display indexes
				grid.Columns["Qty"].Visible = false;
				Assert.Equal(grid.Columns.Cast<DataGridViewColumn>().OrderBy(c => c.DisplayIndex), grid.ColumnsInOrder.Values);
				Assert.Equal(new[] { "Item", "Note" }, grid.DisplayedColumnsInOrder.Values.Select(c => c.Name));

				grid.ClearSelection();
				grid.Rows[1].Selected = true;
				grid.CopySelectedValuesToClipboard();
				string nl = System.Environment.NewLine;
				// Only row 1 is selected, so the clipboard holds the heading line and Nuts.
				Assert.Equal("Item,Note" + nl + "Nuts,y" + nl, new ClipBoard().GetText());

				grid.Rows[2].Selected = true;
				// With rows 1 and 2 selected, the lines come out Washers before Nuts, and passing
				// false leaves the heading line out.
				Assert.Equal("Washers,z" + nl + "Nuts,y" + nl, grid.GetSelectedRowsAsValueLines(false, typeof(CommaSeparatedValueLine)).GetString());
			}, grid);
		}
	}
}
