/*
 * Lays out portal panels in four stacked regions: a full-width top band, a middle split into left
 * and right columns at a percentage of the width, and a full-width bottom band. Every setter for a
 * panel array or gap calls PositionPanels, so each change reflows the layout at once.
 * PositionPanels threads one y coordinate by reference through the top, left, right and bottom
 * move methods in that order. The left step restores y so the right column starts on the same row,
 * and the right step then advances y to the lower of the two column bottoms.
 */
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;



using CommonWin.Util;
using Common.BaseClasses;
using Common.Factories;

namespace CommonWin.Forms.MultiPaneForms.ChildForms.PortalPanelPanes
{
	public class VerticalFourQuadrantPortalPanelsMultiPaneChildFormBase : PortalPanelsMultiPaneChildFormBase
	{
		private IContainer components = null;

		protected override void Dispose( bool disposing )
		{
			if( disposing && (components != null) )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Text = "VerticalFourQuadrantPortalPanelsMultiPaneChildFormBase";
		}
		#endregion
		/////////////////////////
		#region Fields
		//

		private CommonWin.Controls.PortalPanels.PortalPanelBase[] m_topPanels;
		/// <summary>
		/// One array per region. The Add methods below add the panels as controls; these fields
		/// only record which panels fall in which region.
		/// </summary>
		private CommonWin.Controls.PortalPanels.PortalPanelBase[] m_leftPanels;
		private CommonWin.Controls.PortalPanels.PortalPanelBase[] m_rightPanels;
		private CommonWin.Controls.PortalPanels.PortalPanelBase[] m_bottomPanels;
		/// <summary>
		/// Gaps are in pixels and all default to 5.
		/// </summary>
		private int m_topGap = 5;
		private int m_topToMiddleGap = 5;
		private int m_middleToBottomGap = 5;
		private int m_bottomGap = 5;
		private int m_interPortalPanelGap = 5;
		private int m_leftGap = 5;
		/// <summary>
		/// Exposed as MiddleGap. Half of it, by integer division, goes on each side of the split
		/// point.
		/// </summary>
		private int m_centerGap = 5;
		private int m_rightGap = 5;
		/// <summary>
		/// Share of the available width taken by the left column. The setter keeps it within 0 to
		/// 100.
		/// </summary>
		private int m_horizontalMidPointPercentage = 50;
		//

		#endregion
		/////////////////////////
		#region Constructors
		//

		public VerticalFourQuadrantPortalPanelsMultiPaneChildFormBase( CommonWin.Controls.PortalPanels.PortalPanelBase[] topPanels, CommonWin.Controls.PortalPanels.PortalPanelBase[] leftPanels, CommonWin.Controls.PortalPanels.PortalPanelBase[] rightPanels, CommonWin.Controls.PortalPanels.PortalPanelBase[] bottomPanels ) : base()
		{
			// Components are initialised before any panels are added. Each Add call reassigns its
			// region property, which repositions everything.
			InitializeComponent();

			this.AddTopPanels( topPanels );
			this.AddLeftPanels( leftPanels );
			this.AddRightPanels( rightPanels );
			this.AddBottomPanels( bottomPanels );
		}

		public VerticalFourQuadrantPortalPanelsMultiPaneChildFormBase( string[] topPanelTypeNames, string[] leftPanelTypeNames, string[] rightPanelTypeNames, string[] bottomPanelTypeNames ) : base()
		{
			InitializeComponent();

			// The factory builds panel instances from type names, one region at a time, and each
			// region is added as soon as it is built.
			CommonWin.Controls.PortalPanels.PortalPanelBase[] topPanels		= CommonWin.Factories.PortalPanelsFactory.GetPanelsFrom( topPanelTypeNames );
			this.AddTopPanels( topPanels );
			CommonWin.Controls.PortalPanels.PortalPanelBase[] leftPanels	= CommonWin.Factories.PortalPanelsFactory.GetPanelsFrom( leftPanelTypeNames );
			this.AddLeftPanels( leftPanels );
			CommonWin.Controls.PortalPanels.PortalPanelBase[] rightPanels	= CommonWin.Factories.PortalPanelsFactory.GetPanelsFrom( rightPanelTypeNames );
			this.AddRightPanels( rightPanels );
			CommonWin.Controls.PortalPanels.PortalPanelBase[] bottomPanels	= CommonWin.Factories.PortalPanelsFactory.GetPanelsFrom( bottomPanelTypeNames );
			this.AddBottomPanels( bottomPanels );
		}

