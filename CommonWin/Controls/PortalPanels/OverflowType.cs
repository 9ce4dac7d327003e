/*
 * Two overflow directions, vertical or horizontal; Vertically is the zero default.
 */
namespace CommonWin.Controls.PortalPanels {
	public enum OverflowType {
		Vertically, 
		
		Horizontally
   }
}
