/*
 * Control edges; None is zero, so an unset value means no edge.
 */
namespace CommonWin.Util {
	public enum ControlEdge {
		None = 0, 
		
		Top, 
		
		Left, 
		
		Bottom, 
		
		Right
   }
}
