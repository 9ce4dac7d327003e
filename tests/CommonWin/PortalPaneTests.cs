/*
 * Exercises the portal pane family in live WinForms windows: four-quadrant pane sets inside a
 * multi-pane parent form, single portal panes that fold to their title, indicator panes,
 * panel-hosting panes, and the config item set that keeps panel placement. Each window test builds
 * its panes, hands them to a set, shows the parent and pumps messages with Application.DoEvents
 * before reading positions, then closes and disposes it in finally. Layout is checked through
 * relations between neighbours, mostly a 5-pixel spacing, rather than absolute sizes. The config
 * test instead writes panel placement to a temporary XML file and reads it back through a fresh
 * item set.
 */
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Common.Config;
using Common.Config.Adapters;
using CommonWin.Config.Items;
using CommonWin.Controls;
using CommonWin.Controls.PortalPanels;
using CommonWin.Forms;
using CommonWin.Forms.MultiPaneForms.ChildForms;
using CommonWin.Forms.MultiPaneForms.ChildForms.PortalPanelPanes;
using CommonWin.Forms.MultiPaneForms.ChildForms.PortalPanes;
using CommonWin.Forms.MultiPaneForms.MultiPaneSets;
using CommonWin.Forms.MultiPaneForms.MultiPaneSets.PortalPaneSets;
using CommonWin.Forms.MultiPaneForms.ParentForms;
using CommonWin.Util;
using Xunit;

namespace Tests.CommonWin
{
	public class PortalPaneTests
	{
		/// <summary>
		/// Fixes the client area at 800x600 so the layouts asserted below are computed against the
		/// same space on each run.
		/// </summary>
		class ParentForm : ParentMultiPaneFormBase
		{
			public ParentForm(params MultiPaneSetBase[] sets) : base(sets) { ClientSize = new Size(800, 600); }
		}

		/// <summary>
		/// The set is named "Portal"; the second test brings it forward by that name.
		/// </summary>
		class PortalSet : FourQuadrantPortalMultiPaneSet
		{
			public PortalSet(ChildMultiPaneFormBase[] top, ChildMultiPaneFormBase[] left, ChildMultiPaneFormBase[] right, ChildMultiPaneFormBase[] bottom)
				: base("Portal", top, left, right, bottom) { }
		}

		static PortalPaneBase Portal(string title) { return new PortalPaneBase() { Text = title }; }

		// Top and bottom panes span the window; the left and right columns line up under them,
		// the middle gap between; a closed pane's place is taken by the one below it.
		[Fact]
		public void PortalSetLaysOutItsPanesInFourQuadrants()
		{
			PortalPaneBase top = Portal("Top"), left1 = Portal("Left 1"), left2 = Portal("Left 2"), right = Portal("Right"), bottom = Portal("Bottom");
			PortalSet set = new PortalSet(new[] { top }, new[] { left1, left2 }, new[] { right }, new[] { bottom });
			ParentForm parent = new ParentForm(set);
			try
			{
				parent.Show();
				// Lets the layout work queued by Show run before any position is read.
				Application.DoEvents();
				Assert.Equal(new Point(5, 5), top.Location);
				Assert.Equal(top.Bottom + 5, left1.Top);
				Assert.Equal(left1.Bottom + 5, left2.Top);
				Assert.Equal(left1.Top, right.Top);
				Assert.Equal(top.Left, left1.Left);
				Assert.Equal(top.Right, right.Right);
				// The middle gap between the columns starts at 5, the same as the outer margin and
				// the vertical spacing.
				Assert.Equal(5, right.Left - left1.Right);
				Assert.Equal(left2.Bottom + 5, bottom.Top);
				Assert.Equal(top.Bounds.Width, bottom.Bounds.Width);

				Form background = set.Panes().OfType<BackgroundMultiPaneChildForm>().Single();
				// A point 2 pixels below the top pane lies in the gap between panes, and there the
				// hit child is the set's background form, so the background sits behind the panes
				// and shows through the gaps.
				Assert.Same(background, parent.Controls.OfType<MdiClient>().Single().GetChildAtPoint(new Point(top.Left + 10, top.Bottom + 2)));

				// The new gap takes effect at once, with no DoEvents, and the right column keeps
				// its right edge in line with the top pane.
				set.MiddleGap = 25;
				Assert.Equal(25, right.Left - left1.Right);
				Assert.Equal(top.Right, right.Right);

				// Recorded before closing so the next pane can be shown to move up into exactly
				// this place.
				int left1Top = left1.Top;
				left1.Close();
				Application.DoEvents();
				Assert.Equal(left1Top, left2.Top);
				Assert.Equal(left2.Bottom + 5, bottom.Top);
			}
			finally
			{
				parent.Close();
				parent.Dispose();
			}
		}