		public VerticalFourQuadrantPortalPanelsMultiPaneChildFormBase() : base()
		{
			// Starts with no panels in any region. Panels can be added later through the protected
			// Add methods or by setting the region properties.
			InitializeComponent();
		}
		//

		#endregion
		/////////////////////////
		#region Properties (Public)
		//
		public CommonWin.Controls.PortalPanels.PortalPanelBase[] TopPanels
		{ 
			get{ return m_topPanels; }
			set
			{ 
				m_topPanels = value;
				// Storing the array does not add the panels as child controls. It only stores them
				// and runs the layout.
				this.PositionPanels();
			}
		}


		public CommonWin.Controls.PortalPanels.PortalPanelBase[] LeftPanels
		{ 
			get{ return m_leftPanels; }
			set
			{ 
				m_leftPanels = value;
				this.PositionPanels();
			}
		}


		public CommonWin.Controls.PortalPanels.PortalPanelBase[] RightPanels
		{ 
			get{ return m_rightPanels; }
			set
			{ 
				m_rightPanels = value;
				this.PositionPanels();
			}
		}


		public CommonWin.Controls.PortalPanels.PortalPanelBase[] BottomPanels
		{ 
			get{ return m_bottomPanels; }
			set
			{ 
				m_bottomPanels = value;
				this.PositionPanels();
			}
		}


		public int TopGap
		{
			get{ return m_topGap; }
			set
			{
				m_topGap = value;
				this.PositionPanels();
			}
		}


		public int TopToMiddleGap
		{
			get{ return m_topToMiddleGap; }
			set
			{
				m_topToMiddleGap = value;
				this.PositionPanels();
			}
		}


		public int MiddleGap
		{
			get{ return m_centerGap; }
			set
			{
				m_centerGap = value;
				this.PositionPanels();
			}
		}


		public int MiddleToBottomGap
		{
			get{ return m_middleToBottomGap; }
			set
			{
				m_middleToBottomGap = value;
				this.PositionPanels();
			}
		}


		public int LeftGap
		{
			get{ return m_leftGap; }
			set
			{
				m_leftGap = value;
				this.PositionPanels();
			}
		}


		public int RightGap
		{
			get{ return m_rightGap; }
			set
			{
				m_rightGap = value;
				this.PositionPanels();
			}
		}


		public int HorizontalMidPointPercentage
		{
			get{ return m_horizontalMidPointPercentage; }
			set
			{ 
				// An out-of-range value such as 150 is dropped silently and the old value stays,
				// but the layout still runs.
				if ( value >= 0 && value <= 100 ) m_horizontalMidPointPercentage = value;
				this.PositionPanels();
			}
		}


		public int InterPortalPanelGap
		{
			get{ return m_interPortalPanelGap; }
			set
			{
				m_interPortalPanelGap = value;
				this.PositionPanels();
			}
		}
		//

		#endregion
		/////////////////////////
		#region Methods (Protected)
		//
		protected void AddTopPanels( CommonWin.Controls.PortalPanels.PortalPanelBase[] topPanels )
		{
			// Only a non-empty array is added as controls. TopPanels is assigned either way, so
			// passing null or an empty array clears the region's record.
			if ( !this.EmptyObject(topPanels) )
			{
				this.Add( topPanels );
			}
			this.TopPanels	= topPanels;
		}


		protected void AddLeftPanels( CommonWin.Controls.PortalPanels.PortalPanelBase[] leftPanels )
		{
			if ( !this.EmptyObject(leftPanels) )
			{
				this.Add( leftPanels );
			}
			this.LeftPanels	= leftPanels;
		}


		protected void AddRightPanels( CommonWin.Controls.PortalPanels.PortalPanelBase[] rightPanels )
		{
			if ( !this.EmptyObject(rightPanels) )
			{
				this.Add( rightPanels );
			}
			this.RightPanels	= rightPanels;
		}


		protected void AddBottomPanels( CommonWin.Controls.PortalPanels.PortalPanelBase[] bottomPanels )
		{
			if ( !this.EmptyObject(bottomPanels) )
			{
				this.Add( bottomPanels );
			}
			this.BottomPanels	= bottomPanels;
		}
		//

		#endregion
		/////////////////////////
		#region Methods (Public)
		//

