/*
 * A drawing control that animates a filled circle on a worker thread and that takes part in the
 * shared visual-mode, colour-set and dump mechanisms. Once the control is created, a thread loops
 * until Dispose: it asks the abstract NextPoint for the ball's new position, stores it in X and Y,
 * calls Invalidate so OnPaint draws the ball there, and then sleeps for Interval milliseconds.
 * ReboundingMovingBallControl supplies a NextPoint that reverses a step whenever the ball reaches
 * an edge.
 */
using System;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;

using Common.Config.Items;
using Common.Logging;
using Common.Util;

using CommonWin.ColorSets;
using CommonWin.Forms;
using CommonWin.Util;

namespace CommonWin.Controls
{
	public abstract class MovingBallBase : System.Windows.Forms.Control, IControlBase, IVisualModeUser, IDumpInterface
	{
		/// <summary>
		/// Top-left corner of the ball's bounding box in client coordinates; the worker thread
		/// rewrites it on every tick.
		/// </summary>
		private int m_x = 0, m_y = 0;
		/// <summary>
		/// Pixels added to X and Y per tick and the pause between ticks in milliseconds, so by
		/// default the ball moves one pixel diagonally every 5 ms.
		/// </summary>
		private int m_xStep = 1, m_yStep = 1, m_interval = 5;
		private int m_radius = 10;
		private Color m_color = Color.Red;
		private ColorSetType m_colorSetType = ColorSetType.Default;
		private ThreadStart m_threadStart;
		private Thread m_thread;
		/// <summary>
		/// Set by Dispose; the worker loop checks it and has no other way to stop.
		/// </summary>
		private bool m_disposed = false;

		public MovingBallBase()
		{
		}

		public int BallRadius 
		{ 
			get { return m_radius; }
			set { m_radius = value; }
		}

		public Color BallColor
		{ 
			get { return m_color; }
			set { m_color = value; }
		}

		public int X
		{ 
			get { return m_x; }
			set { m_x = value; }
		}

		public int Y
		{ 
			get { return m_y; }
			set { m_y = value; }
		}

		public int XStep
		{ 
			get { return m_xStep; }
			set { m_xStep = value; }
		}

		public int YStep
		{ 
			get { return m_yStep; }
			set { m_yStep = value; }
		}

		public int Interval
		{ 
			get { return m_interval; }
			set { m_interval = value; }
		}

		public void OnIntervalUpdate() 
		{
			while (!m_disposed)
			{
				Point point = new Point(X, Y);
				Point nextPoint = NextPoint(point);

				X = nextPoint.X;
				Y = nextPoint.Y;

				// Only requests a repaint; the ball actually appears at the new X and Y when
				// OnPaint runs.
				Invalidate();
				Thread.Sleep(Interval);
			}
		}

		protected abstract Point NextPoint(Point currentPoint);

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);

			Graphics g = e.Graphics;
			Brush b = new SolidBrush(BallColor);
			// BallRadius is used as both the width and the height of the bounding box, so the
			// circle is BallRadius pixels across; the rebounding edge checks use the same extent.
			g.FillEllipse(b, X, Y, BallRadius, BallRadius);
		}

		protected virtual Form GetParentForm()
		{
			return FormHelper.GetParentForm(this);
		}

		protected virtual FormBase GetParentFormBase()
		{
			return FormHelper.GetParentFormBase(this);
		}

		protected override void OnCreateControl()
		{
			base.OnCreateControl ();

			// The loop starts only once the control is created, so NextPoint can rely on a
			// meaningful Width and Height.
			m_threadStart = new ThreadStart(OnIntervalUpdate);
			m_thread = new Thread(m_threadStart);
			m_thread.Start();

			ControlHelper.OnControlCreated(this);
		}

		protected override void Dispose(bool disposing)
		{
			base.Dispose(disposing);
			// The worker sees the flag at its next check, which can be up to one Interval after
			// disposal.
			m_disposed = true;
		}

		public virtual string Dump()
		{
			return Dump(new Common.BaseClasses.Indentation(), "");
		}

		public virtual string Dump(Common.BaseClasses.Indentation indenter, string prefix)
		{
			string dump = LoggingHelper.BasicDumpWithName(indenter, this, prefix) + System.Environment.NewLine; 

			indenter.Indent();
			dump += LoggingHelper.Dump(indenter, this.Visible, "Visible");

			indenter.UnIndent();

			return dump;
		}

		public void OnVisualModeOfParentChanged()
		{
			ControlHelper.OnVisualModeOfParentChanged(this.GetParentFormBase(), this);
		}

		public string GetName()
		{
			return Name;
		}

		public void SetVisualMode(VisualMode mode)
		{
			// EDIT shows and enables the ball, VIEW shows it but disables input, and INVISIBLE
			// hides and disables it.
			switch (mode)
			{
				case VisualMode.EDIT:
					this.Visible = true;
					this.Enabled = true;
					break;

				case VisualMode.INVISIBLE:
					this.Visible = false;
					this.Enabled = false;
					break;

				case VisualMode.VIEW:
					this.Visible = true;
					this.Enabled = false;
					break;

				// An unrecognised mode is only logged, and visibility and enabled state stay
				// unchanged.
				default:
					Logs.Dbg.Log(this, "SetVisualMode", "Unknown visual mode: " + mode);
					break;
			}
		}

		public void SetName(string name)
		{
			Name = name;
		}

		public ColorSetType ColorSetType
		{
			get
			{
				return m_colorSetType;
			}
			set
			{
				m_colorSetType = value;
				// Assigning a colour set applies it at once through the shared helper.
				ControlHelper.SetControlColors(this);
			}
		}

		public ColorSetType GetColorSetType()
		{
			return m_colorSetType;
		}
	}

	public class ReboundingMovingBallControl : MovingBallBase
	{
		public ReboundingMovingBallControl() 
		{
		}

		/// <summary>
		/// Example: with Width 100, BallRadius 10, X 90 and XStep 1, the check 90 + 10 &gt;= 100
		/// flips XStep to -1, and the method returns X 89. A negative step flips back once X
		/// reaches 0 or less.
		/// </summary>
		protected override Point NextPoint(Point currentPoint) 
		{
			if (XStep > 0)
			{
				if (currentPoint.X + BallRadius >= this.Width)
				{
					XStep = -XStep;
				}
			}
			else
			{
				if (currentPoint.X <= 0)
				{
					XStep = -XStep;
				}
			}
			
			if (YStep > 0)
			{
				if (currentPoint.Y + BallRadius >= this.Height)
				{
					YStep = -YStep;
				}
			}
			else
			{
				if (currentPoint.Y <= 0)
				{
					YStep = -YStep;
				}
			}

			// The step is applied after any reversal, so on the tick that reaches an edge the ball
			// already moves back.
			return new Point(currentPoint.X + XStep, currentPoint.Y + YStep);
		}
	}
}