		// Behind a window's other set, the portal set's background still fills the pane area from its top, with no scrolling.
		[Fact]
		public void PortalSetBackgroundFillsTheAreaWhenNotTheFirstSet()
		{
			// Null stands for an empty bottom quadrant.
			PortalSet set = new PortalSet(new[] { Portal("Top") }, new[] { Portal("Left") }, new[] { Portal("Right") }, null);
			ParentForm parent = new ParentForm(new TwoQuadrantMultiPaneSet("Other", new ChildMultiPaneFormBase(), new ChildMultiPaneFormBase()), set);
			try
			{
				parent.Show();
				// Brings the second set, the portal one, in front of the first by its name.
				parent.SetMultiPaneDominance("Portal");
				Application.DoEvents();
				MdiClient area = parent.Controls.OfType<MdiClient>().Single();
				Form background = set.Panes().OfType<BackgroundMultiPaneChildForm>().Single();
				Assert.Equal(0, background.Top);
				// The message shows both rectangles if the background spills out of the area.
				Assert.True(area.ClientRectangle.Contains(background.Bounds), background.Bounds + " in " + area.ClientRectangle);
			}
			finally
			{
				parent.Close();
				parent.Dispose();
			}
		}

		[Fact]
		public void PortalPaneFoldsToItsTitleAndUnfolds()
		{
			PortalPaneBase pane = Portal("Pane");
			int folds = 0;
			try
			{
				pane.Show();
				// Subscribed after Show, so the count covers only the two changes made below.
				pane.FullDisplayChanged += delegate { folds++; };
				int height = pane.Height;
				pane.FullDisplay = false;
				// Folded, the client area shrinks to at most one pixel, leaving only the title
				// bar.
				Assert.True(pane.ClientSize.Height <= 1);
				Assert.Equal(1, folds);
				pane.FullDisplay = true;
				Assert.Equal(height, pane.Height);
				Assert.Equal(2, folds);
			}
			finally
			{
				pane.Dispose();
			}
		}

