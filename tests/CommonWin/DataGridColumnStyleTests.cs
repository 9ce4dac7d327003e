/*
 * Exercises two custom DataGrid column styles on a real grid shown on a form: a picker that shows
 * stored codes by name through a lookup table, and a date picker. Each test builds a fresh two-row
 * orders table. OnGrid puts an Item text column and the style under test into a table style mapped
 * to "Orders". The tests move the current cell onto a cell to open its editor and move it away to
 * commit. Application.DoEvents after each move lets the grid handle focus and edit messages before
 * the assertions read the editor or the table.
 */
using System;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using CommonWin.Controls.Standard.DataGrids.ColumnStyles;
using Xunit;

namespace Tests.CommonWin
{
	public class DataGridColumnStyleTests
	{
		/// <summary>
		/// Both Status codes, 1 and 2, are found in Statuses, so each row shows a name.
		/// </summary>
		static DataTable Orders()
		{
			DataTable orders = new DataTable("Orders");
			orders.Columns.Add("Item", typeof(string));
			orders.Columns.Add("Status", typeof(int));
			orders.Columns.Add("Due", typeof(DateTime));
			orders.Rows.Add("Bolts", 1, new DateTime(2024, 3, 1));
			orders.Rows.Add("Nuts", 2, new DateTime(2024, 4, 2));
			return orders;
		}

		/// <summary>
		/// Code is the value stored in the orders and Name is what the picker shows; code 3 exists
		/// only here, so a test can switch a row to it.
		/// </summary>
		static DataTable Statuses()
		{
			DataTable statuses = new DataTable("Statuses");
			statuses.Columns.Add("Code", typeof(int));
			statuses.Columns.Add("Name", typeof(string));
			statuses.Rows.Add(1, "Open");
			statuses.Rows.Add(2, "Shipped");
			statuses.Rows.Add(3, "Closed");
			return statuses;
		}

		/// <summary>
		/// makeStyle receives the grid because both styles take it in their constructors and place
		/// their editor controls on it. The style is added after Item, so tests address its cells
		/// as column 1.
		/// </summary>
		static void OnGrid(DataTable orders, Func<DataGrid, DataGridColumnStyle> makeStyle, Action<DataGrid, DataGridColumnStyle> act)
		{
			DataGrid grid = new DataGrid { Width = 500, Height = 200 };
			DataGridColumnStyle style = makeStyle(grid);
			DataGridTableStyle table = new DataGridTableStyle { MappingName = "Orders" };
			table.GridColumnStyles.Add(new DataGridTextBoxColumn { MappingName = "Item", HeaderText = "Item" });
			table.GridColumnStyles.Add(style);
			grid.TableStyles.Add(table);
			grid.DataSource = orders;
			StandardControlTests.OnForm(form => act(grid, style), grid);
		}

		/// <summary>
		/// Subclassed to reach the protected Edit overload that takes typed text, as a keystroke in
		/// the cell would.
		/// </summary>
		class TypedPickerColumn : ArrayPickerDataGridColumnStyle
		{
			public TypedPickerColumn(DataGrid grid) : base(new object[] { 1, 2, 3 }, "Status", Statuses(), "Name", "Code", grid) { }
			public void Type(DataGrid grid, int row, string text)
			{
				// The currency manager comes from the grid's binding context for its data source,
				// and the bounds are those of column 1 in the given row; the edit is not
				// read-only.
				Edit((CurrencyManager)grid.BindingContext[grid.DataSource], row, grid.GetCellBounds(row, 1), false, text, true);
			}
		}

		// Typing a character into a cell starts the edit at the first entry whose name begins with it.
		[Fact]
		public void ArrayPickerColumnStartsEditingAtTheTypedEntry()
		{
			DataTable orders = Orders();
			OnGrid(orders, grid => new TypedPickerColumn(grid), (grid, style) =>
			{
				ComboBox combo = grid.Controls.OfType<ComboBox>().Single();
				grid.CurrentCell = new DataGridCell(1, 1);
				Application.DoEvents();
				((TypedPickerColumn)style).Type(grid, 1, "C");
				Assert.Equal("Closed", combo.Text);
				grid.CurrentCell = new DataGridCell(0, 0);
				Application.DoEvents();
				// Moving to cell (0,0) leaves the edited cell, which writes the picked entry's
				// code to the row: 3 for Closed.
				Assert.Equal(3, orders.Rows[1]["Status"]);
			});
		}

		[Fact]
		public void ArrayPickerColumnEditsACellThroughItsComboBox()
		{
			DataTable orders = Orders();
			OnGrid(orders, grid => new ArrayPickerDataGridColumnStyle(new object[] { 1, 2, 3 }, "Status", Statuses(), "Name", "Code", grid), (grid, style) =>
			{
				ComboBox combo = grid.Controls.OfType<ComboBox>().Single();
				grid.CurrentCell = new DataGridCell(1, 1);
				Application.DoEvents();
				Assert.True(combo.Visible);
				// The stored value 2 is looked up by Code in Statuses and shown by its Name.
				Assert.Equal("Shipped", combo.Text);
				// SelectedValue works on the Code column, so 3 selects Closed.
				combo.SelectedValue = 3;
				grid.CurrentCell = new DataGridCell(0, 0);
				Application.DoEvents();
				Assert.False(combo.Visible);
				Assert.Equal(3, orders.Rows[1]["Status"]);
			});
		}
	
		// The date column draws its dates in their cells; its picker stays out of sight until a cell is edited.
		[Fact]
		public void DateTimePickerColumnDrawsItsCellsAndHidesItsPicker()
		{
			DataTable orders = Orders();
			OnGrid(orders, grid => new DateTimePickerDataGridColumnStyle("Due", orders, "Due", grid), (grid, style) =>
			{
				Assert.False(grid.Controls.OfType<DateTimePicker>().Single().Visible);
				Rectangle cell = grid.GetCellBounds(1, 1);
				using (Bitmap shot = new Bitmap(grid.Width, grid.Height))
				{
					grid.DrawToBitmap(shot, new Rectangle(Point.Empty, grid.Size));
					// A cell left unpainted stays transparent; the date is drawn in dark pixels on the painted cell
					int textPixels = 0;
					for (int x = cell.Left; x < cell.Right; x++)
						for (int y = cell.Top; y < cell.Bottom; y++)
						{
							Color pixel = shot.GetPixel(x, y);
							if (pixel.A == 255 && pixel.GetBrightness() < 0.4f) textPixels++;
						}
					Assert.True(textPixels > 20, textPixels + " dark pixels in the cell");
				}
			});
		}

		[Fact]
		public void DateTimePickerColumnEditsTheDateOfTheCell()
		{
			DataTable orders = Orders();
			OnGrid(orders, grid => new DateTimePickerDataGridColumnStyle("Due", orders, "Due", grid), (grid, style) =>
			{
				DateTimePicker picker = grid.Controls.OfType<DateTimePicker>().Single();
				grid.CurrentCell = new DataGridCell(1, 1);
				Application.DoEvents();
				Assert.True(picker.Visible);
				Assert.Equal(new DateTime(2024, 4, 2), picker.Value);
				picker.Value = new DateTime(2025, 1, 31);
				// Moving to row 0 in the same column commits the new date to row 1. It also
				// reloads the picker with row 0's date, which the last assertion checks.
				grid.CurrentCell = new DataGridCell(0, 1);
				Application.DoEvents();
				Assert.Equal(new DateTime(2025, 1, 31), orders.Rows[1]["Due"]);
				Assert.Equal(new DateTime(2024, 3, 1), picker.Value);
			});
		}
	}
}
