/*
 * Lays out five child panes inside a parent area: a left column with an upper and a lower pane,
 * and a right column with upper, middle and lower panes. The constructor fills any missing pane
 * with a TestMultiPaneChildForm, and MoveChildPanesToFitWithinExcept places each pane in turn
 * unless it is listed as an exception. Each placement uses the pane's own preferred width or
 * height when that is zero or more; otherwise it derives the size from the parent rectangle and
 * the bar percentages. Later placements read the current Width and Height of earlier panes, so the
 * upper-left pane sizes both columns and the upper-right and middle-right heights set where the
 * lower-right pane starts.
 */
using System.Drawing;
using System.Windows.Forms;
using Common.Logging;
using CommonWin.Forms.MultiPaneForms.ChildForms;

namespace CommonWin.Forms.MultiPaneForms.MultiPaneSets
{
	public class FiveQuadrantMultiPaneSet: MultiPaneSetBase
	{
		/// <summary>
		/// Every argument, null or not, is passed on to the base constructor. Only the substitute
		/// panes created here for null arguments are registered through Add, so each of the five
		/// fields is non-null when construction ends.
		/// </summary>
		public FiveQuadrantMultiPaneSet (string paneSetName, 
			ChildMultiPaneFormBase upperLeftPane, ChildMultiPaneFormBase lowerLeftPane, 
			ChildMultiPaneFormBase upperRightPane, ChildMultiPaneFormBase middleRightPane, ChildMultiPaneFormBase lowerRightPane):
			base (paneSetName, upperLeftPane, lowerLeftPane, upperRightPane, middleRightPane, lowerRightPane)
		{
			Logs.Dbg.Log (upperLeftPane, this, "Constructor", "No upper left pane provided");
			if (upperLeftPane != null) 
			{
				m_upperLeftPane = upperLeftPane;
			}
			else
			{
				m_upperLeftPane = new TestMultiPaneChildForm ();
				this.Add (m_upperLeftPane);
			}

			Logs.Dbg.Log (lowerLeftPane, this, "Constructor", "No lower left pane provided");
			if (lowerLeftPane != null) 
			{
				m_lowerLeftPane = lowerLeftPane;
			}
			else			
			{
				m_lowerLeftPane = new TestMultiPaneChildForm ();
				this.Add (m_lowerLeftPane);
			}

			Logs.Dbg.Log (upperRightPane, this, "Constructor", "No upper right pane provided");
			if (upperRightPane != null) 
			{
				m_upperRightPane = upperRightPane;
			}
			else
			{
				m_upperRightPane = new TestMultiPaneChildForm ();
				this.Add (m_upperRightPane);
			}

			Logs.Dbg.Log (middleRightPane, this, "Constructor", "No middle right pane provided");
			if (middleRightPane != null) 
			{
				m_middleRightPane = middleRightPane;
			}
			else			
			{
				m_middleRightPane = new TestMultiPaneChildForm ();
				this.Add (m_middleRightPane);
			}

			Logs.Dbg.Log (lowerRightPane, this, "Constructor", "No lower right pane provided");
			if (lowerRightPane != null) 
			{
				m_lowerRightPane = lowerRightPane;
			}
			else			
			{
				m_lowerRightPane = new TestMultiPaneChildForm ();
				this.Add (m_lowerRightPane);
			}
		}

		public ChildMultiPaneFormBase UpperLeftPane
		{
			get { return m_upperLeftPane; }
		}
		public ChildMultiPaneFormBase LowerLeftPane
		{
			get { return m_lowerLeftPane; }
		}
		public ChildMultiPaneFormBase UpperRightPane
		{
			get { return m_upperRightPane; }
		}
		public ChildMultiPaneFormBase MiddleRightPane
		{
			get { return m_middleRightPane; }
		}
		public ChildMultiPaneFormBase LowerRightPane
		{
			get { return m_lowerRightPane; }
		}
		
