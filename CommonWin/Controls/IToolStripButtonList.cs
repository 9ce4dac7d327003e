/*
 * Contract for a toolstrip button collection: remove a button, read or replace its descriptors,
 * get the checked one, filter descriptors or tag values by tag type, and raise a check-changed
 * event.
 */
using System;
using CommonWin.Controls.Standard;

namespace CommonWin.Controls {
	public interface IToolStripButtonList {
		void Remove(ImageClickToolStripButton btn);
		ToolStripButtonDescriptionBase[] GetButtonDescriptors();
		void SetButtonDescriptors(ToolStripButtonDescriptionBase[] descriptors);
		ToolStripButtonDescriptionBase GetCheckedDescriptor();
		ToolStripButtonDescriptionBase[] GetDescriptorsWithTagsOfType(Type typeToLookFor);
		object[] GetTagValuesOfType(Type typeToLookFor);
		
		void GenerateButtonCheckChangedEvent();
   }
}
