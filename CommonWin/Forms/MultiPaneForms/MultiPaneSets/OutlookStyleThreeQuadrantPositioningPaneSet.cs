using System;
using System.Windows.Forms;

using Common.Util;
using Common.Logging;

using CommonWin.Forms.MultiPaneForms.ChildForms;
using CommonWin.Forms.MultiPaneForms.ChildForms.NavigationPanes;

namespace CommonWin.Forms.MultiPaneForms.MultiPaneSets
{
	/********************************************************************************
	 * OutlookStyleThreeQuadrantPositioningPaneSet
	 * -----------------------------------------------------
	 * 
	 * A type of ThreeQuadrantMultiPaneSet that is layed out in the same manner as Microsoft
	 * Outlook.  It adds nothing to the base set that it inherits from; it serves as the
	 * base for the Outlook style navigated pane sets.
	 * 
	 */
	public class OutlookStyleThreeQuadrantPositioningPaneSet
		 :	ThreeQuadrantMultiPaneSet
	{
		/*******************************************************************/
		public OutlookStyleThreeQuadrantPositioningPaneSet(	
			String	paneSetName,
			ChildMultiPaneFormBase  upperLeftPane,
			ChildMultiPaneFormBase  lowerLeftPane,
			ChildMultiPaneFormBase[] rightPanes
		)
			 :	base(paneSetName, upperLeftPane, lowerLeftPane, rightPanes)
		{
		}


	}//*** END OF CLASS OutlookStyleThreeQuadrantPositioningPaneSet
}
