/*
 * Tests the MDI multi-pane windows: how pane sets lay out their child panes inside the MdiClient
 * area, how dominance moves between sets and panes, how a pane separates from the frame and merges
 * back, and how navigation panes, selection events and panel callbacks flow. Each test builds a
 * parent form over one or more sets, shows it and calls Application.DoEvents so that pending
 * layout runs before bounds are checked, then closes and disposes the parent in finally. Pane
 * bounds are compared against the MdiClient's client size, since the panes are laid out in that
 * control's coordinates.
 */
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using CommonWin.Controls;
using CommonWin.Controls.Standard;
using CommonWin.Forms.MultiPaneForms;
using CommonWin.Forms.MultiPaneForms.ChildForms;
using CommonWin.Forms.MultiPaneForms.ChildForms.NavigationPanes;
using CommonWin.Forms.MultiPaneForms.MultiPaneSets;
using CommonWin.Forms.MultiPaneForms.ParentForms;
using Xunit;

namespace Tests.CommonWin
{
	public class MultiPaneFormTests
	{
		/// <summary>
		/// Exposes the base constructor that takes pane sets; nothing else is added.
		/// </summary>
		class ParentForm : ParentMultiPaneFormBase
		{
			public ParentForm(params MultiPaneSetBase[] sets) : base(sets) { }
		}

		/// <summary>
		/// Makes the protected SeparateFromFrame callable from a test.
		/// </summary>
		class SeparablePane : ChildMultiPaneFormBase
		{
			public void Separate() { SeparateFromFrame(); }
		}

		static ChildMultiPaneFormBase Pane(string title)
		{
			ChildMultiPaneFormBase pane = new ChildMultiPaneFormBase();
			pane.Text = title;
			return pane;
		}

		// The left pane takes the first quarter of the MDI area (inside the parent's client area), the right pane the rest.
		static void AssertTwoQuadrants(ParentForm parent, Form left, Form right)
		{
			// Width / 4 uses integer division and the right pane takes the remainder, so an area
			// 797 wide gives 199 and 598, and the two widths always add up to the whole area.
			Size area = parent.Controls.OfType<MdiClient>().Single().ClientSize;
			Assert.Equal(new Rectangle(0, 0, area.Width / 4, area.Height), left.Bounds);
			Assert.Equal(new Rectangle(area.Width / 4, 0, area.Width - area.Width / 4, area.Height), right.Bounds);
		}

		[Fact]
		public void ParentFormLaysOutTwoQuadrantPanesAndAgainWhenResized()
		{
			ChildMultiPaneFormBase left = Pane("Left"), right = Pane("Right");
			ParentForm parent = new ParentForm(new TwoQuadrantMultiPaneSet("Set", left, right));
			try
			{
				parent.ClientSize = new Size(800, 600);
				parent.Show();
				// DoEvents lets the layout queued by Show run before sizes are read.
				Application.DoEvents();
				// The MDI area must have grown with the 800-wide client, so the quadrant check
				// can't pass on a tiny default area.
				Assert.True(parent.Controls.OfType<MdiClient>().Single().ClientSize.Width > 700);
				AssertTwoQuadrants(parent, left, right);

				parent.ClientSize = new Size(1000, 500);
				Application.DoEvents();
				Assert.True(parent.Controls.OfType<MdiClient>().Single().ClientSize.Width > 900);
				AssertTwoQuadrants(parent, left, right);
				// Panes are looked up by set title and pane title.
				Assert.Same(right, parent.GetPane("Set", "Right"));
			}
			finally
			{
				parent.Close();
				parent.Dispose();
			}
		}

