/*
 * Lays out a pane set in three regions: an upper-left pane, a lower-left pane below it, and right
 * panes that fill the space to the right of the left column. The constructor registers the panes
 * and puts a TestMultiPaneChildForm in any slot left null or empty. It then makes the right panes
 * the navigated panes. MoveChildPanesToFitWithinExcept runs in a fixed order, because the
 * lower-left and right regions are measured from the upper-left pane's final size. OnChildMoved
 * pins the left panes to the left edge. ReplaceWith and AddNavigatedPane keep the private slot
 * fields in step with the base class.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using Common.Util;
using Common.Logging;

using CommonWin.Forms.MultiPaneForms.ChildForms;
using CommonWin.Forms.MultiPaneForms.ChildForms.NavigationPanes;

namespace CommonWin.Forms.MultiPaneForms.MultiPaneSets
{
	/********************************************************************************
	 * ThreeQuadrantMultiPaneSet
	 * -----------------------------------------------------
	 * 
	 * A set of children MultiPaneForms each of which have specialized positioning within
	 * the parent form.
	 * 
	 * The pane children assume a classic three quadrant layout 
	 * with the upper left and lower left panes being small list choosers, and the
	 * right most panes being large panes that will display the currently considered
	 * information as selected from one of the other child panes.
	 * 
	 */
	public class ThreeQuadrantMultiPaneSet : MultiPaneSetBase
	{
		/// <summary>
		/// The constructor guarantees a non-null value; ReplaceWith can later change it.
		/// </summary>
		private ChildMultiPaneFormBase   m_upperLeftPane;
		private ChildMultiPaneFormBase   m_lowerLeftPane;
		/// <summary>
		/// Right-hand panes; AddNavigatedPane appends to this array.
		/// </summary>
		private ChildMultiPaneFormBase[] m_rightPanes;

		/*******************************************************************/
		public ThreeQuadrantMultiPaneSet(	String	paneSetName,
											ChildMultiPaneFormBase  upperLeftPane,
											ChildMultiPaneFormBase  lowerLeftPane,
											ChildMultiPaneFormBase[] rightPanes
									  )
			 :	base(paneSetName, rightPanes)
		{
			// Both supplied panes are registered with the set before the null checks below.
			this.Add(upperLeftPane);
			this.Add(lowerLeftPane);
		
			Logs.Dbg.Log(upperLeftPane, this, "Constructor", "No upper left pane provided");
			// A missing upper-left pane is replaced by a TestMultiPaneChildForm, so the layout
			// code always has a pane to measure.
			if(upperLeftPane != null)
			{
				m_upperLeftPane = upperLeftPane;
			}
			else
			{
				m_upperLeftPane = new TestMultiPaneChildForm();
				this.Add(m_upperLeftPane);
			}
		
			Logs.Dbg.Log(lowerLeftPane, this, "Constructor", "No lower left pane provided");
			if(lowerLeftPane != null)
			{
				m_lowerLeftPane = lowerLeftPane;
			}
			else
			{
				m_lowerLeftPane = new TestMultiPaneChildForm();
				this.Add(m_lowerLeftPane);
			}
		
			// A null or empty array is replaced by a single test pane.
			if(!this.EmptyArray(rightPanes))
			{
				m_rightPanes = rightPanes;
			}
			else
			{
				m_rightPanes 
					= new ChildMultiPaneFormBase[]
					{	new TestMultiPaneChildForm()
					};
				this.Add(m_rightPanes);
			}

			// The right panes double as the set's navigated panes.
			this.NavigatedPanes = m_rightPanes;
		}



		/*******************************************************************/
		public ChildMultiPaneFormBase  UpperLeftPane
		{
			get	{return m_upperLeftPane;}
		}

		/*******************************************************************/
		public ChildMultiPaneFormBase  LowerLeftPane
		{
			get	{return m_lowerLeftPane;}
		}

		/*******************************************************************/
		protected override void MoveChildPanesToFitWithinExcept(Rectangle parentRect, IMultiPaneForm[] exceptThese)
		{
			// The upper-left pane must be moved first, because both calls after it read its Width
			// and Height. An excluded pane keeps its current size, and the others are still laid
			// out from it.
			if(!this.Has(exceptThese, this.UpperLeftPane))
			{
				MoveUpperLeftPaneToFitWithin(parentRect);
			}
			if(!this.Has(exceptThese, this.LowerLeftPane))
			{
				MoveLowerLeftPaneToFitWithin(parentRect);
			}
			MoveRightPanesToFitWindow(parentRect, exceptThese);
		}

		/*******************************************************************/
		protected virtual void MoveUpperLeftPaneToFitWithin(Rectangle parentRect)
		{
			Logs.Dbg.Log(parentRect, this, "MoveUpperLeftPaneToFitWithin", "No parent client area rectangle provided" );
			Logs.Dbg.Log(m_upperLeftPane, this, "MoveUpperLeftPaneToFitWithin", "No upper left pane found" );

			if(m_upperLeftPane != null)
			{
				int x = 0;
				int y = 0;
				int width = m_upperLeftPane.PreferredWidth();
				if(width < 0)
				{
					// The int cast truncates. For example, a 1000 x 700 parent at 20% and 40%
					// gives 200 x 280.
					width = (int)((float)parentRect.Width * this.FirstVerticalBarPercentage / 100) ;
				}
				int height = m_upperLeftPane.PreferredHeight();
				if(height < 0)
				{
					height = (int)((float)parentRect.Height * this.FirstHorizontalBarPercentage / 100);
				}
				Rectangle destRect = new Rectangle(x, y, width, height);
				m_upperLeftPane.MovePaneToFitWithin(destRect);
			}
		}

		/*******************************************************************/
		protected virtual void MoveLowerLeftPaneToFitWithin(Rectangle parentRect)
		{
			Logs.Dbg.Log(parentRect, this, "MoveLowerLeftPaneToFitWithin", "No parent client area rectangle provided" );
			Logs.Dbg.Log(m_upperLeftPane, this, "MoveLowerLeftPaneToFitWithin", "No upper left pane found" );
			if(m_upperLeftPane != null)
			{
				Logs.Dbg.Log(m_lowerLeftPane, this, "MoveLowerLeftPaneToFitWithin", "No lower left pane found" );
				if(m_lowerLeftPane != null)
				{
					int x = 0;
					// Continuing the example: the lower-left pane starts at y 280, matches the
					// width of 200 and gets height 700 - 280 = 420.
					int y = m_upperLeftPane.Height;
					int width = m_upperLeftPane.Width;
					int height = parentRect.Height - m_upperLeftPane.Height;
					Rectangle destRect = new Rectangle(x, y, width, height);
					m_lowerLeftPane.MovePaneToFitWithin(destRect);
				}
			}
		}

		/*******************************************************************/
		protected virtual void MoveRightPanesToFitWindow(	Rectangle parentRect, 
															IMultiPaneForm[] exceptThese)
		{
			Logs.Dbg.Log(parentRect, this, "MoveRightPanesToFitWindow", "No parent client area rectangle provided" );
			// The right region starts at the upper-left pane's right edge. With a 1000 width and
			// an upper-left width of 200, it gets x 200 and width 800.
			int x = this.UpperLeftPane.Width;
			int y = 0;
			int width = parentRect.Width - this.UpperLeftPane.Width;
			int height = parentRect.Height;
			Rectangle destRect = new Rectangle(x, y, width, height);

			if(m_rightPanes != null)
			{
				foreach(ChildMultiPaneFormBase pane in m_rightPanes)
				{
					if(!this.Has(exceptThese, pane))
					{
						pane.MovePaneToFitWithin(destRect);
					}
				}
			}

			// A pane found in both m_rightPanes and NavigatedPanes is moved twice, to the same
			// rectangle.
			if(this.NavigatedPanes != null)
			{
				foreach(ChildMultiPaneFormBase navigatedPane in this.NavigatedPanes)
				{
					if(!this.Has(exceptThese, navigatedPane))
					{
						navigatedPane.MovePaneToFitWithin(destRect);
					}
				}
			}
		}
	
		/*******************************************************************/
		public override void  OnChildMoved(ChildMultiPaneFormBase child)
		{
			Logs.Dbg.Log(child, this, "OnChildMoved", "No child pane provided" );
			if(child != null)
			{
				Form aForm = child;
				// These are reference comparisons against the current slot occupants.
				if(aForm == UpperLeftPane)
				{
					// The upper-left pane is pinned to (0,0); the lower-left pane is pinned only
					// horizontally, and right panes are not constrained here.
					if(aForm.Left != 0)
					{
						aForm.Left = 0;
					}
					if(aForm.Top != 0)
					{
						aForm.Top = 0;
					}
				}
				else if(aForm == LowerLeftPane)
				{
					if(aForm.Left != 0)
					{
						aForm.Left = 0;
					}
				}
			}
		}

		/*******************************************************************/
		public override void ReplaceWith(	ChildMultiPaneFormBase  paneToBeReplaced, 
											ChildMultiPaneFormBase  paneToReplaceItWith)
		{
			// Every matching slot is updated, but within m_rightPanes only the first match is
			// replaced, because of the break.
			if(m_upperLeftPane == paneToBeReplaced)
			{
				this.m_upperLeftPane = paneToReplaceItWith;
			}
			if(m_lowerLeftPane == paneToBeReplaced)
			{
				this.m_lowerLeftPane = paneToReplaceItWith;
			}
			if(m_rightPanes != null)
			{
				int paneCount = this.m_rightPanes.Length;
				for(int i=0; i<paneCount; i++)
				{
					ChildMultiPaneFormBase pane = m_rightPanes[i];
					Logs.Dbg.Log(pane, this, "ReplaceWith", "No pane at "+i );
					if((pane != null) && (pane == paneToBeReplaced))
					{
						this.m_rightPanes[i] = paneToReplaceItWith;
						break;
					}
				}
			}
			// The local slots are updated before the base class performs its own replacement.
			base.ReplaceWith (paneToBeReplaced, paneToReplaceItWith);
		}
	
		/*******************************************************************/
		public override void AddNavigatedPane(ChildMultiPaneFormBase pane)
		{
			base.AddNavigatedPane (pane);
			// Appends only when the pane is missing, so the right-pane layout loop covers panes
			// added later without listing any pane twice in m_rightPanes.
			if( !ArrayHelper.HasElement(m_rightPanes, pane) )
			{
				m_rightPanes = (ChildMultiPaneFormBase[])ArrayHelper.Append(m_rightPanes, 
															pane, typeof(ChildMultiPaneFormBase));
			}
		}
	}//*** END OF CLASS ThreeQuadrantMultiPaneSet
}