		/// <summary>
		/// Percentage of the parent height given to the middle-right pane when it has no preferred
		/// height.
		/// </summary>
		protected float SecondHorizontalBarPercentage
		{
			get { return m_secondHorizontalBarPercentage; }
			set 
			{
				// The bounds are exclusive, so the two horizontal bars together stay below 100
				// percent and leave height for the lower-right pane. For example, with
				// FirstHorizontalBarPercentage at 33.3 the limit is 66.7, so 70 is only logged and
				// the old value is kept.
				if (value > 0 && value < 100-FirstHorizontalBarPercentage)
					m_secondHorizontalBarPercentage = value; 
				else
					Logs.Dbg.Log
						(this, "SecondHorizontalBarPercentage", "" + value + 
						" isn't between 0 and " + (100-FirstHorizontalBarPercentage));
			}
		}

		/// <summary>
		/// The order matters: the upper-left pane is placed first because every other placement
		/// reads its Width or Height, and the middle-right pane is placed before the lower-right
		/// pane, which starts below it. An excepted pane keeps its current size, and the panes
		/// after it are laid out around that size.
		/// </summary>
		protected override void MoveChildPanesToFitWithinExcept 
			(Rectangle parentRect, IMultiPaneForm[] exceptThese)
		{
			if (!this.Has (exceptThese, UpperLeftPane))
				this.MoveUpperLeftPaneToFitWithin (parentRect); 
			
			if (!this.Has (exceptThese, LowerLeftPane))
				this.MoveLowerLeftPaneToFitWithin (parentRect);  
			
			if (!this.Has (exceptThese, UpperRightPane))
				this.MoveUpperRightPaneToFitWithin (parentRect); 
			
			if (!this.Has (exceptThese, MiddleRightPane))
				this.MoveMiddleRightPaneToFitWithin (parentRect);
			
			if (!this.Has (exceptThese, LowerRightPane))
				this.MoveLowerRightPaneToFitWithin (parentRect);
		}

		protected virtual void MoveUpperLeftPaneToFitWithin (Rectangle parentRect)
		{
			#region All-necessary arguments are fine
			Logs.Dbg.Log (parentRect, this, "MoveUpperLeftPaneToFitWithin", "No parent client area rectangle provided");
			Logs.Dbg.Log (m_upperLeftPane, this, "MoveUpperLeftPaneToFitWithin", "No upper left pane found");
			if (m_upperLeftPane != null)
			#endregion
			{
				int upperLeftPaneX = 0;
				int upperLeftPaneY = 0;
			
				// With a parent width of 800 and a FirstVerticalBarPercentage of 25, a negative
				// preferred width gives 800*25/100 = 200 pixels.
				int w = m_upperLeftPane.PreferredWidth ();
				int upperLeftPaneWidth = 
					(w >= 0) ? w : 
					(int) (parentRect.Width*FirstVerticalBarPercentage/100f);
			
				int h = m_upperLeftPane.PreferredHeight ();
				int upperLeftPaneHeight = 
					(h >= 0) ? h : 
					(int) (parentRect.Height*FirstHorizontalBarPercentage/100f);
				
				Rectangle rect = new Rectangle 
					(upperLeftPaneX, upperLeftPaneY, upperLeftPaneWidth, upperLeftPaneHeight);
				
				m_upperLeftPane.MovePaneToFitWithin (rect);
			}
		}