		public override void PositionPanels()
		{
			// The scroll position is reset to 0 first, so the Top values assigned below count from
			// the top of the scrolled content rather than the visible area. It is then restored at
			// the end.
			int originalValue = 0;
			originalValue = this.VerticalScroll.Value;
			this.VerticalScroll.Value = 0;
			Rectangle rect = CommonWin.Util.FormHelper.GetRealClientArea( this );

			// Each edge is offset from the area start, which subclasses can override and which is
			// 0 by default, plus its gap. With the defaults, left and y both start at 5.
			int left		= this.GetLeftPositionOfPortalPanelsArea() + m_leftGap;
			int y			= this.GetTopPositionOfPortalPanelsArea() + m_topGap;
			//  split point between left and right panels, as a percentage of the width available
			//  to the right of the left edge
			int centerPosition = (rect.Width - left) * m_horizontalMidPointPercentage / 100;
			int leftPanelsBottom = 0;

			// The order of these calls matters, because each one reads y from the step before it.
			// The left step also passes its bottom to the right step through leftPanelsBottom.
			this.MoveUpperPanelsToFitWithin( rect, left, ref y );
			this.MoveLeftPanelsToFitWithin( rect, left, ref y, centerPosition, ref leftPanelsBottom );
			this.MoveRightPanelsToFitWithin( rect, left, ref y, centerPosition, leftPanelsBottom );
			this.MoveBottomPanelsToFitWithin( rect, left, ref y );

			this.VerticalScroll.Value = originalValue;
		}


		protected virtual int GetLeftPositionOfPortalPanelsArea()
		{
			return 0;
		}


		protected virtual int GetTopPositionOfPortalPanelsArea()
		{
			return 0;
		}


		protected virtual void MoveUpperPanelsToFitWithin( Rectangle parentRect, int left, ref int y )
		{
			// Full width minus the two side gaps and 1 pixel. Example: 800 - 5 - 5 - 1 = 789.
			int width1		= parentRect.Width - left - m_rightGap - 1;
			CommonWin.Controls.PortalPanels.PortalPanelBase[] topPanels	= this.TopPanels;

			if ( topPanels != null )
			{
				int count = topPanels.Length;
				for ( int i=0; i < count; i++ )
				{
					CommonWin.Controls.PortalPanels.PortalPanelBase panel = topPanels[ i ];

					Common.Logging.Logs.Dbg.Log( panel, this, "MoveUpperPanelsToFitWithin", "No panel at " + i );
					// Null and hidden panels are skipped and take up no vertical space.
					if ( panel != null && panel.Visible )
					{
						panel.Left	= left;
						panel.Top	= y;
						panel.Width	= width1;
						y			+= panel.Height;
			
						// The gap test uses the array index, not the number of visible panels. So
						// a hidden or null last entry still leaves a gap after the previous
						// visible one.
						if ( i < count - 1 )
						{
							y		+= m_interPortalPanelGap;
						}
					}
				}

				// This gap is added whenever the array is non-null, even when it is empty.
				y += m_topToMiddleGap;
			}
		}


		protected virtual void MoveLeftPanelsToFitWithin( Rectangle parentRect, int left, ref int y, int centerPosition, ref int leftPanelsBottom )
		{
			//  preserve y coordinate
			int origY = y;
			// Example with center 397 and a centre gap of 5: 397 - 2 - 5 - 1 = 389 pixels wide.
			int width2	= centerPosition - m_centerGap/2 - left - 1;
			CommonWin.Controls.PortalPanels.PortalPanelBase[] leftPanels	= this.LeftPanels;

			if ( leftPanels != null )
			{
				int count = leftPanels.Length;
				for ( int i=0; i < count; i++ )
				{
					CommonWin.Controls.PortalPanels.PortalPanelBase panel = leftPanels[ i ];

					Common.Logging.Logs.Dbg.Log( panel, this, "MoveLeftPanelsToFitWithin", "No panel at " + i );
					if ( panel != null && panel.Visible )
					{
						panel.Left	= left;
						panel.Top	= y;
						panel.Width	= width2;
						y			+= panel.Height;
			
						if ( i < count - 1 )
						{
							y		+= m_interPortalPanelGap;
						}
					}
				}
			}

			// When there are no left panels this is simply the starting y, so the right column
			// alone decides the bottom.
			leftPanelsBottom = y;

			//  restore to the value used by left panels
			y = origY;
		}


