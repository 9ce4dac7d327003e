/*
 * Drives the add/remove panels through their child controls, found by name on a form shown by
 * StandardControlTests.OnForm. It checks which values are kept, how duplicates and empty input are
 * handled, and how many ListChanged events fire. Type enters text and clicks Add; Pick selects an
 * item by exact text.
 */
using System.Linq;
using System.Windows.Forms;
using Common.Util;
using CommonWin.Controls.Standard.Panels;
using CommonWin.Controls.Standard.Panels.AddRemovePanels;
using Xunit;

namespace Tests.CommonWin
{
	public class StringListPanelTests
	{
		static void Type(Control panel, string text)
		{
			// Controls[name] searches direct children only, so these names must belong to the
			// panel itself.
			panel.Controls["tbxNewValue"].Text = text;
			((Button)panel.Controls["btnAdd"]).PerformClick();
		}

		static void Pick(Control panel, string list, string item)
		{
			ListBox box = (ListBox)panel.Controls[list];
			// FindStringExact gives -1 when the item is missing, which clears the selection
			// instead of throwing.
			box.SelectedIndex = box.FindStringExact(item);
		}

		[Fact]
		public void SingleBoxPanelAddsTypedValuesOnceAndRemovesTheSelectedOne()
		{
			StringAddRemoveSingleBoxPanel panel = new StringAddRemoveSingleBoxPanel { Title = "Codes", UpperCaseValues = true };
			int changes = 0;
			panel.ListChanged += (s, e) => changes++;
			StandardControlTests.OnForm(form =>
			{
				Type(panel, "abc");
				Type(panel, "xyz");
				Type(panel, "ABC");
				Type(panel, "");
				// With UpperCaseValues set, "abc" is stored as "ABC" and the later "ABC" is a
				// duplicate and dropped. Empty input is ignored, so only two values are added.
				Assert.Equal(new[] { "ABC", "XYZ" }, panel.SelectedStrings);
				Pick(panel, "lbxValues", "ABC");
				((Button)panel.Controls["btnRemove"]).PerformClick();
				Assert.Equal(new[] { "XYZ" }, panel.SelectedStrings);
				// Three changes: the two real adds plus the remove. The duplicate and the empty
				// entry raise none.
				Assert.Equal(3, changes);
				// Assigning SelectedStrings replaces the list's contents rather than adding to
				// them.
				panel.SelectedStrings = new[] { "Q", "R" };
				Assert.Equal(2, ((ListBox)panel.Controls["lbxValues"]).Items.Count);
			}, panel);
		}

		[Fact]
		public void FileExtensionsPanelDropsLeadingDots()
		{
			FileExensionsStringAddRemoveSingleBoxPanel panel = new FileExensionsStringAddRemoveSingleBoxPanel();
			StandardControlTests.OnForm(form =>
			{
				Type(panel, ".txt");
				Type(panel, "..cs");
				Type(panel, "txt");
				// Every leading dot is stripped: ".txt" becomes "txt" and "..cs" becomes "cs". The
				// plain "txt" is then a duplicate and dropped.
				Assert.Equal(new[] { "txt", "cs" }, panel.SelectedStrings);
			}, panel);
		}

		[Fact]
		public void AddRemovePanelsMoveDefaultItemsToTheChosenList()
		{
			StringAddRemovePanel strings = new StringAddRemovePanel(new[] { "red", "green", "blue" });
			EnumAddRemovePanelBase months = new EnumAddRemovePanelBase(typeof(Months));
			int changes = 0;
			strings.ListChanged += (s, e) => changes++;
			StandardControlTests.OnForm(form =>
			{
				// "green" leaves the default list when added, so the second Add click has nothing
				// selected to move and raises no change. The three changes are green, red and the
				// remove.
				Pick(strings, "lbxDefaultItems", "green");
				((Button)strings.Controls["btnAdd"]).PerformClick();
				((Button)strings.Controls["btnAdd"]).PerformClick();
				Pick(strings, "lbxDefaultItems", "red");
				((Button)strings.Controls["btnAdd"]).PerformClick();
				Assert.Equal(new[] { "green", "red" }, strings.ChosenItems.Select(i => i.ToString()));
				Pick(strings, "lbxChosenItems", "green");
				((Button)strings.Controls["btnRemove"]).PerformClick();
				Assert.Equal(new[] { "red" }, strings.ChosenItems.Select(i => i.ToString()));
				Assert.Equal(3, changes);

				// The enum panel is expected to list the 12 members of Months as default items.
				Assert.Equal(12, ((ListBox)months.Controls["lbxDefaultItems"]).Items.Count);
				Pick(months, "lbxDefaultItems", "March");
				((Button)months.Controls["btnAdd"]).PerformClick();
				AddRemovePanelItemBase march = months.ChosenItems.Single();
				Assert.IsType<EnumAddRemovePanelItemBase>(march);
				Assert.Equal("March", march.ToString());
			}, strings, months);
		}
	}
}
