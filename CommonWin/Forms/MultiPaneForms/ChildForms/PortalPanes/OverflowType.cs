/*
 * Overflow direction enum, a distinct type from the same-named one in
 * CommonWin.Controls.PortalPanels.
 */
namespace CommonWin.Forms.MultiPaneForms.ChildForms.PortalPanes {
	public enum OverflowType {
		Vertically, 
		
		Horizontally
   }
}