		[Fact]
		public void DominanceMovesFromOnePaneSetToAnother()
		{
			ChildMultiPaneFormBase a = Pane("A"), b = Pane("B");
			MultiPaneSetBase first = new TwoQuadrantMultiPaneSet("First", a, Pane("A2"));
			MultiPaneSetBase second = new TwoQuadrantMultiPaneSet("Second", b, Pane("B2"));
			ParentForm parent = new ParentForm(first, second);
			try
			{
				parent.Show();
				Application.DoEvents();
				// After showing, the first set passed to the constructor is dominant, and so is
				// its first pane.
				Assert.Same(first, parent.GetDominantPaneSet());
				Assert.True(a.IsDominant());

				// Switching by title also clears dominance on the old set and its pane, and makes
				// the new set's first pane the dominant one.
				parent.SetMultiPaneDominance("Second");
				Assert.Same(second, parent.GetDominantPaneSet());
				Assert.False(first.Dominant());
				Assert.False(a.IsDominant());
				Assert.Same(b, parent.GetDominantPane());
			}
			finally
			{
				parent.Close();
				parent.Dispose();
			}
		}

		[Fact]
		public void SeparatedPaneLeavesTheFrameAndMergesBackIntoItsPlace()
		{
			ChildMultiPaneFormBase left = Pane("Left");
			SeparablePane right = new SeparablePane();
			right.Text = "Right";
			ParentForm parent = new ParentForm(new TwoQuadrantMultiPaneSet("Set", left, right));
			try
			{
				parent.ClientSize = new Size(800, 600);
				parent.Show();
				Application.DoEvents();
				// Separating takes the pane out of MDI and puts a placeholder pane in its slot of
				// the set.
				right.Separate();
				Assert.True(parent.HasSeparatedPanes());
				Assert.Equal(new ChildMultiPaneFormBase[] { right }, parent.SeparatedPanes());
				Assert.Null(right.MdiParent);
				Assert.IsType<SeparatedChildPanePlaceHolderPane>(parent.GetPane("Set", "Right"));

				// Remerging restores the pane to its slot and MDI parent, and layout puts it back
				// in its quadrant.
				parent.OnRemergePanesToFrame();
				Application.DoEvents();
				Assert.False(parent.HasSeparatedPanes());
				Assert.Same(right, parent.GetPane("Set", "Right"));
				Assert.Same(parent, right.MdiParent);
				AssertTwoQuadrants(parent, left, right);
			}
			finally
			{
				parent.Close();
				parent.Dispose();
			}
		}
			// The panes of a set tile the MDI area: inside it, not overlapping, covering it whole.
		static void AssertTiled(ParentForm parent, params Form[] panes)
		{
			// Tiling is checked in three parts: each pane lies inside the area, no pair overlaps,
			// and the pane areas add up to the whole, which together rule out gaps; an area 800 by
			// 560 needs pane areas summing to 448000.
			Size area = parent.Controls.OfType<MdiClient>().Single().ClientSize;
			Rectangle whole = new Rectangle(Point.Empty, area);
			int covered = 0;
			for (int i = 0; i < panes.Length; i++)
			{
				Assert.True(whole.Contains(panes[i].Bounds), panes[i].Text + " " + panes[i].Bounds);
				covered += panes[i].Width * panes[i].Height;
				for (int j = i + 1; j < panes.Length; j++)
					Assert.False(panes[i].Bounds.IntersectsWith(panes[j].Bounds), panes[i].Text + " overlaps " + panes[j].Text);
			}
			Assert.Equal(area.Width * area.Height, covered);
			// The first pane passed must be a quarter of the area wide, as in the two-quadrant
			// layout.
			Assert.Equal(area.Width / 4, panes[0].Width);
		}

