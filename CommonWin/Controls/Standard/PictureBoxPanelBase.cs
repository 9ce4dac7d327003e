/*
 * Lays out equal-sized picture boxes on a panel as a grid, filling rows left to right or, with
 * PopulateTopToBottom, columns top to bottom. All AddPictureBox calls share a next-position
 * cursor: before placing a box they wrap to a new row or column if it would pass the panel edge,
 * then advance past the box and its gap. GetNewPictureBox can be overridden to supply the box.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using CommonWin.ColorSets;
using Common.Logging;
using Common.Logging.Logs;

namespace CommonWin.Controls.Standard
{
	public class PictureBoxPanelBase : PanelBase
	{
		const int INITIAL_X				= 1;
		const int INITIAL_Y				= 1;
		const int INITIAL_HEIGHT		= 39;
		const int INITIAL_WIDTH			= 119;
		const int INITIAL_XGAP			= 5;
		const int INITIAL_YGAP			= 5;

		private bool m_topToBottom = false;
		private IContainer components;

		private int m_yGap					= INITIAL_YGAP;
		private int m_xGap					= INITIAL_XGAP;
		private int m_height				= INITIAL_HEIGHT;
		private int m_width					= INITIAL_WIDTH;
		private int m_top					= INITIAL_Y;
		private int m_left					= INITIAL_X;

		private int m_nextYPosition = INITIAL_Y;
		private int m_nextXPosition = INITIAL_X;

		private Color m_foreColor = Color.Black;
		private Color m_backColor = Color.White;

		public PictureBoxPanelBase() : base()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			// The parameterless form swaps the field defaults for a white foreground and a fixed
			// custom background.
			SetPictureBoxForeColor(Color.White);
			SetPictureBoxBackColor(Color.FromArgb(233, 111, 10));
		}

		public PictureBoxPanelBase(Color foreColor, Color backColor) : base()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			SetPictureBoxForeColor(foreColor);
			SetPictureBoxBackColor(backColor);
		}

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

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
		}

		public void ClearPictureBoxs()
		{
			ControlCollection collection = this.Controls;
			if (collection != null)
			{
				// Clear detaches every child control, not only picture boxes, without disposing
				// them; the cursor reset lets the next box start at the top left.
				collection.Clear();
			}
			m_nextYPosition = INITIAL_Y;
			m_nextXPosition = INITIAL_X;
		}

		protected PictureBox AddPictureBox()
		{
			if (m_topToBottom)
			{
				int nextY = m_nextYPosition;
				// Column mode, defaults, panel 100 high: at y 51, 51+5+39 = 95 fits; the cursor
				// moves to 95, then 95+44 = 139 overflows, so the next box goes to m_top, 124 to
				// the right.
				if ((nextY  + m_yGap + m_height) > this.Height)
				{
					m_nextYPosition = m_top;
					m_nextXPosition += (m_xGap + m_width);
				}
			}
			else
			{
				int nextX = m_nextXPosition;
				if ((nextX  + m_xGap + m_width) > this.Width)
				{
					// Row mode wraps to m_left one row lower when the box plus gap would pass the
					// right edge.
					m_nextYPosition += (m_yGap + m_height);
					m_nextXPosition = m_left;
				}
			}

			PictureBox pictureBox = GetNewPictureBox();

			pictureBox.Top = m_nextYPosition;
			pictureBox.Left = m_nextXPosition;
			pictureBox.Height = m_height;
			pictureBox.Width = m_width;
			pictureBox.BorderStyle = System.Windows.Forms.BorderStyle.None;

			if (m_topToBottom)
			{
				m_nextYPosition += (m_height + m_yGap);
			}
			else
			{
				m_nextXPosition += (m_width + m_xGap);
			}

			// Colors are read when each box is made, so later color changes leave earlier boxes as
			// they were.
			pictureBox.ForeColor = m_foreColor;
			pictureBox.BackColor = m_backColor;
			pictureBox.CreateControl();
			pictureBox.Visible = true;

			this.Controls.Add(pictureBox);

			return pictureBox;
		}

		public PictureBox AddPictureBox(Image image)
		{
			PictureBox pictureBox = AddPictureBox();

			if (image != null)
			{
				pictureBox.Image = image;
			}

			return pictureBox;
		}

		public PictureBox AddPictureBox(ImageList list, int position)
		{
			PictureBox pictureBox = null;
			// Returns null and adds nothing when the list is null, the position is past the end or
			// the image there is null.
			if ((list != null) && (position < list.Images.Count))
			{
				Image image = list.Images[position];
				if (image != null)
				{
					pictureBox = AddPictureBox(image);
				}
			}

			return pictureBox;
		}

		protected virtual PictureBox GetNewPictureBox()
		{
			return new PictureBox();
		}

		public void SetPictureBoxForeColor(Color color)
		{
			m_foreColor = color;
		}

		public void SetPictureBoxBackColor(Color color)
		{
			m_backColor = color;
		}

		[CategoryAttribute("Extended Properties")]
		public bool PopulateTopToBottom
		{
			get {return m_topToBottom;}
			set {m_topToBottom = value;}
		}

		[CategoryAttribute("Extended Properties")]
		public int PictureBoxHeight
		{
			get {return m_height;}
			set {m_height = value;}
		}

		[CategoryAttribute("Extended Properties")]
		public int PictureBoxWidth
		{
			get {return m_width;}
			set {m_width = value;}
		}

		[CategoryAttribute("Extended Properties")]
		public int PictureBoxHorizontalGap
		{
			get {return m_xGap;}
			set {m_xGap = value;}
		}

		[CategoryAttribute("Extended Properties")]
		public int PictureBoxVerticalGap
		{
			get {return m_yGap;}
			set {m_yGap = value;}
		}
	}
}
