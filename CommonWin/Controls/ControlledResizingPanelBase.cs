/*
 * Lets the user drag the panel's right or bottom edge to resize it, and applies the new size only
 * when the mouse button is released. MouseDown captures the mouse and asks GetEdgeForPosition
 * which edge the pointer is on. While that edge is tracked, MouseMove draws a red outline on the
 * parent form; otherwise it only updates the hover cursor. MouseUp sets Width or Height from the
 * release point, ends tracking and releases capture. The tracking flag and the tracked edge are
 * the state shared by the three handlers.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Common;
using Common.BaseClasses;
using Common.Logging;
using Common.Util;

using CommonWin.ColorSets;
using CommonWin.Controls.Standard;
using CommonWin.Util;

namespace CommonWin.Controls
{
	/// <summary>
	/// A panel with certain edges that can easily be resized
	/// by the mouse. Different from a splitter in that the
	/// resizing only becomes valid when the MouseUp event occurs.
	/// This simple panel only has two possible resize edges.
	/// </summary>
	public class ControlledResizingPanelBase : CommonWin.Controls.Standard.PanelBase
	{
		#region Component Designer generated code
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		#endregion

		#region Ctor/dtor
		public ControlledResizingPanelBase()
		{
			InitializeComponent();
		}
		#endregion

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.SuspendLayout();
			this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Name = "ControlledResizingPanelBase";
			this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OnMouseDown);
			this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.OnMouseMove);
			this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.OnMouseUp);
			this.ResumeLayout(false);

		}
		#endregion
		
		#region Calculation support
		/// <summary>
		/// Decides whether hovering the right edge shows the VSplit cursor; it defaults to
		/// resizable.
		/// </summary>
		private bool      m_rightIsResizable    = true;
		public bool RightIsResizable
		{
			set { m_rightIsResizable      = value; }
			get { return m_rightIsResizable; }
		}

		/// <summary>
		/// Decides whether hovering the bottom edge shows the HSplit cursor; it defaults to not
		/// resizable.
		/// </summary>
		private bool      m_bottomIsResizable   = false;
		public bool BottomIsResizable
		{
			set { m_bottomIsResizable     = value; }
			get { return m_bottomIsResizable; }
		}
		#endregion

		#region Resizing support
		private Point		m_lastResizingBarPosition   = new Point(-400, -400);
		/// <summary>
		/// MouseDown sets this when the press lands on an edge, and MouseUp clears it. It switches
		/// MouseMove between drawing the outline and updating the cursor.
		/// </summary>
		private bool		m_nowTrackingMouse          = false;
		private ControlEdge	m_edgeBeingTracked          = ControlEdge.None;
		private bool		m_lastResizingPositionValid = false;
		private ControlEdge m_lastResizingBarPositionEdge  = ControlEdge.None;
		#endregion

		#region Event handling
		private void OnMouseDown(object sender, MouseEventArgs e)
		{
			// Capture is taken on every press, on an edge or not, so move and release events keep
			// arriving even if the pointer leaves the panel; MouseUp releases it.
			this.Capture			= true;
			ControlEdge ce			= GetEdgeForPosition(e.Location);
			if (ControlEdge.None != ce)
			{
				m_edgeBeingTracked	= ce;
				m_nowTrackingMouse	= true;
			}
			else
			{
				m_edgeBeingTracked	= ControlEdge.None;
				m_nowTrackingMouse	= false;
			}
			// This is called after the tracking flag is set, so a press on an edge shows the Hand
			// cursor for the whole drag.
			SetCursorForEdge(ce);
		}

		private void OnMouseMove(object sender, MouseEventArgs e)
		{
			// Mouse coordinates are client-relative; adding Left and Top moves them into the same
			// coordinate space as Bounds, which the outline drawing uses.
			if (m_nowTrackingMouse)
				DrawResizingCorner(new Point(e.X + this.Left, e.Y + this.Top));
			else
			{
				ControlEdge ce		= GetEdgeForPosition(e.Location);
				SetCursorForEdge(ce);
			}
		}

		private void OnMouseUp(object sender, MouseEventArgs e)
		{
			if (m_nowTrackingMouse)
			{
				switch (m_edgeBeingTracked)
				{
					case ControlEdge.Right:
						// Location is client-relative, so releasing at X = 250 makes the panel 250
						// pixels wide and puts the right edge under the pointer.
						this.Width		 = e.Location.X;
						break;

					case ControlEdge.Bottom:
						this.Height		 = e.Location.Y;
						break;
				}
			}
			m_nowTrackingMouse	= false;
			this.Cursor			= Cursors.Arrow;
			this.Capture		= false;
		}
		#endregion
		
		#region Handling tracking of resizing bar
		private void DrawResizingCorner(ControlEdge edge, Point currentMousePosition)
		{
			Rectangle bounds				= this.Bounds;
			switch (edge)
			{
				case ControlEdge.Bottom:
					DrawResizingCorner(new Point(bounds.Right, currentMousePosition.Y));
					break;

				case ControlEdge.Right:
					DrawResizingCorner(new Point(currentMousePosition.X, bounds.Y));
					break;
			}
			m_lastResizingPositionValid		 = true;
		}

		/// <summary>
		/// Draws a 5-pixel red polyline up the left side to the pointer's height, across to the
		/// right side, then up to the top. With Bounds (10, 20, 100, 50) and a pointer Y of 90, the
		/// points are (10,70), (10,90), (110,90) and (110,20). Nothing is drawn when the panel has
		/// no parent form.
		/// </summary>
		private void DrawResizingCorner(Point toPositionInParent)
		{
			if (null != this.ParentForm)
			{
				Graphics g		= this.ParentForm.CreateGraphics();
				Logs.Dbg.Log(g, this, "DrawResizingCorner", "No graphics object returned from the parent");
				if (null != g)
				{
					Rectangle b	= this.Bounds;
					Logs.Dbg.Log(b, this, "DrawResizingCorner", "No bounding rectangle found");
					Pen pen	= new Pen(System.Drawing.Color.Red, 5.0f);
					g.DrawLines(pen, 
								new Point[] { 
											  new Point(b.Left,  b.Bottom), 
											  new Point(b.Left,  toPositionInParent.Y),
											  new Point(b.Right, toPositionInParent.Y),
											  new Point(b.Right, b.Top)
											});
					// A new pen and a new Graphics from CreateGraphics are made on every mouse
					// move, so both are disposed here each time.
					pen.Dispose();
					g.Dispose();
				}
			}
		}

		private void ClearLastResizingBar()
		{
			ClearResizingBar(m_lastResizingBarPositionEdge, m_lastResizingBarPosition);
		}

		private void ClearResizingBar(ControlEdge edge, Point atPosition)
		{
			m_lastResizingPositionValid			= false;
			m_lastResizingBarPositionEdge			= ControlEdge.None;
		}
		#endregion

		#region Misc helpers
		/// <summary>
		/// While tracking, the cursor is always Hand. Otherwise it starts as Arrow and becomes a
		/// split cursor only for an edge whose resizable flag is set, so a disabled edge and
		/// ControlEdge.None both keep the arrow.
		/// </summary>
		private void SetCursorForEdge(ControlEdge edge)
		{
			if (m_nowTrackingMouse)
				this.Cursor		= Cursors.Hand;
			else
			{
				this.Cursor		= Cursors.Arrow;

				switch (edge)
				{
					case ControlEdge.Bottom:
						if (m_bottomIsResizable)
							this.Cursor		= Cursors.HSplit;
						break;

					case ControlEdge.Right:
						if (m_rightIsResizable)
							this.Cursor		= Cursors.VSplit;
						break;
				}
			}
		}
		#endregion
	}
}
