using CommonWin.Forms.MultiPaneForms.ChildForms;
using CommonWin.Forms.MultiPaneForms.ChildForms.NavigationPanes;

namespace CommonWin.Forms.MultiPaneForms.MultiPaneSets
{
	/// <summary>
	/// Test pane set with a single event monitoring pane on the right.
	/// </summary>
	public class TestOutlookStyleThreeQuadrantNavigatedPaneSet
		:OutlookStyleThreeQuadrantNavigatedPaneSet
	{
		/// <summary>
		/// Each pane set gets a newly created event monitoring form as its only child pane.
		/// </summary>
		public TestOutlookStyleThreeQuadrantNavigatedPaneSet(string paneSetName, VerticalToolStripButtonListNavigationPaneBase buttonListNavigationPane )
			:base(paneSetName, buttonListNavigationPane, new ChildMultiPaneFormBase[]{new PaneEventMonitoringChildMultiPaneForm()} )
		{
		}
	}
}