		protected virtual void MoveLowerLeftPaneToFitWithin (Rectangle parentRect)
		{
			#region All-necessary arguments are fine
			Logs.Dbg.Log (parentRect, this, "MoveLowerLeftPaneToFitWithin", "No parent client area rectangle provided");

			Logs.Dbg.Log (m_upperLeftPane, this, "MoveLowerLeftPaneToFitWithin", "No upper left pane found");
			if (m_upperLeftPane != null)
			{
				Logs.Dbg.Log (m_lowerLeftPane, this, "MoveLowerLeftPaneToFitWithin", "No lower left pane found");
				if (m_lowerLeftPane != null)
			#endregion
				{
					int lowerLeftPaneX = 0;
					// The lower-left pane starts right under the upper-left pane and by default
					// takes the same width, so the left column has one straight right edge.
					int lowerLeftPaneY = m_upperLeftPane.Height;
					int w = m_lowerLeftPane.PreferredWidth ();
					int lowerLeftPaneWidth = 
						(w >= 0) ? w : 
						(m_upperLeftPane.Width);
					int h = m_lowerLeftPane.PreferredHeight ();
					int lowerLeftPaneHeight = 
						(h >= 0) ? h : 
						(int) (parentRect.Height - m_upperLeftPane.Height); 
					
					Rectangle rect = new Rectangle 
						(lowerLeftPaneX, lowerLeftPaneY, lowerLeftPaneWidth, 
						lowerLeftPaneHeight);
					
					m_lowerLeftPane.MovePaneToFitWithin (rect);
				}
			}
		}

		protected virtual void MoveUpperRightPaneToFitWithin (Rectangle parentRect)
		{
			#region All-necessary arguments are fine
			Logs.Dbg.Log (parentRect, this, "MoveUpperRightPaneToFitWithin", "No parent client area rectangle provided");

			Logs.Dbg.Log (m_upperLeftPane, this, "MoveUpperRightPaneToFitWithin", "No upper left pane found");
			if (m_upperLeftPane != null)
			{
				Logs.Dbg.Log (m_upperRightPane, this, "MoveUpperRightPaneToFitWithin", "No upper right pane found");
				if (m_upperRightPane != null)
			#endregion
				{
					// The right column begins where the upper-left pane ends, whatever width that
					// pane ended up with.
					int upperRightPaneX = m_upperLeftPane.Width;
					int upperRightPaneY = 0;
					int w = m_upperRightPane.PreferredWidth ();
					int upperRightPaneWidth = 
						(w >= 0) ? w : 
						(int) (parentRect.Width - m_upperLeftPane.Width); 
					int h = m_upperRightPane.PreferredHeight ();
					int upperRightPaneHeight = 
						(h >= 0) ? h : 
						(int) (parentRect.Height * FirstHorizontalBarPercentage)/100;
					
					Rectangle rect = new Rectangle 
						(upperRightPaneX, upperRightPaneY, upperRightPaneWidth, 
						upperRightPaneHeight);
					
					m_upperRightPane.MovePaneToFitWithin (rect);
				}
			}
		}

		protected virtual void MoveMiddleRightPaneToFitWithin (Rectangle parentRect)
		{
			#region All-necessary arguments are fine
			Logs.Dbg.Log (parentRect, this, "MoveMiddleRightPaneToFitWithin", "No parent client area rectangle provided");

			Logs.Dbg.Log (m_upperLeftPane, this, "MoveMiddleRightPaneToFitWithin", "No upper left pane found");
			if (m_upperLeftPane != null)
			{
				Logs.Dbg.Log (m_middleRightPane, this, "MoveMiddleRightPaneToFitWithin", "No upper right pane found");
				if (m_middleRightPane != null)
			#endregion
				{
					int middleRightPaneX = m_upperLeftPane.Width;
					// Placed directly below the upper-right pane, using its current height.
					int middleRightPaneY = m_upperRightPane.Height;
					int w = m_middleRightPane.PreferredWidth ();
					int middleRightPaneWidth= 
						(w >= 0) ? w : 
						(int) (parentRect.Width - m_upperLeftPane.Width); 
					int h = m_middleRightPane.PreferredHeight ();
					int middleRightPaneHeight = 
						(h >= 0) ? h : 
						(int) (parentRect.Height * SecondHorizontalBarPercentage)/100;
					
					Rectangle rect = new Rectangle 
						(middleRightPaneX, middleRightPaneY, middleRightPaneWidth, 
						middleRightPaneHeight);
					
					m_middleRightPane.MovePaneToFitWithin (rect);
				}
			}
		}

