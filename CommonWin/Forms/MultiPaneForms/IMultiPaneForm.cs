/*
 * Extends the multi-pane entity contract with access to the owning pane set and the parent form.
 */
using CommonWin.Forms.MultiPaneForms.MultiPaneSets;
using CommonWin.Forms.MultiPaneForms.ParentForms;

namespace CommonWin.Forms.MultiPaneForms {
	public interface IMultiPaneForm : IMultiPaneEntity {
		MultiPaneSetBase GetParentPaneSet();
		ParentMultiPaneFormBase GetParentForm();
   }
}