		[Fact]
		public void ThreeFourAndFiveQuadrantSetsTileTheWindow()
		{
			Form[] three = { Pane("3 upper left"), Pane("3 lower left"), Pane("3 right") };
			Form[] four = { Pane("4 upper left"), Pane("4 upper right"), Pane("4 lower left"), Pane("4 lower right") };
			Form[] five = { Pane("5 upper left"), Pane("5 lower left"), Pane("5 upper right"), Pane("5 middle right"), Pane("5 lower right") };
			// The three sets share one MDI area, and each set's panes are checked against it in
			// turn.
			ParentForm parent = new ParentForm(
				new ThreeQuadrantMultiPaneSet("Three", (ChildMultiPaneFormBase)three[0], (ChildMultiPaneFormBase)three[1], new[] { (ChildMultiPaneFormBase)three[2] }),
				new FourQuadrantMultiPaneSet("Four", (ChildMultiPaneFormBase)four[0], (ChildMultiPaneFormBase)four[1], (ChildMultiPaneFormBase)four[2], (ChildMultiPaneFormBase)four[3]),
				new FiveQuadrantMultiPaneSet("Five", (ChildMultiPaneFormBase)five[0], (ChildMultiPaneFormBase)five[1], (ChildMultiPaneFormBase)five[2], (ChildMultiPaneFormBase)five[3], (ChildMultiPaneFormBase)five[4]));
			try
			{
				parent.ClientSize = new Size(800, 600);
				parent.Show();
				Application.DoEvents();
				AssertTiled(parent, three);
				AssertTiled(parent, four);
				AssertTiled(parent, five);
				parent.ClientSize = new Size(1000, 700);
				Application.DoEvents();
				// After the resize, the five-quadrant set is checked again to show it re-tiles to
				// the new area.
				AssertTiled(parent, five);
			}
			finally
			{
				parent.Close();
				parent.Dispose();
			}
		}

		static ToolStripItem[] Buttons(Control list)
		{
			// Flattens the items of every ToolStrip directly inside the control into one array, in
			// strip order and then item order.
			return list.Controls.OfType<ToolStrip>().SelectMany(s => s.Items.Cast<ToolStripItem>()).ToArray();
		}

		// The development tool set opens in front, its button list naming the window's pane sets and
		// its list the tools; a button takes the window to its set, a list item to its tool.
		[Fact]
		public void DevelopmentToolSetNavigatesBetweenPaneSetsAndTools()
		{
			DevelopmentToolSetMultiPaneSet tools = new DevelopmentToolSetMultiPaneSet();
			ChildMultiPaneFormBase other = Pane("Other pane");
			ParentForm parent = new ParentForm(tools, new TwoQuadrantMultiPaneSet("Other", other, Pane("Other right")));
			try
			{
				parent.ClientSize = new Size(800, 600);
				parent.Show();
				Application.DoEvents();
				MdiClient area = parent.Controls.OfType<MdiClient>().Single();
				// Points (10,10) and (400,10) fall in the left and right parts of the area, so
				// hit-testing shows which pane sits where.
				Assert.IsType<ListViewNavigationPane>(area.GetChildAtPoint(new Point(10, 10)));
				Assert.IsType<VisualModesTestingChildPane>(area.GetChildAtPoint(new Point(400, 10)));
				Control buttonList = tools.NavigatedPaneSetSelector.Controls.OfType<VerticalToolStripButtonList>().Single();
				// The button list names each set of the window in constructor order, with the tool
				// set under its own title first.
				Assert.Equal(new[] { "Development Use (Only)", "Other" }, Buttons(buttonList).Select(b => b.Text));
				ListView list = tools.NavigatedPaneSelector.Controls.OfType<ListView>().Single();
				Assert.Equal(new[] { "Visual Modes Testing Tools", "Pane Events Monitor" }, list.Items.Cast<ListViewItem>().Select(i => i.Text));

				// Selecting the second list item swaps the right-hand pane for that tool.
				list.Items[1].Selected = true;
				Application.DoEvents();
				Assert.IsType<PaneEventMonitoringChildMultiPaneForm>(area.GetChildAtPoint(new Point(400, 10)));

				// The second button moves dominance to the Other set, whose left pane then fills
				// the left part of the area.
				Buttons(buttonList)[1].PerformClick();
				Application.DoEvents();
				Assert.Equal("Other", parent.GetDominantPaneSet().GetTitle());
				Assert.Same(other, area.GetChildAtPoint(new Point(10, 10)));
			}
			finally
			{
				parent.Close();
				parent.Dispose();
			}
		}

