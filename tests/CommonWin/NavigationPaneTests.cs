/*
 * Builds parent multi-pane windows holding a three-quadrant set whose upper-left quadrant is a
 * navigation pane, and checks that picking an entry brings that pane to the front of the upper
 * right. The shared routine NavigatesToThePickedPane is given two delegates per navigator kind,
 * one to read the listed titles and one to pick entry i, so list view, tree view and both button
 * lists are tested by the same steps. Application.DoEvents is called after each change so that
 * pending layout and selection events run before the assertions.
 */
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using CommonWin.Controls;
using CommonWin.Forms.MultiPaneForms.ChildForms;
using CommonWin.Forms.MultiPaneForms.ChildForms.NavigationPanes;
using CommonWin.Forms.MultiPaneForms.MultiPaneSets;
using CommonWin.Forms.MultiPaneForms.ParentForms;
using Xunit;

namespace Tests.CommonWin
{
	public class NavigationPaneTests
	{
		class ParentForm : ParentMultiPaneFormBase
		{
			public ParentForm(params MultiPaneSetBase[] sets) : base(sets) { ClientSize = new Size(800, 600); }
			/// <summary>
			/// Returns the top-level MDI child at a point of the MDI client area. At (400, 10), in
			/// an 800 by 600 window, this is the right-hand pane in front.
			/// </summary>
			public Control At(int x, int y) { return Controls.OfType<MdiClient>().Single().GetChildAtPoint(new Point(x, y)); }
		}

		static ChildMultiPaneFormBase Pane(string title)
		{
			return new ChildMultiPaneFormBase() { Text = title };
		}

		static ToolStripItem[] Buttons(Control list)
		{
			// A button list may be a ToolStrip itself or hold ToolStrips as children; either way
			// the items of all of them are returned in order.
			return (list is ToolStrip ? new[] { (ToolStrip)list } : list.Controls.OfType<ToolStrip>())
				.SelectMany(s => s.Items.Cast<ToolStripItem>()).ToArray();
		}

		// A navigation pane in the upper left of a three-quadrant set lists the set's right panes;
		// picking one brings it in front of the others. It keeps its quadrant when the window grows.
		static void NavigatesToThePickedPane(NavigationPaneBase navigator, System.Func<string[]> items, System.Action<int> pick)
		{
			ChildMultiPaneFormBase first = Pane("First"), second = Pane("Second");
			// Lower fills the lower quadrant; First and Second share the upper right, so only one
			// of them can be on top at (400, 10).
			ParentForm parent = new ParentForm(new ThreeQuandrantNavigatedPaneSet("Set", navigator, Pane("Lower"), new[] { first, second }));
			try
			{
				parent.Show();
				Application.DoEvents();
				// Before any pick the navigator lists both right panes and First is in front.
				Assert.Equal(new[] { "First", "Second" }, items());
				Assert.Same(first, parent.At(400, 10));

				// Picking Second and then First checks that the front pane follows each pick, not
				// only the first one.
				pick(1);
				Application.DoEvents();
				Assert.Same(second, parent.GetDominantPane());
				Assert.Same(second, parent.At(400, 10));
				pick(0);
				Application.DoEvents();
				Assert.Same(first, parent.At(400, 10));

				// After widening, the navigator must still be a quarter of the MDI client's width:
				// for a client 1000 pixels wide minus its borders, width / 4 in integer division.
				parent.ClientSize = new Size(1000, 600);
				Application.DoEvents();
				Assert.Equal(parent.Controls.OfType<MdiClient>().Single().ClientSize.Width / 4, navigator.Width);
			}
			finally
			{
				// Close and Dispose run even when an assertion fails, so no window outlives the
				// test.
				parent.Close();
				parent.Dispose();
			}
		}

		[Fact]
		public void ListViewPaneNavigatesToThePickedPane()
		{
			// NavigatedPanes makes the navigator load the set's navigated panes as its entries.
			ListViewNavigationPane navigator = new ListViewNavigationPane(NavigationPaneAutoLoadType.NavigatedPanes);
			ListView list = navigator.Controls.OfType<ListView>().Single();
			NavigatesToThePickedPane(navigator, () => list.Items.Cast<ListViewItem>().Select(i => i.Text).ToArray(), i => list.Items[i].Selected = true);
		}

		[Fact]
		public void TreeViewPaneNavigatesToThePickedPane()
		{
			TreeViewNavigationPane navigator = new TreeViewNavigationPane(NavigationPaneAutoLoadType.NavigatedPanes);
			// The tree view of the navigator is read once and used for both listing and picking.
			TreeView tree = navigator.GetDominantTreeView();
			NavigatesToThePickedPane(navigator, () => tree.Nodes.Cast<TreeNode>().Select(n => n.Text).ToArray(), i => tree.SelectedNode = tree.Nodes[i]);
		}

		[Fact]
		public void HorizontalButtonListPaneNavigatesToThePickedPane()
		{
			HorizontalToolStripButtonListNavigationPane navigator = new HorizontalToolStripButtonListNavigationPane(NavigationPaneAutoLoadType.NavigatedPanes);
			Control list = navigator.Controls.OfType<HorizontalToolStripButtonList>().Single();
			NavigatesToThePickedPane(navigator, () => Buttons(list).Select(b => b.Text).ToArray(), i => Buttons(list)[i].PerformClick());
		}