		protected virtual void MoveRightPanelsToFitWithin( Rectangle parentRect, int left, ref int y, int centerPosition, int leftPanelsBottom )
		{
			// The right column starts half a centre gap past the split. Example: 397 + 2 = 399,
			// and its width is 800 - 5 - 399 - 1 = 395.
			int startingPosition = centerPosition + m_centerGap/2;
			int parentWidth = parentRect.Width - m_rightGap;
			int width2	= parentWidth - startingPosition - 1;
			CommonWin.Controls.PortalPanels.PortalPanelBase[] rightPanels	= this.RightPanels;

			if ( rightPanels != null )
			{
				int count = rightPanels.Length;
				for ( int i=0; i < count; i++ )
				{
					CommonWin.Controls.PortalPanels.PortalPanelBase panel = rightPanels[ i ];

					Common.Logging.Logs.Dbg.Log( panel, this, "MoveRightPanelsToFitWithin", "No panel at " + i );
					if ( panel != null && panel.Visible )
					{
						panel.Left	= startingPosition;
						panel.Top	= y;
						panel.Width	= width2;
						y			+= panel.Height;
			
						if ( i < count - 1 )
						{
							y		+= m_interPortalPanelGap;
						}
					}
				}
			}

			// The bottom band starts below whichever column reaches lower. The middle-to-bottom
			// gap is always added, even with both columns empty.
			if ( y < leftPanelsBottom ) y = leftPanelsBottom;

			y += m_middleToBottomGap;
		}


		protected virtual void MoveBottomPanelsToFitWithin( Rectangle parentRect, int left, ref int y )
		{
			int width1		= parentRect.Width - left - m_rightGap - 1;
			// The local named topPanels holds the BottomPanels array here.
			CommonWin.Controls.PortalPanels.PortalPanelBase[] topPanels	= this.BottomPanels;

			if ( topPanels != null )
			{
				int count = topPanels.Length;
				for ( int i=0; i < count; i++ )
				{
					CommonWin.Controls.PortalPanels.PortalPanelBase panel = topPanels[ i ];

					Common.Logging.Logs.Dbg.Log( panel, this, "MoveBottomPanelsToFitWithin", "No panel at " + i );
					if ( panel != null && panel.Visible )
					{
						panel.Left	= left;
						panel.Top	= y;
						panel.Width	= width1;
						y			+= panel.Height;
			
						if ( i < count - 1 )
						{
							// No closing gap follows the bottom band, so layout ends at the last
							// visible panel.
							y		+= m_interPortalPanelGap;
						}
					}
				}
			}
		}


		public override void Remove( params CommonWin.Controls.PortalPanels.PortalPanelBase[] panels )
		{
			// Each panel is handled on its own. The base removes it, then it is stripped from all
			// four region arrays, so a panel listed in several regions leaves every one of them.
			Common.Logging.Logs.Dbg.Log( panels, this, "Remove", "No panel(s) provided" );
			if ( panels != null )
			{
				foreach ( CommonWin.Controls.PortalPanels.PortalPanelBase panel in panels )
				{
					CommonWin.Controls.PortalPanels.PortalPanelBase[] panelArray = new CommonWin.Controls.PortalPanels.PortalPanelBase[ 1 ]{ panel };
					base.Remove( panelArray );
					// Each of these four assignments goes through a setter, so the layout runs
					// four times for every panel removed.
					this.TopPanels		= ( CommonWin.Controls.PortalPanels.PortalPanelBase[] ) Common.Util.ArrayHelper.RemoveElement( this.TopPanels, panel, typeof( CommonWin.Controls.PortalPanels.PortalPanelBase ) );
					this.LeftPanels		= ( CommonWin.Controls.PortalPanels.PortalPanelBase[] ) Common.Util.ArrayHelper.RemoveElement( this.LeftPanels, panel, typeof( CommonWin.Controls.PortalPanels.PortalPanelBase ) );
					this.RightPanels	= ( CommonWin.Controls.PortalPanels.PortalPanelBase[] ) Common.Util.ArrayHelper.RemoveElement( this.RightPanels, panel, typeof( CommonWin.Controls.PortalPanels.PortalPanelBase ) );
					this.BottomPanels	= ( CommonWin.Controls.PortalPanels.PortalPanelBase[] ) Common.Util.ArrayHelper.RemoveElement( this.BottomPanels, panel, typeof( CommonWin.Controls.PortalPanels.PortalPanelBase ) );
				}
			}
		}


		protected override void RemoveAllPortalPanels()
		{
			// The region arrays are cleared before the base removes the controls. Each null
			// assignment triggers a layout pass over the empty regions.
			this.TopPanels		= null;
			this.LeftPanels		= null;
			this.RightPanels	= null;
			this.BottomPanels	= null;

			base.RemoveAllPortalPanels();
		}

		//

		#endregion
	}
}
