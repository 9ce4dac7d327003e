/*
 * Two orientation choices; Horizontal is first, so it is the zero default.
 */
namespace CommonWin.Util {
	public enum ControlAlignment {
		Horizontal, 
		
		Vertical
   }
}