		// The Outlook-style test set: its button list picks pane sets, its list view its one pane.
		[Fact]
		public void OutlookStyleSetListsItsPanesAndTheWindowsPaneSets()
		{
			TestOutlookStyleThreeQuadrantNavigatedPaneSet outlook = new TestOutlookStyleThreeQuadrantNavigatedPaneSet("Mail",
				new VerticalToolStripButtonListNavigationPane(NavigationPaneAutoLoadType.NavigatedPaneSets));
			ParentForm parent = new ParentForm(outlook, new TwoQuadrantMultiPaneSet("Calendar", Pane("Days"), Pane("Day")));
			try
			{
				parent.ClientSize = new Size(800, 600);
				parent.Show();
				Application.DoEvents();
				// The first control of the set selector holds the button list, which names both
				// sets of the window.
				Assert.Equal(new[] { "Mail", "Calendar" }, Buttons(outlook.NavigatedPaneSetSelector.Controls[0]).Select(b => b.Text));
				ListView list = outlook.UpperLeftPane.Controls.OfType<ListView>().Single();
				Assert.Equal(new[] { "Pane Events Monitor" }, list.Items.Cast<ListViewItem>().Select(i => i.Text));
				// The list's only item starts selected, and its pane is the window's dominant
				// pane.
				Assert.True(list.Items[0].Selected);
				Assert.IsType<PaneEventMonitoringChildMultiPaneForm>(parent.GetDominantPane());
				// The dominant pane stands in as the set's right pane when tiling is checked.
				AssertTiled(parent, outlook.UpperLeftPane, outlook.LowerLeftPane, parent.GetDominantPane());
			}
			finally
			{
				parent.Close();
				parent.Dispose();
			}
		}

		// A selection in one pane reaches the other panes of its set with the control holding it.
		[Fact]
		public void SelectionInAPaneReachesTheOtherPanesOfItsSet()
		{
			ListViewMultiPaneChildForm lister = new ListViewMultiPaneChildForm() { Text = "List" };
			PaneEventMonitoringChildMultiPaneForm monitor = new PaneEventMonitoringChildMultiPaneForm();
			ParentForm parent = new ParentForm(new TwoQuadrantMultiPaneSet("Set", lister, monitor));
			try
			{
				parent.Show();
				Application.DoEvents();
				// Two items are added; selecting the second raises one Selection_Changed event,
				// which the monitor pane records.
				lister.AddItem(null, -1, "alpha", null, "a");
				lister.AddItem(null, -1, "beta", null, "b");
				ListBox events = monitor.Controls.OfType<ListBox>().Single();
				// Drops the events recorded while showing the window and adding items, so only the
				// selection's event is searched for.
				events.Items.Clear();
				lister.TheListView.Items[1].Selected = true;
				PaneEventArgs selection = events.Items.Cast<PaneEventArgs>().Single(e => e.EventType == PaneEventType.Selection_Changed);
				Assert.Same(lister, selection.Sender);
				Assert.Same(lister.TheListView, selection.AssociatedControl);
				// The listed text is the event's ToString: the event type in upper case and the
				// sender's type name.
				Assert.Equal("SELECTION_CHANGED from 'ListViewMultiPaneChildForm'", events.Items[events.Items.IndexOf(selection)].ToString());
			}
			finally
			{
				parent.Close();
				parent.Dispose();
			}
		}
			/// <summary>
			/// Records each callback as text, so the test can check which callbacks ran and in what
			/// order.
			/// </summary>
			class RecordingPanel : PanelBase
		{
			public System.Collections.Generic.List<string> Calls = new System.Collections.Generic.List<string>();
			public override void OnUpdateParentFormMenus(bool isDominant) { Calls.Add("menus " + isDominant); }
			public override void OnUpdateParentFormToolbars(bool isDominant) { Calls.Add("toolbars " + isDominant); }
			/// <summary>
			/// OriginalSender carries the clicked item, so its text shows which menu item or button
			/// was pressed.
			/// </summary>
			public override void OnPaneMenuItemClicked(IMultiPaneForm sender, PaneEventArgs e) { Calls.Add("menu " + ((ToolStripItem)e.OriginalSender).Text); }
			public override void OnPaneButtonClicked(IMultiPaneForm sender, PaneEventArgs e) { Calls.Add("button " + ((ToolStripItem)e.OriginalSender).Text); }
		}