		[Fact]
		public void VerticalButtonListPaneNavigatesToThePickedPane()
		{
			VerticalToolStripButtonListNavigationPane navigator = new VerticalToolStripButtonListNavigationPane(NavigationPaneAutoLoadType.NavigatedPanes);
			Control list = navigator.Controls.OfType<VerticalToolStripButtonList>().Single();
			NavigatesToThePickedPane(navigator, () => Buttons(list).Select(b => b.Text).ToArray(), i => Buttons(list)[i].PerformClick());
		}

		// When the dominance moves by other means, the navigation pane selects the dominant pane.
		[Fact]
		public void NavigationPaneFollowsTheDominantPane()
		{
			ChildMultiPaneFormBase first = Pane("First"), second = Pane("Second");
			TreeViewNavigationPane navigator = new TreeViewNavigationPane(NavigationPaneAutoLoadType.NavigatedPanes);
			ParentForm parent = new ParentForm(new ThreeQuandrantNavigatedPaneSet("Set", navigator, Pane("Lower"), new[] { first, second }));
			try
			{
				parent.Show();
				Application.DoEvents();
				// Dominance set on the pane, not through the navigator, must still move the
				// navigator's selection.
				second.SetMultiPaneDominance(true);
				Assert.Equal("Second", navigator.GetDominantTreeView().SelectedNode.Text);

				// also when its node sits under another node
				TreeView tree = navigator.GetDominantTreeView();
				TreeNode nested = tree.Nodes[1];
				tree.Nodes.Remove(nested);
				// Second's node is moved under First's node to check a nested node is also found.
				tree.Nodes[0].Nodes.Add(nested);
				first.SetMultiPaneDominance(true);
				// First is made dominant before Second again, so Second's dominance is a real
				// change that the navigator must react to.
				second.SetMultiPaneDominance(true);
				Assert.Same(nested, tree.SelectedNode);
			}
			finally
			{
				parent.Close();
				parent.Dispose();
			}
		}

		[Fact]
		public void TabbedPaneNavigatesToThePickedTab()
		{
			ChildMultiPaneFormBase first = Pane("First"), second = Pane("Second");
			HorizontalTabbedChildMultiPaneForm tabbed = new HorizontalTabbedChildMultiPaneForm() { Text = "Tabs" };
			// Each tab is tied to its pane, so clicking a tab button can bring that pane forward.
			tabbed.AddTab(new HorizontalToolStripButtonDescription(tabbed.TabControl, "First", null, first));
			tabbed.AddTab(new HorizontalToolStripButtonDescription(tabbed.TabControl, "Second", null, second));
			// Here the tabbed form is a plain quadrant of a ThreeQuadrantMultiPaneSet, not a
			// navigation pane.
			ParentForm parent = new ParentForm(new ThreeQuadrantMultiPaneSet("Set", tabbed, Pane("Lower"), new[] { first, second }));
			try
			{
				parent.Show();
				Application.DoEvents();
				Assert.Equal(new[] { "First", "Second" }, Buttons(tabbed.TabControl).Select(b => b.Text));
				Buttons(tabbed.TabControl)[1].PerformClick();
				Application.DoEvents();
				Assert.Same(second, parent.GetDominantPane());
				Assert.Same(second, parent.At(400, 10));
			}
			finally
			{
				parent.Close();
				parent.Dispose();
			}
		}
			// A pane or pane set handed to a navigation pane after the window opened is listed, joins the
		// window and is brought to the front when picked.
		[Fact]
		public void ItemsAddedLaterJoinTheWindow()
		{
			ChildMultiPaneFormBase first = Pane("First"), later = Pane("Later");
			ListViewNavigationPane panes = new ListViewNavigationPane(NavigationPaneAutoLoadType.NavigatedPanes);
			VerticalToolStripButtonListNavigationPane sets = new VerticalToolStripButtonListNavigationPane(NavigationPaneAutoLoadType.NavigatedPaneSets);
			ParentForm parent = new ParentForm(new ThreeQuandrantNavigatedPaneSet("Set", panes, sets, new[] { first }));
			TwoQuadrantMultiPaneSet laterSet = new TwoQuadrantMultiPaneSet("Later set", Pane("Left"), Pane("Right"));
			try
			{
				parent.Show();
				Application.DoEvents();
				// A pane added after Show must be listed after First, get the parent window as its
				// MDI parent and take First's bounds.
				panes.AddNavigatedItem(later);
				ListView list = panes.Controls.OfType<ListView>().Single();
				Assert.Equal(new[] { "First", "Later" }, list.Items.Cast<ListViewItem>().Select(i => i.Text));
				Assert.Same(parent, later.MdiParent);
				Assert.Equal(first.Bounds, later.Bounds);
				list.Items[1].Selected = true;
				Application.DoEvents();
				Assert.Same(later, parent.At(400, 10));

				// A pane set added to the sets navigator must join the parent window and be listed
				// after the starting set, named Set.
				sets.AddNavigatedItem(laterSet);
				Assert.True(parent.Has(laterSet));
				Control buttons = sets.Controls.OfType<VerticalToolStripButtonList>().Single();
				Assert.Equal(new[] { "Set", "Later set" }, Buttons(buttons).Select(b => b.Text));
				Buttons(buttons)[1].PerformClick();
				Application.DoEvents();
				// Clicking the new set's button must make that set the dominant one.
				Assert.Same(laterSet, parent.GetDominantPaneSet());
			}
			finally
			{
				parent.Close();
				parent.Dispose();
			}
		}
	}
}
