/*
 * Keeps the upper left navigation pane's selection in step with which right pane is dominant. Each
 * constructor hands the right panes to the base set and then registers them as navigated items in
 * the upper left pane. After the base class changes dominance, either by tag value or by a
 * dominance flag, the matching item is selected in that pane. NavigatedPaneSelector is the one
 * route to the upper left pane, so both overrides depend on the base class having stored it during
 * construction.
 */
using Common.Logging;
using CommonWin.Forms.MultiPaneForms.ChildForms;
using CommonWin.Forms.MultiPaneForms.ChildForms.NavigationPanes;

namespace CommonWin.Forms.MultiPaneForms.MultiPaneSets
{
	/// <summary>
	/// Three quadrant pane set whose upper left navigation pane selects among the right panes.
	/// </summary>
	public class OutlookStyleThreeQuadrantNavigatedPaneSet
		: OutlookStyleButtonListThreeQuadrantNavigatedPaneSet
	{
		#region constructors and initializers

		/// <summary>
		/// Supplies a new ListViewNavigationPane as the upper left selector when the caller does
		/// not provide one.
		/// </summary>
		public OutlookStyleThreeQuadrantNavigatedPaneSet( string paneSetName, VerticalToolStripButtonListNavigationPaneBase buttonListNavigationPane, ChildMultiPaneFormBase[] rightPanes )
			: base( paneSetName, buttonListNavigationPane, new ListViewNavigationPane(), rightPanes )
		{
			// Runs after the base constructor has stored the upper left pane, which
			// NavigatedPaneSelector reads back.
			NavigatedPaneSelector.AddNavigatedItems( rightPanes );
		}

		public OutlookStyleThreeQuadrantNavigatedPaneSet( string paneSetName, VerticalToolStripButtonListNavigationPaneBase buttonListNavigationPane,  NavigationPaneBase upperLeftNavigationPane, ChildMultiPaneFormBase[] rightPanes )
			: base( paneSetName, buttonListNavigationPane, upperLeftNavigationPane, rightPanes )
		{
			NavigatedPaneSelector.AddNavigatedItems( rightPanes );
		}
		#endregion

		
		/// <summary>
		/// Casts UpperLeftPane to NavigationPaneBase, so the upper left pane must derive from that
		/// type.
		/// </summary>
		protected NavigationPaneBase NavigatedPaneSelector
		{
			get
			{
				return (NavigationPaneBase)UpperLeftPane;
			}
		}

		protected override void OnDominanceSetTo(object tagValue)
		{
			// The base class updates dominance first; the navigation pane then selects the item
			// whose tag equals tagValue.
			base.OnDominanceSetTo (tagValue);
			NavigationPaneBase navigationPane = NavigatedPaneSelector;
			if( navigationPane != null )
			{
				navigationPane.SetSelectionByTagValue(tagValue);
			}
		}

		public override void SetMultiPaneDominance(bool isDominant)
		{
			base.SetMultiPaneDominance (isDominant);

			NavigationPaneBase navigationPane = NavigatedPaneSelector;
			Logs.Dbg.Log(navigationPane, this, "SetMultiPaneDominance", "No navigation pane found" );
			if( navigationPane != null )
			{
				// The dominant pane itself is used as the tag value, because the right panes were
				// registered as the navigated items.
				ChildMultiPaneFormBase dominantPane = DominantPane();
				Logs.Dbg.Log(dominantPane, this, "SetMultiPaneDominance", "No dominant pane found" );
				if(dominantPane != null)
				{
					navigationPane.SetSelectionByTagValue(dominantPane);
				}
			}
		}
	}
}
