/*
 * Lays out one background pane and four groups of child panes inside a parent rectangle: a
 * full-width top band, a middle band split into left and right columns at a percentage of the
 * width, and a full-width bottom band. MoveChildPanesToFitWithinExcept runs the layout by passing
 * one running y coordinate by reference through the background, upper, left, right and bottom
 * steps, in that order. The left step puts y back so the right column starts at the same top, and
 * the right step moves y below whichever column is taller. Every pane-array and gap setter stores
 * its value and then re-runs the layout against ParentForm.
 */
using Common.Util;
using Common.Logging;
using CommonWin.Forms.MultiPaneForms.ChildForms;

namespace CommonWin.Forms.MultiPaneForms.MultiPaneSets.PortalPaneSets
{
	/// <summary>
	/// A family of panes displayed like portlets that are enabled to be moved around
	/// and docked. 
	/// </summary>
	/// <remarks>This MultiPaneSet allows up to displaying 4 groups of panes -- topWidePanes, 
	/// leftNarrowPanes (which lie under the topWidePanes), 
	/// rightNarrowPanes and bottomWidePanes).
	/// </remarks>
	public class FourQuadrantPortalMultiPaneSet : PortalMultiPaneSetBase
	{
		/// <summary>
		/// Created when the field is initialised and added to the set before any group;
		/// BringPortalPanesToFront skips it so it stays behind the portal panes.
		/// </summary>
		private ChildMultiPaneFormBase m_background = new BackgroundMultiPaneChildForm();
		private ChildMultiPaneFormBase[] m_topPanes;
		private ChildMultiPaneFormBase[] m_leftPanes;
		private ChildMultiPaneFormBase[] m_rightPanes;
		private ChildMultiPaneFormBase[] m_bottomPanes;

		/// <summary>
		/// Gaps are in pixels and default to 5; each setter below re-runs the whole layout, so
		/// changing several gaps in a row lays out once per change.
		/// </summary>
		private int m_topGap = 5;
		private int m_topToMiddleGap = 5;
		private int m_middleToBottomGap = 5;
		private int m_bottomGap = 5;
		private int m_interPortalPaneGap = 5;
		private int m_leftGap = 5;
		private int m_centerGap = 5;
		private int m_rightGap = 5;

		/// <summary>
		/// Where the left/right divider falls, as a percentage of the width to the right of the
		/// panes' left edge.
		/// </summary>
		private int m_horizontalMidPointPercentage = 50;

		/// <summary>
		/// Constructor that is non-public so that creation can be done
		/// in a consistent fashion by a SetManager.
		/// </summary>
		/// <remarks>Parameters all made available to allow efficient creation, but
		/// some can be ignored by making them null.
		/// </remarks>
		protected FourQuadrantPortalMultiPaneSet(string paneSetName,
			ChildMultiPaneFormBase[] topPanes,
			ChildMultiPaneFormBase[] leftPanes, ChildMultiPaneFormBase[] rightPanes,
			ChildMultiPaneFormBase[] bottomPanes) : base( paneSetName)
		{
			Add( m_background);
			// Any group the EmptyObject check rejects leaves its field null, and the layout
			// methods treat a null group as having no panes.
			Logs.Dbg.Log( EmptyObject( topPanes), this, "Constructor", "No top panes provided");
			if (!EmptyObject( topPanes))
			{
				m_topPanes = topPanes;
				Add(topPanes);
			}
			Logs.Dbg.Log( EmptyObject( leftPanes), this, "Constructor", "No left panes provided");
			if (!EmptyObject( leftPanes))
			{
				m_leftPanes = leftPanes;
				Add(leftPanes);
			}
			Logs.Dbg.Log( EmptyObject( rightPanes), this, "Constructor", "No right panes provided");
			if (!EmptyObject( rightPanes))
			{
				m_rightPanes = rightPanes;
				Add(rightPanes);
			}
			Logs.Dbg.Log( EmptyObject( bottomPanes), this, "Constructor", "No bottom panes provided");
			if (!EmptyObject(bottomPanes))
			{
				m_bottomPanes = bottomPanes;
				Add(bottomPanes);
			}
		}

		public ChildMultiPaneFormBase[] TopPanes
		{
			get 
			{
				return m_topPanes;
			}
			set
			{
				m_topPanes = value;
				// Remove assigns all four of these properties, so a single removal lays the panes
				// out four times.
				MovePanesToFitWithinExcept( ParentForm, null);
			}
		}

		public ChildMultiPaneFormBase[] LeftPanes
		{
			get 
			{
				return m_leftPanes;
			}
			set
			{
				m_leftPanes = value;
				MovePanesToFitWithinExcept( ParentForm, null);
			}
		}

