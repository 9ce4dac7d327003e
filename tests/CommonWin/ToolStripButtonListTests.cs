/*
 * Tests the tool-strip button lists. The horizontal list keeps one or no button checked; the
 * vertical list stacks one strip per button. A closable button closes from its image, and checked
 * buttons are painted differently. Texts summarises a list as comma-joined button texts with '*'
 * after the checked one, e.g. "Zero*,One,Two". Each list is hosted by StandardControlTests.OnForm.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using CommonWin.Controls;
using CommonWin.Controls.Standard;
using CommonWin.Util;
using Xunit;

namespace Tests.CommonWin
{
	public class ToolStripButtonListTests
	{
		class MouseList : HorizontalToolStripButtonList
		{
			/// <summary>
			/// Feeds a synthetic mouse move through the protected OnMouseMove, so the list records
			/// a pointer position without a real mouse.
			/// </summary>
			public void MoveMouseTo(Point p) { OnMouseMove(new MouseEventArgs(MouseButtons.None, 0, p.X, p.Y, 0)); }
		}

		static string Texts(IToolStripButtonList list)
		{
			return string.Join(",", list.GetButtonDescriptors().Select(d => d.Text + (d.GetActualButton().Checked ? "*" : "")));
		}

		static HorizontalToolStripButtonDescription Horizontal(IToolStripButtonList list, string text, object tag)
		{
			return new HorizontalToolStripButtonDescription(list, text, null, tag);
		}

		[Fact]
		public void HorizontalListAddsInsertsRemovesAndChecksOneButtonAtATime()
		{
			HorizontalToolStripButtonList list = new HorizontalToolStripButtonList();
			List<string> events = new List<string>();
			list.ButtonAdded += (s, e) => events.Add("added " + e.TheButton.Text);
			list.ButtonRemoved += (s, e) => events.Add("removed " + e.TheButton.Text);
			list.ButtonClicked += (s, e) => events.Add("clicked " + e.TheButton.Text);
			int checkChanges = 0;
			list.ButtonCheckChanged += (s, e) => checkChanges++;
			StandardControlTests.OnForm(form =>
			{
				// An empty list is hidden; adding a button makes it visible.
				Assert.False(list.Visible);
				list.Add(Horizontal(list, "One", 1));
				list.Add(Horizontal(list, "Two", 2));
				HorizontalToolStripButtonDescription zero = Horizontal(list, "Zero", 0);
				// Each newly added button becomes the checked one, so Zero is checked although
				// Insert puts it first.
				list.Insert(zero, 0);
				Assert.True(list.Visible);
				Assert.Equal("Zero*,One,Two", Texts(list));
				Assert.Equal(new[] { "Zero", "One", "Two" }, list.Items.Cast<ToolStripItem>().Select(i => i.Text));

				// Clicking a button checks it and unchecks the previous one.
				list.Items[2].PerformClick();
				Assert.Equal("Zero,One,Two*", Texts(list));
				Assert.Equal("Two", list.GetCheckedDescriptor().Text);

				list.SetSelectionByTagValue(list.Items[1].Tag);
				Assert.Equal("Zero,One*,Two", Texts(list));
				// A tag that matches no button leaves every button unchecked.
				list.SetSelectionByTagValue("no such tag");
				Assert.Equal("Zero,One,Two", Texts(list));

				list.Items[1].PerformClick();
				list.Remove(zero);
				Assert.Equal("One*,Two", Texts(list));
				Assert.Equal(new object[] { 1, 2 }, list.GetTagValuesOfType(typeof(int)));
				// When no tag is of the asked type the result is null, not an empty array.
				Assert.Null(list.GetDescriptorsWithTagsOfType(typeof(string)));
				// Selection by tag raises no ButtonClicked; only PerformClick does.
				Assert.Equal(new[] { "added One", "added Two", "added Zero", "clicked Two", "clicked One", "removed Zero" }, events);
				// Only a lower bound on check changes is asserted.
				Assert.True(checkChanges >= 5);
			}, list);
		}

		[Fact]
		public void VerticalListStacksItsButtonsAndRemovesOne()
		{
			VerticalToolStripButtonList list = new VerticalToolStripButtonList { Width = 150 };
			List<string> events = new List<string>();
			list.ButtonRemoved += (s, e) => events.Add("removed " + e.TheButton.Text);
			StandardControlTests.OnForm(form =>
			{
				VerticalToolStripButtonDescription a = new VerticalToolStripButtonDescription(list, "A", null, "a");
				// ButtonHeight sets the height of this button's own strip.
				VerticalToolStripButtonDescription b = new VerticalToolStripButtonDescription(list, "B", null, "b") { ButtonHeight = 30 };
				list.Add(a);
				list.Add(b);
				Assert.Equal("A,B*", Texts(list));
				// Each button lives in its own ToolStrip child. The strips are stacked without a
				// gap, and the list's height is their sum, e.g. first strip height plus 30.
				Control[] strips = list.Controls.Cast<Control>().ToArray();
				Assert.Equal(2, strips.Length);
				Assert.Equal(strips[0].Bottom, strips[1].Top);
				Assert.Equal(30, strips[1].Height);
				Assert.Equal(strips[0].Height + 30, list.ClientSize.Height);

				((ToolStrip)strips[0]).Items[0].PerformClick();
				Assert.Equal("A*,B", Texts(list));
				// B is removed while A is checked, so A stays checked and one strip remains.
				list.Remove(b);
				Assert.Equal("A*", Texts(list));
				Assert.Single(list.Controls);
				Assert.Equal(new[] { "removed B" }, events);
			}, list);
		}

		[Fact]
		public void ClickOnTheImageOfAClosableButtonClosesItsPanelAndRemovesIt()
		{
			MouseList list = new MouseList();
			Panel tagPanel = new Panel();
			StandardControlTests.OnForm(form =>
			{
				list.Add(new HorizontalToolStripButtonDescription(list, "Keep", null, "keep"));
				// The closable button carries a 16x16 image and a Panel as its tag.
				list.Add(new HorizontalToolStripButtonDescription(list, "Close me", null, tagPanel) { Closable = true, ButtonImage = new Bitmap(16, 16) });
				Application.DoEvents();
				ToolStripItem closable = list.Items[1];
				// 8 px in from the left edge at mid-height lies over the text, so this click only
				// checks the button.
				Point inText = new Point(closable.Bounds.Left + 8, closable.Bounds.Top + closable.Bounds.Height / 2);
				list.MoveMouseTo(inText);
				list.Refresh();
				closable.PerformClick();
				Assert.Equal("Keep,Close me*", Texts(list));

				// The image area is taken as 16 px wide ending 5 px from the button's right edge.
				// A click there removes the button and disposes the Panel tag.
				Rectangle image = new Rectangle(closable.Bounds.Right - 5 - 16, closable.Bounds.Top, 16, closable.Bounds.Height);
				list.MoveMouseTo(new Point(image.Left + 8, image.Top + image.Height / 2));
				closable.PerformClick();
				Assert.Equal("Keep*", Texts(list));
				Assert.True(tagPanel.IsDisposed);
			}, list);
		}

		[Fact]
		public void RenderersPaintACheckedButtonOtherwiseThanAnUncheckedOne()
		{
			HorizontalToolStripButtonList list = new HorizontalToolStripButtonList { Width = 300 };
			StandardControlTests.OnForm(form =>
			{
				list.Add(Horizontal(list, "One", 1));
				list.Add(Horizontal(list, "Two", 2));
				Application.DoEvents();
				Bitmap bitmap = new Bitmap(list.Width, list.Height);
				list.DrawToBitmap(bitmap, new Rectangle(Point.Empty, list.Size));
				Rectangle one = list.Items[0].Bounds, two = list.Items[1].Bounds;
				// Pixels 3 px in from each button's left edge at mid-height are compared. Only
				// button Two is checked, so the two colours must differ.
				Color unchecked1 = bitmap.GetPixel(one.Left + 3, one.Top + one.Height / 2);
				Color checked2 = bitmap.GetPixel(two.Left + 3, two.Top + two.Height / 2);
				Assert.NotEqual(unchecked1.ToArgb(), checked2.ToArgb());
			}, list);
		}
	}
}