		protected virtual void MoveLowerRightPaneToFitWithin (Rectangle parentRect)
		{
			#region All-necessary arguments are fine
			Logs.Dbg.Log (parentRect, this, "MoveLowerRightPaneToFitWithin", "No parent client area rectangle provided");

			Logs.Dbg.Log (m_upperLeftPane, this, "MoveLowerRightPaneToFitWithin", "No upper left pane found");
			if (m_upperLeftPane != null)
			{
				Logs.Dbg.Log (m_lowerRightPane, this, "MoveLowerRightPaneToFitWithin", "No lower left pane found");
				if (m_lowerRightPane != null)
			#endregion
				{
					int lowerRightPaneX = m_upperLeftPane.Width;
					// Starts below the upper-right and middle-right panes together; heights of 199
					// and 199 put it at y = 398.
					int lowerRightPaneY = m_upperRightPane.Height + m_middleRightPane.Height;
					int w = m_lowerRightPane.PreferredWidth ();
					int lowerRightPaneWidth = 
						(w >= 0) ? w : 
						(int) (parentRect.Width - m_upperLeftPane.Width);
					int h = m_lowerRightPane.PreferredHeight ();
					int lowerRightPaneHeight = 
						(h >= 0) ? h :						
						(int) (parentRect.Height - m_upperRightPane.Height - 
						m_middleRightPane.Height); 
					
					Rectangle rect = new Rectangle 
						(lowerRightPaneX, lowerRightPaneY, lowerRightPaneWidth, 
						lowerRightPaneHeight);
					
					m_lowerRightPane.MovePaneToFitWithin (rect);
				}
			}
		}

		/// <summary>
		/// The left-column panes are pinned to the left edge after a move, and the upper-left pane
		/// also to the top. Both checks compare references, so only the panes held in these fields
		/// are constrained, and Left or Top is assigned only when it has actually changed.
		/// </summary>
		public override void OnChildMoved (ChildMultiPaneFormBase child)
		{
			Logs.Dbg.Log (child, this, "OnChildMoved", "No child pane provided");
			if (child != null)
			{
				if (child == this.UpperLeftPane)
				{
					if (child.Left != 0)
					{
						child.Left = 0;
					}
					if (child.Top != 0)
					{
						child.Top = 0;
					}
				}
				else if (child == this.LowerLeftPane)
				{
					if (child.Left != 0)
					{
						child.Left = 0;
					}
				}
			}
		}

		/// <summary>
		/// Each field is checked on its own, so every slot that holds the old pane is pointed at
		/// the new one. The base class is then given the same swap.
		/// </summary>
		public override void ReplaceWith(ChildMultiPaneFormBase paneToBeReplaced, ChildMultiPaneFormBase paneToReplaceItWith)
		{
			if (m_upperLeftPane == paneToBeReplaced)
				m_upperLeftPane = paneToReplaceItWith;
			if (m_upperRightPane == paneToBeReplaced)
				m_upperRightPane = paneToReplaceItWith;
			if (m_lowerLeftPane == paneToBeReplaced)
				m_lowerLeftPane = paneToReplaceItWith;
			if (m_lowerRightPane == paneToBeReplaced)
				m_lowerRightPane = paneToReplaceItWith;
			if (m_middleRightPane == paneToBeReplaced)
				m_middleRightPane = paneToReplaceItWith; 	

			base.ReplaceWith(paneToBeReplaced, paneToReplaceItWith);
		}
	
		/// <summary>
		/// The five slots the layout methods read; after construction none of them is null unless
		/// ReplaceWith stores a null.
		/// </summary>
		private ChildMultiPaneFormBase m_upperLeftPane; 
		private ChildMultiPaneFormBase m_upperRightPane; 
		private ChildMultiPaneFormBase m_lowerLeftPane; 
		private ChildMultiPaneFormBase m_lowerRightPane; 
		private ChildMultiPaneFormBase m_middleRightPane; 	
		/// <summary>
		/// Used by SecondHorizontalBarPercentage and in effect until its setter accepts a new
		/// value.
		/// </summary>
		private float m_secondHorizontalBarPercentage = 33.3f; 
	}
}