		// Indicators fill the pane's rows left to right and wrap before the right edge; a click is reported.
		[Fact]
		public void IndicatorPortalPaneLaysOutAndReportsItsIndicators()
		{
			// At 150 wide, two indicators fit in a row and the third wraps to the next one.
			IndicatorPortalPane pane = new IndicatorPortalPane() { Text = "Lights", Width = 150 };
			Indicator clicked = null;
			pane.IndicatorClicked += (sender, e) => clicked = e.Indicator;
			try
			{
				pane.Indicators = new[] { new IndicatorDescription("a", "A", "a"), new IndicatorDescription("b", "B", "b"), new IndicatorDescription("c", "C", "c") };
				// Sorted by row, then column, so the checks do not depend on the order of the
				// Controls collection.
				Control[] lights = pane.Controls.Cast<Control>().OrderBy(c => c.Top).ThenBy(c => c.Left).ToArray();
				Assert.Equal(3, lights.Length);
				Assert.Equal(new Point(4, 4), lights[0].Location);
				Assert.Equal(new Point(lights[0].Right + 4, 4), lights[1].Location);
				Assert.Equal(new Point(4, lights[0].Bottom + 4), lights[2].Location);
				Assert.True(lights[1].Right + 4 <= pane.Width);

				// With horizontal overflow all three indicators share one row at top 4, still 4
				// apart.
				pane.Overflow = global::CommonWin.Forms.MultiPaneForms.ChildForms.PortalPanes.OverflowType.Horizontally;
				lights = pane.Controls.Cast<Control>().OrderBy(c => c.Left).ToArray();
				Assert.Equal(new[] { 4, 4, 4 }, lights.Select(c => c.Top));
				Assert.Equal(lights[1].Right + 4, lights[2].Left);

				Indicator b = pane.Controls.OfType<Indicator>().Single(i => i.Left == lights[1].Left);
				// OnClick is not public, so it is called through reflection to raise the click as
				// a user would; the pane must pass the same indicator to IndicatorClicked.
				b.GetType().GetMethod("OnClick", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(b, new object[] { System.EventArgs.Empty });
				Assert.Same(b, clicked);
			}
			finally
			{
				pane.Dispose();
			}
		}

		/// <summary>
		/// Exposes the panels base with a fixed title so it can sit as a child pane in a set.
		/// </summary>
		class PanelsPane : VerticalFourQuadrantPortalPanelsMultiPaneChildFormBase
		{
			public PanelsPane(PortalPanelBase[] top, PortalPanelBase[] left, PortalPanelBase[] right, PortalPanelBase[] bottom) : base(top, left, right, bottom) { Text = "Panels"; }
		}

		static PortalPanelBase Panel(string title) { return new PortalPanelBase() { Title = title }; }

		// The panels pane lays its portal panels out in four quadrants; folding them all moves the
		// lower ones up, and a closed panel leaves the layout.
		[Fact]
		public void PortalPanelsPaneLaysOutFoldsAndClosesItsPanels()
		{
			PortalPanelBase top = Panel("Top"), left = Panel("Left"), right = Panel("Right"), bottom = Panel("Bottom");
			PanelsPane pane = new PanelsPane(new[] { top }, new[] { left }, new[] { right }, new[] { bottom });
			// The panels pane is hosted beside a plain "List" child in a two-quadrant set.
			ParentForm parent = new ParentForm(new TwoQuadrantMultiPaneSet("Set", new ChildMultiPaneFormBase() { Text = "List" }, pane));
			try
			{
				parent.Show();
				Application.DoEvents();
				Assert.Equal(new Point(5, 5), top.Location);
				Assert.Equal(top.Bottom + 5, left.Top);
				Assert.Equal(left.Top, right.Top);
				Assert.Equal(5, right.Left - left.Right);
				Assert.Equal(top.Right, right.Right);
				Assert.Equal(left.Bottom + 5, bottom.Top);
				pane.MiddleGap = 21;
				Assert.Equal(21, right.Left - left.Right);
				Assert.Same(right, pane.GetPanelByTitle("Right"));

				int height = left.Height;
				// Folding the pane folds its panels; the bottom panel then follows the shorter
				// left one, still 5 below.
				pane.FullDisplay = false;
				Assert.True(left.Height < height);
				Assert.Equal(left.Bottom + 5, bottom.Top);

				// With the left panel gone, the bottom panel sits 5 below the right one, the only
				// panel left in the middle row.
				pane.Remove(left);
				Assert.Null(pane.GetPanelByTitle("Left"));
				Assert.Equal(right.Bottom + 5, bottom.Top);
			}
			finally
			{
				parent.Close();
				parent.Dispose();
			}
		}

		// The configurable item set keeps which panels stand in which quadrant.
		[Fact]
		public void ConfigItemSetKeepsThePanelsOfEachQuadrant()
		{
			// Restored in finally, since the test changes the product name and configuration
			// interface for the whole process.
			WinTestState state = new WinTestState();
			string file = Path.GetTempFileName();
			// GetTempFileName creates the file; deleting it leaves a unique path with no file, so
			// the first adapter starts empty.
			File.Delete(file);
			FormBase form = new FormBase() { Text = "Portal Form" };
			try
			{
				ApplicationHelper.SetProductName("Portal Test");
				Configuration.SetInterface(new XmlFileConfigurationAdapter(file));
				ConfigurableVerticalFourQuadrantPortalPanelsMultiPaneChildFormConfigItemSet items = new ConfigurableVerticalFourQuadrantPortalPanelsMultiPaneChildFormConfigItemSet(form);
				PortalPanelBase hidden = Panel("Hidden");
				hidden.Visible = false;
				items.TopPanels = new[] { Panel("News") };
				items.LeftPanels = new[] { Panel("Mail"), hidden };
				// Written now, so the new adapter and item set below read these values back from
				// the file.
				items.PersistAllNow();

				Configuration.SetInterface(new XmlFileConfigurationAdapter(file));
				items = new ConfigurableVerticalFourQuadrantPortalPanelsMultiPaneChildFormConfigItemSet(form);
				Assert.Equal(new[] { "News" }, items.TopPanelDescriptors.Select(d => d.Title));
				Assert.Equal(new[] { "Mail", "Hidden" }, items.LeftPanelDescriptors.Select(d => d.Title));
				// Right panels were never set, so they come back as null rather than an empty
				// list.
				Assert.Null(items.RightPanelDescriptors);
				// The combined list runs top panels first, then left ones, each in its stored
				// order.
				Assert.Equal(new[] { "News", "Mail", "Hidden" }, items.AllPanelDescriptors.Select(d => d.Title));
				// A panel's hidden state survives the round trip along with its title.
				Assert.False(items.GetDescriptorByTitle("Hidden").Visible);
			}
			finally
			{
				state.Restore();
				form.Dispose();
				File.Delete(file);
			}
		}
	}
}