		public ChildMultiPaneFormBase[] RightPanes
		{
			get 
			{
				return m_rightPanes;
			}
			set
			{
				m_rightPanes = value;
				MovePanesToFitWithinExcept( ParentForm, null);
			}
		}

		public ChildMultiPaneFormBase[] BottomPanes
		{
			get 
			{
				return m_bottomPanes;
			}
			set
			{
				m_bottomPanes = value;
				MovePanesToFitWithinExcept( ParentForm, null);
			}
		}

		public int TopGap
		{
			get { return m_topGap; }
			set 
			{
				m_topGap = value;
				MovePanesToFitWithinExcept( ParentForm, null);
			}
		}

		public int TopToMiddleGap
		{
			get { return m_topToMiddleGap; }
			set 
			{
				m_topToMiddleGap = value;
				MovePanesToFitWithinExcept( ParentForm, null);
			}
		}

		public int MiddleGap
		{
			get { return m_centerGap; }
			set 
			{
				m_centerGap = value;
				MovePanesToFitWithinExcept( ParentForm, null);
			}
		}

		public int MiddleToBottomGap
		{
			get { return m_middleToBottomGap; }
			set 
			{
				m_middleToBottomGap = value;
				MovePanesToFitWithinExcept( ParentForm, null);
			}
		}

		public int LeftGap
		{
			get { return m_leftGap; }
			set
			{
				m_leftGap = value;
				MovePanesToFitWithinExcept( ParentForm, null);
			}
		}

		public int RightGap
		{
			get { return m_rightGap; }
			set
			{
				m_rightGap = value;
				MovePanesToFitWithinExcept( ParentForm, null);
			}
		}

		/// <summary>
		/// Percentage of the left and right panes main-axis at half-way.
		/// </summary>
		public int HorizontalMidPointPercentage
		{
			get { return m_horizontalMidPointPercentage; }
			set 
			{	
				// Values outside 0..100 are dropped and the old percentage is kept, but the layout
				// still runs; setting 150 keeps 50.
				if (value >= 0 && value <= 100)
				{
					m_horizontalMidPointPercentage = value;
				}
				MovePanesToFitWithinExcept( ParentForm, null);
			}
		}

		/// <summary>
		/// Space between the individual panes.
		/// </summary>
		public int InterPortalPaneGap
		{
			get { return m_interPortalPaneGap; }
			set
			{
				m_interPortalPaneGap = value;
				MovePanesToFitWithinExcept( ParentForm, null);
			}
		}

		/// <summary>
		/// Re-sizes and moves all member controls to properly fit within the content area
		/// of a given parent Windows Form control.
		/// </summary>
		protected override void MoveChildPanesToFitWithinExcept( 
			System.Drawing.Rectangle parentRect, IMultiPaneForm[] exceptThese)
		{
			// Both starting points include the outer gaps; panesTop is then advanced in place by
			// each band in turn.
			int panesLeft = GetLeftPositionOfPortalPanesArea() + m_leftGap;
			int panesTop = GetTopPositionOfPortalPanesArea() + m_topGap;
			// Integer maths, used as an absolute x position: width 800, panesLeft 5 and 50% give
			// 795 * 50 / 100 = 397.
			int horizontalMidPointValue =  
				( parentRect.Width - panesLeft) * m_horizontalMidPointPercentage / 100;
			int leftPanesBottom = 0;

			// The background uses the area's left edge rather than panesLeft, so the left gap does
			// not apply to it.
			MoveBackgroundPaneToFitWithin( parentRect, GetLeftPositionOfPortalPanesArea());
			MoveUpperPanesToFitWithin( parentRect, panesLeft, ref panesTop);
			// The left step writes where its column ends into leftPanesBottom and resets panesTop,
			// so the right column gets the same starting y.
			MoveLeftPanesToFitWithin( parentRect, panesLeft, ref panesTop, 
				horizontalMidPointValue, ref leftPanesBottom);
			MoveRightPanesToFitWithin( parentRect, panesLeft, ref panesTop, 
				horizontalMidPointValue, leftPanesBottom);
			MoveBottomPanesToFitWithin( parentRect, panesLeft, ref panesTop);
		}

		/// <summary>
		/// Re-sizes and moves background pane to fit within the content area
		/// of a given parent Windows Form control.
		/// </summary>
		protected virtual void MoveBackgroundPaneToFitWithin( 
			System.Drawing.Rectangle parentRect, int left)
		{
			// The -1 on width and height keeps the background one pixel inside the parent
			// rectangle.
			int width = parentRect.Width - left - 1;
			m_background.Width = width;
			m_background.Left = left;
			m_background.Top = parentRect.Top;
			m_background.Height = parentRect.Height - 1;
		}

		protected virtual int GetLeftPositionOfPortalPanesArea()
		{
			return 0;
		}

