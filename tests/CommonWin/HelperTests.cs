/*
 * Checks the static helpers for list boxes, combo boxes, value controls, control trees,
 * application names, form resources and multi-pane forms. Controls that need window handles are
 * put on a form with StandardControlTests.OnForm before the helpers run. The NumericUpDown,
 * DateTimePicker and TextBox checks run without a form. The product name and version are
 * process-wide, so that test restores them.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Common.Util;
using CommonWin.Forms;
using CommonWin.Forms.MultiPaneForms.ChildForms;
using CommonWin.Forms.MultiPaneForms.MultiPaneSets;
using CommonWin.Forms.MultiPaneForms.ParentForms;
using CommonWin.Resources;
using CommonWin.Util;
using Xunit;

namespace Tests.CommonWin
{
	public class HelperTests
	{
		[Fact]
		public void ListBoxHelperLoadsSelectsMovesAndRemovesItems()
		{
			ListBox box = new ListBox { SelectionMode = SelectionMode.MultiExtended };
			StandardControlTests.OnForm(form =>
			{
				// Each line is trimmed, so "March  " becomes March.
				ListBoxHelper.SetItemsFromLinesIn(box, "March  \nJanuary\nMay");
				Assert.Equal(new[] { "March", "January", "May" }, ListBoxHelper.GetItemStrings(box));
				ListBoxHelper.SelectListBoxString(box, "January");
				// The selected string is read back as the Months value of that name.
				Assert.Equal(Months.January, ListBoxHelper.GetSelectedEnumValueFrom(box, typeof(Months)));
				ListBoxHelper.MoveSelectedItemUp(box);
				Assert.Equal(new[] { "January", "March", "May" }, ListBoxHelper.GetItemStrings(box));
				// Moving the last item down leaves the list as it is; moving index 1 down then
				// swaps May and March.
				ListBoxHelper.MoveItemDown(box, 2);
				ListBoxHelper.MoveItemDown(box, 1);
				Assert.Equal(new[] { "January", "May", "March" }, ListBoxHelper.GetItemStrings(box));
				// Positions are zero-based.
				Assert.Equal(2, ListBoxHelper.ItemStringPosition(box, "March"));

				ListBoxHelper.SelectItems(box, new object[] { "May", "March" });
				Assert.Equal(new object[] { "May", "March" }, ListBoxHelper.GetSelectedItems(box));
				ListBoxHelper.RemoveItemWithToStringValueOf(box, "May");
				Assert.Equal(new[] { "January", "March" }, ListBoxHelper.GetItemStrings(box));
				box.Items.Add(Months.June);
				// Items are matched by ToString, so the enum value June is removed by its name.
				ListBoxHelper.RemoveItemWithToStringValueOf(box, "June");
				Assert.Equal(new[] { "January", "March" }, ListBoxHelper.GetItemStrings(box));
				box.ClearSelected();
				// With nothing selected, the default passed in, June, is returned.
				Assert.Equal(Months.June, ListBoxHelper.GetSelectedEnumValueFrom(box, typeof(Months), Months.June));
			}, box);
		}

		[Fact]
		public void ComboBoxHelperLoadsSelectsAndMovesItems()
		{
			ComboBox combo = new ComboBox();
			StandardControlTests.OnForm(form =>
			{
				ComboBoxHelper.SetItems(combo, new object[] { "red", "green", "blue" }, "green");
				Assert.Equal("green", ComboBoxHelper.GetSelectedString(combo));
				ComboBoxHelper.MoveSelectedItemDown(combo);
				Assert.Equal(new[] { "red", "blue", "green" }, ComboBoxHelper.GetItemStrings(combo));
				Assert.True(ComboBoxHelper.ItemStringExists(combo, "blue"));
				ComboBoxHelper.RemoveItemWithToStringValueOf(combo, "red");
				Assert.Equal(new[] { "blue", "green" }, ComboBoxHelper.GetItemStrings(combo));
				combo.Items.Add(DaysOfWeek.Friday);
				ComboBoxHelper.RemoveItemWithToStringValueOf(combo, "Friday");
				Assert.Equal(new[] { "blue", "green" }, ComboBoxHelper.GetItemStrings(combo));

				// Fills the combo with every enum name and selects index 2, which is Wednesday.
				ComboBoxHelper.SetEnumValues(combo, typeof(DaysOfWeek), 2);
				Assert.Equal(Enum.GetNames(typeof(DaysOfWeek)), ComboBoxHelper.GetItemStrings(combo));
				Assert.Equal(DaysOfWeek.Wednesday, ComboBoxHelper.GetSelectedEnumValueFrom(combo, typeof(DaysOfWeek)));
			}, combo);
		}

		[Fact]
		public void ValueHelpersKeepValuesInRangeAndReadNumbers()
		{
			NumericUpDown number = new NumericUpDown { Minimum = 1, Maximum = 10 };
			// Values outside Minimum to Maximum are clamped: 25 gives 10, and -3 gives 1.
			NumericUpDownHelper.SetValue(number, 25);
			Assert.Equal(10m, number.Value);
			NumericUpDownHelper.SetValue(number, -3m);
			Assert.Equal(1m, number.Value);

			DateTimePicker picker = new DateTimePicker { MinDate = new DateTime(2020, 1, 1), MaxDate = new DateTime(2020, 12, 31) };
			// Dates are clamped the same way, here to MaxDate.
			DateTimePickerHelper.SetValue(picker, new DateTime(2030, 5, 5));
			Assert.Equal(new DateTime(2020, 12, 31), picker.Value);
			DateTimePickerHelper.SetValue(picker, new DateTime(2020, 6, 15));
			Assert.Equal(new DateTime(2020, 6, 15), picker.Value);

			Assert.Equal(42, TextBoxHelper.GetIntegerFrom(new TextBox { Text = "42" }));
			Assert.Equal(3.25m, TextBoxHelper.GetDecimalFrom(new TextBox { Text = "3.25" }));
			// A null text box reads as 0.
			Assert.Equal(0, TextBoxHelper.GetIntegerFrom(null));
		}

		[Fact]
		public void ControlHelperFindsParentsCentresAndClearsControls()
		{
			Panel outer = new Panel { Name = "outer", Bounds = new Rectangle(10, 20, 300, 200) };
			Panel inner = new Panel { Name = "inner", Bounds = new Rectangle(5, 6, 200, 100) };
			TextBox text = new TextBox { Name = "txtName", Text = "abc", Width = 50 };
			ComboBox combo = new ComboBox { Name = "cbx" };
			combo.Items.AddRange(new object[] { "a", "b" });
			inner.Controls.AddRange(new Control[] { text, combo });
			outer.Controls.Add(inner);
			StandardControlTests.OnForm(form =>
			{
				Assert.Same(form, ControlHelper.GetParentForm(text));
				Assert.Same(form, FormHelper.GetParentFormBase(text));
				// The form's type name and then the control's name, in brackets.
				Assert.Equal("[CommonWin.Forms.FormBase.txtName]", ControlHelper.GetFormControlString(text));
				int left, top;
				Assert.Same(form, ControlHelper.GetUltimateParent(text, out left, out top));
				// Offsets add up through the parents: inner at 5,6 inside outer at 10,20 gives
				// 15,26 for the text box at 0,0 in inner.
				Assert.Equal(new[] { 15, 26 }, new[] { left, top });

				ControlHelper.CenterHorizontally(inner, text);
				// Centred in inner's width of 200: (200 - 50) / 2 = 75.
				Assert.Equal(75, text.Left);
				// x = 198 lies within the 3-pixel margin of inner's right edge at 200; x = 100 is
				// far from every edge.
				Assert.Equal(ControlEdge.Right, ControlHelper.GetEdgeForPosition(inner, new Point(198, 50), new Size(3, 3)));
				Assert.Equal(ControlEdge.None, ControlHelper.GetEdgeForPosition(inner, new Point(100, 50), new Size(3, 3)));

				combo.SelectedIndex = 1;
				Assert.Equal("b", ControlHelper.GetSelectedItemString(combo));
				// An index past the items is not applied, so the selection stays at 1.
				ControlHelper.CorrectSelectedIndex(combo, 7);
				Assert.Equal(1, combo.SelectedIndex);
				ControlHelper.ClearControl(text);
				ControlHelper.ClearControl(combo);
				Assert.Equal("", text.Text);
				// ClearControl removes a combo's items, not just its selection.
				Assert.Equal(0, ControlHelper.ItemCount(combo));
			}, outer);
		}

		[Fact]
		public void ApplicationHelperUsesTheProductNameItWasGiven()
		{
			string name = ApplicationHelper.ProductName(), version = ApplicationHelper.ProductVersion();
			try
			{
				ApplicationHelper.SetProductName("order entry tool");
				ApplicationHelper.SetProductVersion("4.2");
				// Each word is capitalised and the spaces dropped: "order entry tool" becomes
				// OrderEntryTool.
				Assert.Equal("OrderEntryTool", ApplicationHelper.CamelCasedProductName());
				Assert.Equal("4.2", ApplicationHelper.ProductVersion());
				Assert.Equal(System.IO.Path.GetDirectoryName(ApplicationHelper.ExecutablePath()), ApplicationHelper.ExecutablePathOnlyWithoutTrailingSlash());
			}
			finally
			{
				ApplicationHelper.SetProductName(name);
				ApplicationHelper.SetProductVersion(version);
			}
		}
	
		[Fact]
		public void ResourceLoadsWhatTheFormsResourcesHold()
		{
			SystemTrayApplicationFormBase form = new SystemTrayApplicationFormBase();
			try
			{
				// Reads the form's notify icon from its resources; an unknown name gives null
				// rather than an exception.
				Icon icon = new Resource(form, "notifyIcon.Icon").GetIcon();
				Assert.Equal(new Size(16, 16), icon.Size);
				Assert.Null(new Resource(form, "noSuchResource").GetObject());
			}
			finally
			{
				form.Dispose();
			}
		}

		class ParentForm : ParentMultiPaneFormBase
		{
			public ParentForm(params MultiPaneSetBase[] sets) : base(sets) { }
		}

		[Fact]
		public void MultiPaneFormsHelperFindsPanesAndClosesTagItems()
		{
			ChildMultiPaneFormBase left = new ChildMultiPaneFormBase { Text = "Left" }, right = new ChildMultiPaneFormBase { Text = "Right" };
			Panel onRight = new Panel();
			right.Controls.Add(onRight);
			ParentForm parent = new ParentForm(new TwoQuadrantMultiPaneSet("Set", left, right));
			try
			{
				parent.Show();
				Application.DoEvents();
				// onRight's nearest multi-pane form is the Right pane, and the parent form is
				// reached through it.
				Assert.Same(right, MultiPaneFormsHelper.GetMultiPaneFormParent(onRight));
				Assert.Same(parent, MultiPaneFormsHelper.GetParentMultiPaneFormFor(onRight));
				Assert.Equal(new[] { "Left", "Right" }, MultiPaneFormsHelper.GetChildPaneTitlesFrom(parent).OrderBy(t => t));

				// CloseTagItem disposes a plain control and a pane alike; the closed Left pane
				// then drops out of the titles.
				MultiPaneFormsHelper.CloseTagItem(onRight);
				Assert.True(onRight.IsDisposed);
				MultiPaneFormsHelper.CloseTagItem(left);
				Assert.True(left.IsDisposed);
				Assert.Equal(new[] { "Right" }, MultiPaneFormsHelper.GetChildPaneTitlesFrom(parent));
			}
			finally
			{
				parent.Close();
				parent.Dispose();
			}
		}
	}
}
