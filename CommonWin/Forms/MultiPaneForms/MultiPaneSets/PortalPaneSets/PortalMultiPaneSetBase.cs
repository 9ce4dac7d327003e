/*
 * An abstract pane set for portal layouts. Both constructors simply pass the set name, and an
 * optional initial pane array, through to MultiPaneSetBase.
 */
using CommonWin.Forms.MultiPaneForms.MultiPaneSets;
using CommonWin.Forms.MultiPaneForms.ChildForms.NavigationPanes;
using CommonWin.Forms.MultiPaneForms.ChildForms.PortalPanes;
using CommonWin.Forms.MultiPaneForms.ChildForms;

namespace CommonWin.Forms.MultiPaneForms.MultiPaneSets.PortalPaneSets {
	public abstract class PortalMultiPaneSetBase : CommonWin.Forms.MultiPaneForms.MultiPaneSets.MultiPaneSetBase {
		protected PortalMultiPaneSetBase(string paneSetName) :
			base(paneSetName) {
		}

		protected PortalMultiPaneSetBase(string paneSetName, ChildMultiPaneFormBase[] panes) :
			base(paneSetName, panes) {
		}
	}
}
