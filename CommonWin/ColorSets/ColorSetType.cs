/*
 * Color set choices a control can report; Off is zero, the default.
 */
namespace CommonWin.ColorSets {
	public enum ColorSetType {
		Off = 0, 
		
		Default, 
		
		Disabled, 
		
		Required, 
		
		LikeLabel, 
		
		LikeTextBox, 
		
		ControlPopup
   }
}