		protected virtual int GetTopPositionOfPortalPanesArea()
		{
			return 0;
		}
		/// <summary>
		/// Re-sizes and moves upper panes to fit within the content area
		/// of a given parent Windows Form control.
		/// </summary>
		protected virtual void MoveUpperPanesToFitWithin(System.Drawing.Rectangle parentRect, int left, ref int y)
		{
			// Spans the full band between the left and right gaps: width 800 with 5-pixel gaps
			// gives 800 - 0 - 5 - 5 - 1 = 789.
			int width = parentRect.Width - GetLeftPositionOfPortalPanesArea() - m_leftGap - m_rightGap - 1;

			if (TopPanes != null)
			{
				for (int index = 0, cnt = TopPanes.Length; index < cnt; index++)
				{
					ChildMultiPaneFormBase pane = TopPanes[index];

					Logs.Dbg.Log(pane, this, "MoveUpperPanesToFitWithin", 
						"No pane at " + index);

					if (pane != null)
					{
						pane.Left = left;
						pane.Top = y;
						pane.Width = width;
						// Only position and width are set; each pane keeps its own height, and top
						// panes are stacked with no gap between them.
						y += pane.Height;
					}
				}
				// Added only when TopPanes is non-null, so with no top group the middle band
				// starts right at panesTop.
				y += m_topToMiddleGap;
			}
		}

		/// <summary>
		/// Re-sizes and moves left panes to fit within the content area
		/// of a given parent Windows Form control.
		/// </summary>
		protected virtual void MoveLeftPanesToFitWithin( 
			System.Drawing.Rectangle parentRect, int left, ref int y, 
			int centerPosition, ref int leftPanesBottom)
		{
			// Saved so y can be restored once the left column is placed.
			int top = y;
			// With centre 397 and a centre gap of 5 (5/2 = 2): 397 - 2 - 5 - 1 = 389, so the
			// column runs from x 5 to 393.
			int width = centerPosition - m_centerGap/2 - left - 1;

			if (LeftPanes != null)
			{
				for (int index = 0, cnt = LeftPanes.Length; index < cnt; index++)
				{
					ChildMultiPaneFormBase pane = LeftPanes[index];

					Logs.Dbg.Log(pane, this, "MoveLeftPanesToFitWithin", 
						"No pane at " + index);

					if (pane != null)
					{
						pane.Left = left;
						pane.Top = y;
						pane.Width = width;
						y += pane.Height;
						// The gap is added only between panes, never after the last index.
						if (index < cnt - 1)
						{
							y += m_interPortalPaneGap;
						}
					}
				}
			}
			// Reports the column's bottom for the right step, then puts y back to the shared top
			// of the middle band.
			leftPanesBottom = y;
			y = top;
		}

		/// <summary>
		/// Re-sizes and moves right panes to fit within the content area
		/// of a given parent Windows Form control.
		/// </summary>
		protected virtual void MoveRightPanesToFitWithin( 
			System.Drawing.Rectangle parentRect, int left, ref int y, 
			int centerPosition, int leftPanesBottom)
		{
			// Continuing the example, the right column starts at 397 + 2 = 399 and is 800 - 397 -
			// 2 - 5 - 1 = 395 wide, ending at x 793.
			int rightLeft = centerPosition + m_centerGap/2;
			int width = parentRect.Width - centerPosition - 
				m_centerGap/2 - m_rightGap - 1;

			if (RightPanes != null)
			{
				for (int index = 0, cnt = RightPanes.Length; index < cnt; index++)
				{
					ChildMultiPaneFormBase pane = RightPanes[index];

					Logs.Dbg.Log(pane, this, "MoveRightPanesToFitWithin", 
						"No pane at " + index);

					if (pane != null)
					{
						pane.Left = rightLeft;
						pane.Top = y;
						pane.Width = width;
						y += pane.Height;
						if (index < cnt - 1)
						{
							y += m_interPortalPaneGap;
						}
					}
				}
			}
			// The bottom band starts below the taller column: if the left column ends at 300 and
			// the right at 250, y becomes 300 and then 305 after the gap.
			if (y < leftPanesBottom)
			{
				y = leftPanesBottom;
			}
			// Added even when both columns are empty, so bottom panes still sit this gap below the
			// top band.
			y += m_middleToBottomGap;
		}

		/// <summary>
		/// Re-sizes and moves bottom panes to fit within the content area
		/// of a given parent Windows Form control.
		/// </summary>
		protected virtual void MoveBottomPanesToFitWithin( System.Drawing.Rectangle parentRect, int left, ref int y)
		{
			int width = parentRect.Width - GetLeftPositionOfPortalPanesArea() - m_leftGap - m_rightGap - 1;

			if (BottomPanes != null)
			{
				for (int index = 0, cnt = BottomPanes.Length; index < cnt; index++)
				{
					ChildMultiPaneFormBase pane = BottomPanes[index];

					Logs.Dbg.Log(pane, this, "MoveBottomPanesToFitWithin", 
						"No pane at " + index);

					if (pane != null)
					{
						// Bottom panes stack like the top band, full width with no gap between
						// them.
						pane.Left = left;
						pane.Top = y;
						pane.Width = width;
						y += pane.Height;
					}
				}
			}
		}

