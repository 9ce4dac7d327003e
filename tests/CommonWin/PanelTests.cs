/*
 * Checks the behaviour of several panel base classes: finding and setting tool strip buttons and
 * menu items of the parent form by name, a timed periodic refresh, panels that fill their parent,
 * grid layout of buttons and picture boxes, check boxes loaded in columns, and resizing by
 * dragging the right edge. Small nested subclasses count refreshes, load three check boxes or
 * replay a mouse drag through the protected mouse handlers.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using CommonWin.Controls;
using CommonWin.Controls.Standard;
using CommonWin.Forms;
using Xunit;

namespace Tests.CommonWin
{
	public class PanelTests
	{
		class CountingPanel : PanelBase
		{
			public int Refreshes;
			/// <summary>
			/// Counts each call so the test can tell how many times the timer fired.
			/// </summary>
			protected override void OnPeriodicRefresh() { Refreshes++; }
		}

		class ThreeCheckBoxesPanel : CheckBoxPanelBase
		{
			protected override void LoadCheckBoxes()
			{
				for (int i = 0; i < 3; i++)
				{
					// Three check boxes, enough for two rows in the first column and one in the
					// second, given the panel height the test sets.
					Add(new CheckBoxBase { Text = "Option " + i });
				}
			}
		}

		class DraggedPanel : ControlledResizingPanelBase
		{
			public void Drag(int fromX, int toX)
			{
				// Sends down, move and up at the same y, so only the x position of the drag
				// changes.
				OnMouseDown(new MouseEventArgs(MouseButtons.Left, 1, fromX, 10, 0));
				OnMouseMove(new MouseEventArgs(MouseButtons.Left, 0, toX, 10, 0));
				OnMouseUp(new MouseEventArgs(MouseButtons.Left, 1, toX, 10, 0));
			}
		}

		[Fact]
		public void PanelSetsTheToolStripButtonsAndMenuItemsOfItsFormByName()
		{
			ToolStrip strip = new ToolStrip { Name = "mainStrip" };
			ToolStripButton save = new ToolStripButton("Save") { Name = "save" };
			strip.Items.Add(save);
			MenuStrip menu = new MenuStrip();
			ToolStripMenuItem file = new ToolStripMenuItem("File") { Name = "file" };
			ToolStripMenuItem open = new ToolStripMenuItem("Open") { Name = "open" };
			file.DropDownItems.Add(open);
			menu.Items.Add(file);
			PanelBase panel = new PanelBase();
			StandardControlTests.OnForm(form =>
			{
				// The lookups are expected to find items inside a menu's drop-down as well as
				// top-level strip items, and to return null for a name that is not there.
				Assert.Same(strip, panel.GetParentFormToolStripNamed("mainStrip"));
				Assert.Same(save, panel.GetParentFormToolStripButtonNamed("save"));
				Assert.Same(open, panel.GetParentFormMenuItemNamed("open"));
				Assert.Null(panel.GetParentFormMenuItemNamed("close"));

				// The two flags are expected to set Enabled and Visible in that order: (false,
				// true) disables, and (true, false) enables and hides.
				panel.SetParentFormToolStripButtonState("save", false, true);
				panel.SetParentFormMenuItemState("open", false, true);
				Assert.False(save.Enabled);
				Assert.False(open.Enabled);
				panel.SetParentFormToolStripButtonState("save", true, false);
				Assert.True(save.Enabled);
				Assert.False(save.Visible);
			}, strip, menu, panel);
		}

		[Fact]
		public void PeriodicRefreshRunsEverySecondUntilDisabled()
		{
			// The period is 1 second, so one refresh is expected after about one second.
			CountingPanel panel = new CountingPanel { PeriodicRefreshPeriod = 1 };
			StandardControlTests.OnForm(form =>
			{
				panel.EnablePeriodicRefresh = true;
				DateTime start = DateTime.Now;
				// Waits up to 5 seconds for the first refresh while pumping messages, since the
				// timer runs on the UI thread.
				while (panel.Refreshes == 0 && DateTime.Now < start.AddSeconds(5))
				{
					Application.DoEvents();
				}
				Assert.Equal(1, panel.Refreshes);
				// The refresh must not come earlier than 0.9 seconds, which leaves some slack for
				// timer precision.
				Assert.True(DateTime.Now - start > TimeSpan.FromSeconds(0.9));
				panel.EnablePeriodicRefresh = false;
				// After disabling, 1.3 seconds is more than one period, so a refresh still running
				// would show up as a second count.
				DateTime end = DateTime.Now.AddSeconds(1.3);
				while (DateTime.Now < end)
				{
					Application.DoEvents();
				}
				Assert.Equal(1, panel.Refreshes);
			}, panel);
		}

		[Fact]
		public void FillingPanelsTakeTheClientAreaOfTheirParent()
		{
			Panel holder = new Panel { Size = new Size(300, 200) };
			PanelBase panel = new PanelBase { FillParent = true };
			holder.Controls.Add(panel);
			Assert.Equal(new Rectangle(0, 0, 300, 200), panel.Bounds);
			holder.Size = new Size(400, 250);
			Assert.Equal(new Rectangle(0, 0, 400, 250), panel.Bounds);
			// Once removed from its parent, the panel must stop following the parent's size.
			holder.Controls.Remove(panel);
			holder.Size = new Size(350, 220);
			Assert.Equal(new Rectangle(0, 0, 400, 250), panel.Bounds);

			ToolStrip strip = new ToolStrip { Dock = DockStyle.Top };
			StandardControlTests.OnForm(form =>
			{
				form.ClientSize = new Size(500, 400);
				ClientAreaFillingPanelBase filling = new ClientAreaFillingPanelBase();
				form.Controls.Add(filling);
				// The filling panel is expected to be as large as the client area minus the docked
				// strip's height, less 4 and 1 pixels in each direction.
				Assert.Equal(new Rectangle(0, 0, 500 - 4 - 1, 400 - strip.Height - 4 - 1), filling.Bounds);
				form.ClientSize = new Size(600, 300);
				Assert.Equal(new Rectangle(0, 0, 600 - 4 - 1, 300 - strip.Height - 4 - 1), filling.Bounds);
			}, strip);
		}

		[Fact]
		public void ButtonAndPictureBoxPanelsLayTheirItemsOutInRowsOrColumns()
		{
			ButtonPanelBase buttons = new ButtonPanelBase { Size = new Size(260, 200) };
			Button a = buttons.AddButton("A");
			Button b = buttons.AddButton("B");
			Button c = buttons.AddButton("C");
			// In a 260-pixel-wide panel the test expects two buttons per row, 124 pixels apart,
			// with C wrapping to the next row at y 45.
			Assert.Equal(new Point(1, 1), a.Location);
			Assert.Equal(new Point(125, 1), b.Location);
			Assert.Equal(new Point(1, 45), c.Location);
			Assert.Equal("C", c.Text);
			Assert.Equal(Color.FromArgb(233, 111, 10), c.BackColor);
			Assert.Equal(3, buttons.Controls.Count);
			// With PopulateTopToBottom, a 100-pixel-high panel fits two buttons in a column before
			// starting the next column at x 125.
			ButtonPanelBase column = new ButtonPanelBase { Size = new Size(300, 100), PopulateTopToBottom = true };
			column.AddButton("1");
			Assert.Equal(new Point(1, 45), column.AddButton("2").Location);
			Assert.Equal(new Point(125, 1), column.AddButton("3").Location);
			column.ClearButtons();
			// After ClearButtons the layout starts again at the first position.
			Assert.Equal(new Point(1, 1), column.AddButton("4").Location);

			PictureBoxPanelBase pictures = new PictureBoxPanelBase { Size = new Size(300, 80), PopulateTopToBottom = true };
			ImageList images = new ImageList();
			images.Images.Add(new Bitmap(4, 4));
			// Asking for image index 1 from a one-image list is expected to give null and to add
			// no picture box.
			Assert.Null(pictures.AddPictureBox(images, 1));
			PictureBox first = pictures.AddPictureBox(images, 0);
			PictureBox second = pictures.AddPictureBox(new Bitmap(4, 4));
			Assert.Equal(new Point(1, 1), first.Location);
			Assert.Equal(new Point(125, 1), second.Location);
			Assert.NotNull(first.Image);
			pictures.ClearPictureBoxs();
			// A null image still gets a picture box placed at the first position after clearing.
			Assert.Equal(new Point(1, 1), pictures.AddPictureBox(null).Location);
		}

		[Fact]
		public void CheckBoxPanelLoadsItsCheckBoxesInColumnsWhenShown()
		{
			ThreeCheckBoxesPanel panel = new ThreeCheckBoxesPanel { Size = new Size(600, 60) };
			StandardControlTests.OnForm(form =>
			{
				// The check boxes are expected to be loaded by the time the form is shown, not in
				// the constructor.
				Assert.Equal(3, panel.Controls.Count);
				Control first = panel.Controls[0], second = panel.Controls[1], third = panel.Controls[2];
				Assert.Equal(new Point(10, 10), first.Location);
				Assert.Equal(first.Left, second.Left);
				Assert.Equal(first.Bottom + 10, second.Top);
				// The third box starts a second column at 10 pixels right of the first column, on
				// the top row.
				Assert.Equal(new Point(10 + first.Width + 10, 10), third.Location);
				Assert.Equal("Option 2", third.Text);
			}, panel);
		}

		[Fact]
		public void DraggingTheRightEdgeResizesThePanel()
		{
			DraggedPanel panel = new DraggedPanel { Bounds = new Rectangle(10, 10, 200, 100) };
			StandardControlTests.OnForm(form =>
			{
				// A drag starting at x 100, away from the right edge of a 200-wide panel, must not
				// resize it.
				panel.Drag(100, 150);
				Assert.Equal(200, panel.Width);
				// Starting at x 199, at the right edge, the drag to 250 sets the width to 250.
				panel.Drag(199, 250);
				Assert.Equal(250, panel.Width);
			}, panel);
		}
	}
}
