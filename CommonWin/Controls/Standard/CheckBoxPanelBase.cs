/*
 * Stacks check boxes down a panel in font-sized columns, moving to a new column when a box would
 * reach the bottom edge; subclasses add them in LoadCheckBoxes, which runs on control creation.
 */
using System.Drawing;
using System.Windows.Forms;

using Common.Logging;
using Common.Logging.Logs;

namespace CommonWin.Controls.Standard
{
	public abstract class CheckBoxPanelBase : PanelBase
	{
		private int m_nextY = TOP_GAP;
		private int m_nextX = LEFT_GAP;

		private const int TOP_GAP	= 10;
		private const int BOTTOM_GAP = 10;
		private const int LEFT_GAP	= 10;
		private const int RIGHT_GAP	= 10;

		private const int VERT_GAP	= 10;
		private const int HORZ_GAP 	= 10;

		private const int CBX_WIDTH_FACTOR = 15;

		public CheckBoxPanelBase() : base()
		{
		}

		protected abstract void LoadCheckBoxes();

		protected override void OnCreateControl()
		{
			base.OnCreateControl ();
			LoadCheckBoxes();
		}

		protected void Add(CheckBoxBase control)
		{
			Dbg.Log(control, this, "Add", "No control provided");

			if (control != null)
			{
				Font font = this.Font;
				int ht = font.Height;

				control.Height = ht;
				control.Width = CBX_WIDTH_FACTOR * ht;

				int nextY = m_nextY + control.Height;
				// Example: a 13-pixel font gives a 13 by 195 box; at m_nextY 190 on a 200-high
				// panel, 203 reaches the edge, so the box goes to y 10 one 205-pixel column step
				// right.
				if (nextY >= this.Height)
				{
					m_nextY = TOP_GAP;
					m_nextX += control.Width + HORZ_GAP;
				}

				control.Top = m_nextY;
				control.Left = m_nextX;

				m_nextY += control.Height + VERT_GAP;
				this.Controls.Add(control);
			}
		}
	}
}