		public override void SetMultiPaneDominance( bool isDominant)
		{
			base.SetMultiPaneDominance( isDominant);
			// Run after the base call so that, whatever dominance does to z-order, the portal
			// panes end up above the background.
			BringPortalPanesToFront();
		}

		protected void BringPortalPanesToFront()
		{
			ChildMultiPaneFormBase[] panes = Panes();
			if (panes != null)
			{
				foreach (ChildMultiPaneFormBase pane in panes)
				{
					// Reference comparison; the background is left where it is so it remains
					// underneath.
					if(pane != m_background)
					{
						pane.BringToFront();
					}
				}
			}
		}

		#region	overrides from MultiPaneSetBase

		public override void OnPostOnClosed( ChildMultiPaneFormBase pane)
		{
			// Removed first so that the following layout no longer reserves space for the closed
			// pane.
			Remove( pane);
			MovePanesToFitWithinExcept( ParentForm, null);
		}

		public override void Remove(ChildMultiPaneFormBase pane)
		{
			base.Remove( pane);

			// Each group is rebuilt through its property setter, so the pane is taken out of
			// whichever group holds it and a layout follows each assignment.
			this.TopPanes = (ChildMultiPaneFormBase[])ArrayHelper.RemoveElement(TopPanes, pane, typeof(ChildMultiPaneFormBase));
			this.LeftPanes = (ChildMultiPaneFormBase[])ArrayHelper.RemoveElement(LeftPanes, pane, typeof(ChildMultiPaneFormBase));
			this.RightPanes = (ChildMultiPaneFormBase[])ArrayHelper.RemoveElement(RightPanes, pane, typeof(ChildMultiPaneFormBase));
			this.BottomPanes = (ChildMultiPaneFormBase[])ArrayHelper.RemoveElement(BottomPanes, pane, typeof(ChildMultiPaneFormBase));
		}

		public override void ReplaceWith(ChildMultiPaneFormBase paneToBeReplaced, 
			ChildMultiPaneFormBase paneToReplaceItWith)
		{
			// The background reference is swapped as well, so later layout and
			// BringPortalPanesToFront act on the replacement.
			if (m_background == paneToBeReplaced)
			{
				m_background = paneToReplaceItWith;
			}
			if (m_topPanes != null)
			{
				for (int index = 0, cnt = m_topPanes.Length; index < cnt; index++)
				{
					ChildMultiPaneFormBase pane = m_topPanes[index];

					Logs.Dbg.Log(pane, this, "ReplaceWith", 
						"No top pane at " + index);

					if (pane != null)
					{
						if (pane == paneToBeReplaced)
						{
							m_topPanes[index] = paneToReplaceItWith;
							// Stops at the first match, so only one slot per group is replaced;
							// each of the four groups is still searched.
							break;
						}
					}
				}
			}
			if (m_leftPanes != null)
			{
				for (int index = 0, cnt = m_leftPanes.Length; index < cnt; index++)
				{
					ChildMultiPaneFormBase pane = m_leftPanes[index];

					Logs.Dbg.Log(pane, this, "ReplaceWith", 
						"No left pane at " + index);
				
					if (pane != null)
					{
						if (pane == paneToBeReplaced)
						{
							m_leftPanes[index] = paneToReplaceItWith;
							break;
						}
					}
				}
			}
			if (m_rightPanes != null)
			{
				for (int index = 0, cnt = m_rightPanes.Length; index < cnt; index++)
				{
					ChildMultiPaneFormBase pane = m_rightPanes[index];

					Logs.Dbg.Log(pane, this, "ReplaceWith", 
						"No right pane at " + index);

					if (pane != null)
					{
						if (pane == paneToBeReplaced)
						{
							m_rightPanes[index] = paneToReplaceItWith;
							break;
						}
					}
				}
			}
			if (m_bottomPanes != null)
			{
				for (int index = 0, cnt = m_bottomPanes.Length; index < cnt; index++)
				{
					ChildMultiPaneFormBase pane = m_bottomPanes[index];

					Logs.Dbg.Log(pane, this, "ReplaceWith", 
						"No bottom pane at " + index);

					if (pane != null)
					{
						if (pane == paneToBeReplaced)
						{
							m_bottomPanes[index] = paneToReplaceItWith;
							break;
						}
					}
				}
			}
			// The base set's own replacement runs only after the four group arrays and the
			// background have been updated here.
			base.ReplaceWith(paneToBeReplaced, paneToReplaceItWith);
		}

		#endregion
	}
}
