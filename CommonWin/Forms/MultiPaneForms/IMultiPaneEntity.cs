/*
 * Contract for multi-pane items: a title, an image key, and whether navigation controls show them.
 */
namespace CommonWin.Forms.MultiPaneForms {
	public interface IMultiPaneEntity {
		string GetTitle();
		string GetImageKey();
		bool ShowInNavigationControls();
   }
}
