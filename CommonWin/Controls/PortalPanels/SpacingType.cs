/*
 * Two spacing choices, from the left or evenly on one line; FromLeft is the zero default.
 */
namespace CommonWin.Controls.PortalPanels {
	public enum SpacingType {
		FromLeft, 
		
		EvenlySpacedOnOneLine
   }
}
