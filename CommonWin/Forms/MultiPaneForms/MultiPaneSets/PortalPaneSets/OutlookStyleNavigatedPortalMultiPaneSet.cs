using System.Windows.Forms;

using Common.Util;
using Common.Logging;
using CommonWin.Forms.MultiPaneForms.ChildForms;
using CommonWin.Forms.MultiPaneForms.ChildForms.NavigationPanes;

namespace CommonWin.Forms.MultiPaneForms.MultiPaneSets.PortalPaneSets
{
	/// <summary>
	/// Adds no behavior of its own; only derived types can call the protected constructor, which
	/// passes all four groups straight through.
	/// </summary>
	public class OutlookStyleNavigatedPortalMultiPaneSet : FourQuadrantPortalMultiPaneSet
	{
		/// <summary>
		/// Non-public constructor so that object creation and initialization can be 
		/// handled in a consistent manner by the SetManager interface.
		/// </summary>
		protected OutlookStyleNavigatedPortalMultiPaneSet(string paneSetName, ChildMultiPaneFormBase[] topPanes,
			ChildMultiPaneFormBase[] leftPanes, ChildMultiPaneFormBase[] rightPanes,
			ChildMultiPaneFormBase[] bottomPanes) : 
			base( paneSetName, topPanes, leftPanes, rightPanes, bottomPanes)
		{
		}
	}
}
