/*
 * Kinds of pane events; Unknown is zero, so an unset value reads as Unknown.
 */
namespace CommonWin.Forms.MultiPaneForms.ChildForms {
	public enum PaneEventType {
		Unknown = 0, 
		
		Navigation_Changed, 
		
		MenuItem_Clicked, 
		
		Button_Clicked, 
		
		Selection_Changed, 
		
		Resized
   }
}
