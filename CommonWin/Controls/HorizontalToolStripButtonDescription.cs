/*
 * Holds the settings for one button of a horizontal tool strip, on top of the base description: a
 * width, whether the button can be closed, and an image. The properties only store values, and
 * nothing here reacts when they change.
 */
using System.Drawing;
using System.Windows.Forms;
using Common;
using Common.Util;

namespace CommonWin.Controls
{
    public class HorizontalToolStripButtonDescription : ToolStripButtonDescriptionBase
    {
        /// <summary>
        /// Starts at -1 until it is set, and the setter accepts any value unchecked.
        /// </summary>
        private int m_buttonWidth = -1;
        private bool m_closable;
        private Image m_image;

        public HorizontalToolStripButtonDescription(IToolStripButtonList buttonList) : base(buttonList)
        {
        }

        public HorizontalToolStripButtonDescription(IToolStripButtonList buttonList, string text,
            string imageKey, object tag) : base(buttonList, text, imageKey, tag)
        {
        }

        public int ButtonWidth
        {
            get { return m_buttonWidth; }
            set { m_buttonWidth = value; }
        }

        public bool Closable
        {
            get { return m_closable; }
            set { m_closable = value; }
        }

        public Image ButtonImage
        {
            get { return m_image; }
            set { m_image = value; }
        }
    }
}
