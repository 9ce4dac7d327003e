/*
 * A three-quadrant pane set whose lower-left pane is a vertical tool-strip button list used to
 * choose navigated pane sets. The constructor puts the button list in the lower-left slot of the
 * base. AddNavigatedPaneSet, OnDominanceSetTo and SetMultiPaneDominance all go through
 * NavigatedPaneSetSelector to add or select buttons. The upper-left layout is overridden so that
 * the upper-left pane fills the height the button list leaves free.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using Common.Logging;
using Common.Util;

using CommonWin.Forms.MultiPaneForms.ChildForms;
using CommonWin.Forms.MultiPaneForms.ChildForms.NavigationPanes;


namespace CommonWin.Forms.MultiPaneForms.MultiPaneSets
{
	/********************************************************************************
	 * OutlookStyleButtonListThreeQuadrantNavigatedPaneSet
	 * -----------------------------------------------------
	 * 
	 * A type of OutlookStyleThreeQuadrantPositioningPaneSet that is layed out in the
	 * same manner as Microsoft Outlook.  The only difference between this set and base
	 * set that it inherits from is that it uses a VerticalToolStripButtonListNavigationPaneBase
	 * as its lower left pane, through which the navigated pane sets are selected.
	 * 
	 * 
	 */
	public class OutlookStyleButtonListThreeQuadrantNavigatedPaneSet
		 :	OutlookStyleThreeQuadrantPositioningPaneSet
	{
		/*******************************************************************/
		public OutlookStyleButtonListThreeQuadrantNavigatedPaneSet(	
			String	paneSetName,
			VerticalToolStripButtonListNavigationPaneBase  buttonListNavigationPane
		,	ChildMultiPaneFormBase upperLeftPane
		,	ChildMultiPaneFormBase[]  rightPanes
		)
			 :	base(paneSetName, upperLeftPane, buttonListNavigationPane, rightPanes)
		{
		}

		/*******************************************************************/
		public VerticalToolStripButtonListNavigationPaneBase  NavigatedPaneSetSelector
		{
			get	
			{
				// The cast throws InvalidCastException if the resolved lower-left pane is not a
				// VerticalToolStripButtonListNavigationPaneBase.
				return (VerticalToolStripButtonListNavigationPaneBase)GetTheRealPane(LowerLeftPane);	
			}
		}

		/*******************************************************************/
		public virtual void AddNavigatedPaneSet(MultiPaneSetBase paneSet)
		{
			Logs.Dbg.Log(paneSet, this, "AddNavigatedPane", "No pane set provided" );
			// A null pane set is ignored.
			if(paneSet != null)
			{
				VerticalToolStripButtonListNavigationPaneBase aNavigatedPaneSetSelector
						= this.NavigatedPaneSetSelector;
				Logs.Dbg.Log(aNavigatedPaneSetSelector, this, "AddNavigatedPaneSet", "No ToolStripButtonList navigation pane found" );
				if(aNavigatedPaneSetSelector != null)
				{
					// Adds the set as a navigated item of the button list.
					aNavigatedPaneSetSelector.AddNavigatedItem(paneSet);
				}
			}
		}

		/*******************************************************************/
		protected override void OnDominanceSetTo(object tagValue)
		{
			VerticalToolStripButtonListNavigationPaneBase aNavigatedPaneSetSelector = this.NavigatedPaneSetSelector;
			
			if(aNavigatedPaneSetSelector != null)
			{
				// Keeps the button list's selection in step with whichever tag value became
				// dominant.
				aNavigatedPaneSetSelector.SetSelectionByTagValue(tagValue);
			}
		}

		/*******************************************************************/
		protected override void MoveUpperLeftPaneToFitWithin(Rectangle parentRect)
		{
			Logs.Dbg.Log(parentRect, this, "MoveUpperLeftPaneToFitWithin", "No parent client area rectangle provided" );
			Logs.Dbg.Log(UpperLeftPane, this, "MoveUpperLeftPaneToFitWithin", "No upper left pane found" );

			if(UpperLeftPane != null)
			{
				int x = 0;
				int y = 0;

				int width = UpperLeftPane.PreferredWidth();
				// A negative preferred width falls back to a percentage of the parent. For
				// example, an 800-pixel parent at 25% gives a width of 200.
				if(width < 0)
				{
					width = (int)((float)parentRect.Width * this.FirstVerticalBarPercentage / 100) ;
				}
				// The upper-left pane gets the full parent height, not the percentage height used
				// by the base class, and the lower-left height is then taken off.
				int height = parentRect.Height;
				if(LowerLeftPane != null)
				{
					VerticalToolStripButtonListNavigationPaneBase aNavigatedPaneSetSelector = this.NavigatedPaneSetSelector;
					// The buttons are fitted first, so the LowerLeftPane.Height subtracted below
					// is the height after resizing. For example, a 600 parent and a 150 button
					// list leave 450.
					aNavigatedPaneSetSelector.ResizeButtonListToFitButtons();

					height = height - LowerLeftPane.Height;
				}
				Rectangle destRect = new Rectangle(x, y, width, height);
				UpperLeftPane.MovePaneToFitWithin(destRect);
			}
		}

		/*******************************************************************/
		public override void SetMultiPaneDominance(Boolean isDominant)
		{
			// The base runs first; then the button list selects the entry whose tag is this set.
			base.SetMultiPaneDominance (isDominant);

			VerticalToolStripButtonListChildMultiPaneFormBase nxPane = this.NavigatedPaneSetSelector;
			Logs.Dbg.Log(nxPane, this, "SetMultiPaneDominance", "No button list found" );
			if(nxPane != null)
			{
				nxPane.SetSelectionByTagValue(this);
			}
		}
	}
}