		class MenuParentForm : ParentMultiPaneFormBase
		{
			public ToolStripMenuItem Save = new ToolStripMenuItem("Save");
			public ToolStripButton Print = new ToolStripButton("Print");
			/// <summary>
			/// Wires the added menu item and button to the base's click handlers, which the test
			/// expects to pass each click on to the panels.
			/// </summary>
			public MenuParentForm(params MultiPaneSetBase[] sets) : base(sets)
			{
				MenuStrip menu = new MenuStrip();
				menu.Items.Add(Save);
				ToolStrip strip = new ToolStrip();
				strip.Items.Add(Print);
				Controls.AddRange(new Control[] { menu, strip });
				Save.Click += OnMenuItemClicked;
				Print.Click += OnButtonClicked;
			}
		}

		// The panels of a pane hear when it takes or loses the dominance (to set the window's menus and
		// tool bars) and the window's menu and button clicks.
		[Fact]
		public void PanelsHearTheirPanesDominanceAndTheWindowsClicks()
		{
			RecordingPanel panel = new RecordingPanel();
			ChildMultiPaneFormBase withPanel = Pane("With panel"), other = Pane("Other");
			withPanel.Controls.Add(panel);
			MenuParentForm parent = new MenuParentForm(new TwoQuadrantMultiPaneSet("Set", withPanel, other));
			try
			{
				parent.Show();
				Application.DoEvents();
				// On show, the panel's pane becomes dominant, so the panel is asked to set menus
				// and then tool bars with true.
				Assert.Equal(new[] { "menus True", "toolbars True" }, panel.Calls);
				panel.Calls.Clear();
				// Making the other pane dominant tells this panel it lost dominance, in the same
				// menus-then-toolbars order.
				other.SetMultiPaneDominance(true);
				Assert.Equal(new[] { "menus False", "toolbars False" }, panel.Calls);
				panel.Calls.Clear();
				parent.Save.PerformClick();
				parent.Print.PerformClick();
				// Clicks still reach the panel even though its pane is no longer dominant.
				Assert.Equal(new[] { "menu Save", "button Print" }, panel.Calls);
			}
			finally
			{
				parent.Close();
				parent.Dispose();
			}
		}
			// A user separates a pane from its right-click menu, merges it back with the place holder's
		// button, and separates and merges it again from the menu.
		[Fact]
		public void PaneSeparatesFromItsMenuAndMergesBackFromThePlaceHolder()
		{
			ChildMultiPaneFormBase left = Pane("Left"), right = Pane("Right");
			ParentForm parent = new ParentForm(new TwoQuadrantMultiPaneSet("Set", left, right));
			try
			{
				parent.ClientSize = new Size(800, 600);
				parent.Show();
				Application.DoEvents();
				// The first item of the pane's context menu toggles separation, and its text
				// follows the state.
				MenuItem separate = right.ContextMenu.MenuItems[0];
				Assert.Equal("Separate from Frame", separate.Text);
				separate.PerformClick();
				Assert.True(right.IsSeparatedFromFrame);
				Assert.Equal("Move Back into Frame", separate.Text);
				Form placeHolder = parent.GetPane("Set", "Right");
				Assert.IsType<SeparatedChildPanePlaceHolderPane>(placeHolder);

				// The placeholder's only button sits one level down, inside one of its child
				// controls.
				placeHolder.Controls.Cast<Control>().SelectMany(c => c.Controls.OfType<Button>()).Single().PerformClick();
				Application.DoEvents();
				Assert.False(right.IsSeparatedFromFrame);
				Assert.Equal("Separate from Frame", separate.Text);
				Assert.Same(right, parent.GetPane("Set", "Right"));

				separate.PerformClick();
				// Clicking the same menu item again separates the pane once more, and a further
				// click brings it back into its quadrant.
				Assert.False(right.MdiParent == parent);
				separate.PerformClick();
				Application.DoEvents();
				Assert.Same(parent, right.MdiParent);
				AssertTwoQuadrants(parent, left, right);
			}
			finally
			{
				parent.Close();
				parent.Dispose();
			}
		}
	}
}
