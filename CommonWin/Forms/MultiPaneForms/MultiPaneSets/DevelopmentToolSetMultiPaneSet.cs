/*
 * A fixed development pane set named "Development Use (Only)". Its lower left is a button list
 * that auto-loads navigated pane sets, its upper left is a list view that auto-loads navigated
 * panes, and its right area holds two testing panes.
 */
using System.Windows.Forms;

using Common.Util;
using Common.Logging;

using CommonWin.Forms.MultiPaneForms.ChildForms;
using CommonWin.Forms.MultiPaneForms.ChildForms.NavigationPanes;


namespace CommonWin.Forms.MultiPaneForms.MultiPaneSets
{
	/***********************************************************************************/
	public class DevelopmentToolSetMultiPaneSet : OutlookStyleButtonListThreeQuadrantNavigatedPaneSet
	{
		/*******************************************************************/
		public DevelopmentToolSetMultiPaneSet()
		: base(	"Development Use (Only)",
				new VerticalToolStripButtonListNavigationPane() ,
				new ListViewNavigationPane(),
				new ChildMultiPaneFormBase[]
					 {	new VisualModesTestingChildPane()
					 ,	new PaneEventMonitoringChildMultiPaneForm()
					 }
			  )
		{
			// Reached through GetTheRealPane on LowerLeftPane, which was filled with the
			// VerticalToolStripButtonListNavigationPane passed above.
			this.NavigatedPaneSetSelector.AutoLoadType 
				= NavigationPaneAutoLoadType.NavigatedPaneSets;

			this.NavigatedPaneSelector.AutoLoadType
				= NavigationPaneAutoLoadType.NavigatedPanes;
		}

		/*******************************************************************/
		public ListViewNavigationPane    NavigatedPaneSelector
		{
			// A direct cast of UpperLeftPane, which holds only while that slot keeps a
			// ListViewNavigationPane.
			get	{return (ListViewNavigationPane)this.UpperLeftPane;	}
		}
	}
}
