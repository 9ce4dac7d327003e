/*
 * Auto-load choices: none, panes, pane sets, or both in either order; None is zero.
 */
namespace CommonWin.Forms.MultiPaneForms.ChildForms.NavigationPanes {
	public enum NavigationPaneAutoLoadType {
		None, 
		
		NavigatedPanes, 
		
		NavigatedPaneSets, 
		
		NavigatedPanesThenNavigatedPaneSets, 
		
		NavigatedPaneSetsThenNavigatedPanes
   }
}
