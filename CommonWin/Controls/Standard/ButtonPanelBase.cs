/*
 * A panel that places buttons one after another, either filling rows left to right or columns top
 * to bottom, and wraps when the next button would pass the panel edge. A single placement cursor
 * (m_nextXPosition, m_nextYPosition) is shared by all AddButton overloads and reset by
 * ClearButtons. Every public overload goes through the protected AddButton, which gets its control
 * from the virtual GetNewButton. Size, gap and color settings are read at each add, so set them
 * before adding buttons.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Common.Logging;
using Common.Util;
using CommonWin.Controls.Standard;
using CommonWin.Util;

namespace CommonWin.Controls.Standard
{
    public class ButtonPanelBase : PanelBase
    {
        #region Private variables

        private System.ComponentModel.Container components = null;

        private int m_yGap = BUTTON_INITIAL_Y_GAP;
        private int m_xGap = BUTTON_INITIAL_X_GAP;
        private int m_height = BUTTON_INITIAL_HEIGHT;
        private int m_width = BUTTON_INITIAL_WIDTH;
        private int m_top = BUTTON_TOP;
        private int m_left = BUTTON_LEFT;
        /// <summary>
        /// The placement cursor marks where the next button's top-left corner goes. It starts at
        /// m_top/m_left, AddButton moves it, and ClearButtons resets it.
        /// </summary>
        private int m_nextYPosition = BUTTON_TOP;
        private int m_nextXPosition = BUTTON_LEFT;
        private bool m_topToBottom = false;
        private bool m_loaded = false;
        private Color m_foreColor = System.Drawing.Color.Black;
        private Color m_backColor = System.Drawing.Color.White;

        #endregion Private variables

        #region Constants

        private const int BUTTON_TOP = 1;
        private const int BUTTON_LEFT = BUTTON_TOP;
        private const int BUTTON_INITIAL_HEIGHT = 39;
        private const int BUTTON_INITIAL_WIDTH = 119;
        private const int BUTTON_INITIAL_X_GAP = 5;
        private const int BUTTON_INITIAL_Y_GAP = 5;

        #endregion Constants

        public ButtonPanelBase()
        {
            InitializeComponent();
            // The default constructor gives buttons white text on an orange background, replacing
            // the black-on-white field defaults.
            SetButtonForeColor(Color.White);
            SetButtonBackColor(Color.FromArgb(233, 111, 10));
        }

        public ButtonPanelBase(Color foreColor, Color backColor)
        {
            InitializeComponent();
            SetButtonForeColor(foreColor);
            SetButtonBackColor(backColor);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.Name = "ButtonPanelBase";
            this.Size = new System.Drawing.Size(384, 112);
        }

        /// <summary>
        /// Removes every child control, not only buttons, and moves the cursor back to the first
        /// slot. Controls.Clear does not dispose the removed controls.
        /// </summary>
        public void ClearButtons()
        {
            Control.ControlCollection controls = this.Controls;
            if (controls != null)
                controls.Clear();
            m_nextYPosition = m_top;
            m_nextXPosition = m_left;
        }

        protected Button AddButton()
        {
            // The wrap check happens before placing. In top-to-bottom mode, if the button plus a
            // vertical gap would pass the panel height, a new column starts one button width plus
            // gap to the right. Only the flow direction is compared with the panel size.
            if (m_topToBottom)
            {
                if ((m_nextYPosition + m_yGap + m_height) > this.Height)
                {
                    m_nextYPosition = m_top;
                    m_nextXPosition = m_nextXPosition + m_xGap + m_width;
                }
            }
            else
            {
                // With the defaults on a 384-wide panel, buttons go at x = 1, 125 and 249. For a
                // fourth button, 373 + 5 + 119 = 497 > 384, so it wraps to x = 1, y = 1 + 5 + 39 =
                // 45. The gap counts in the test.
                if ((m_nextXPosition + m_xGap + m_width) > this.Width)
                {
                    m_nextYPosition = m_nextYPosition + m_yGap + m_height;
                    m_nextXPosition = m_left;
                }
            }

            //Create button, set attributes and add it to the button panel's collection of controls.
            Button button = GetNewButton();
            button.Top = m_nextYPosition;
            button.Left = m_nextXPosition;
            button.Height = m_height;
            button.Width = m_width;
            // The cursor advances only along the flow direction; the other axis changes only on a
            // wrap.
            if (m_topToBottom)
            {
                m_nextYPosition = m_nextYPosition + m_height + m_yGap;
            }
            else
            {
                m_nextXPosition = m_nextXPosition + m_width + m_xGap;
            }
            // Colors are copied onto the button now, so later SetButtonForeColor or
            // SetButtonBackColor calls leave existing buttons unchanged.
            button.ForeColor = m_foreColor;
            button.BackColor = m_backColor;
            button.CreateControl();
            button.Visible = true;
            Controls.Add(button);
            return button;
        }

        public Button AddButton(string buttonText)
        {
            //Add a button and set it text.
            Button button = AddButton();
            if (button != null)
            {
                // A null text leaves the button's default text; the button is still added and
                // returned.
                if (buttonText != null)
                {
                    button.Text = buttonText;
                }
            }
            return button;
        }

        public Button AddButton(Image image)
        {
            //Add a button and set it image.
            Button button = AddButton();
            if (image != null)
            {
                button.Image = image;
            }
            return button;
        }

        /// <summary>
        /// Returns null, adding nothing, when the list is null, the position is not below the image
        /// count, or the image at that slot is null.
        /// </summary>
        public Button AddButton(ImageList list, int position)
        {
            Button button = null;
            if (list != null && position < list.Images.Count)
            {
                    //Get the image at the position.
                    Image image = list.Images[position];
                    if (image != null)
                    {
                        button = AddButton(image);
                    }
            }
            return button;
        }

        /// <summary>
        /// Factory hook that an override can use to return a Button subclass; AddButton then
        /// positions, sizes and colors it like any other.
        /// </summary>
        protected virtual Button GetNewButton()
        {
            return new Button();
        }

        public void SetButtonForeColor(Color color)
        {
            m_foreColor = color;
        }

        public void SetButtonBackColor(Color color)
        {
            m_backColor = color;
        }

        public bool IsLoaded()
        {
            return m_loaded;
        }

        #region Public properties

        [System.ComponentModel.Category("Extended Properties")]
        public bool PopulateTopToBottom
        {
            get
            {
                return m_topToBottom;
            }
            set
            {
                m_topToBottom = value;
            }
        }

        [System.ComponentModel.Category("Extended Properties")]
        public int ButtonHeight
        {
            get { return m_height; }
            set { m_height = value; }
        }

        [System.ComponentModel.Category("Extended Properties")]
        public int ButtonWidth
        {
            get { return m_width; }
            set { m_width = value; }
        }

        [System.ComponentModel.Category("Extended Properties")]
        public int ButtonHorizontalGap
        {
            get
            {
                return m_xGap;
            }
            set
            {
                m_xGap = value;
            }
        }

        [System.ComponentModel.Category("Extended Properties")]
        public int ButtonVerticalGap
        {
            get
            {
                return m_yGap;
            }
            set
            {
                m_yGap = value;
            }
        }

        #endregion Public properties
    }
}
