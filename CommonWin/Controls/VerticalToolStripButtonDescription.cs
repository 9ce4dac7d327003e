using System.Windows.Forms;
using System.Drawing;

namespace CommonWin.Controls
{
    /// <summary>
    /// Holds vertical tool strip button description. This class adds height data to a tool strip button description.
    /// </summary>
    public class VerticalToolStripButtonDescription : ToolStripButtonDescriptionBase
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="buttonList">The list of buttons that contain this button.</param>
        public VerticalToolStripButtonDescription(IToolStripButtonList buttonList) : base(buttonList)
        {
        }
        /// <summary>
        /// Overloaded constructor.
        /// </summary>
        /// <param name="buttonList">The list of buttons that contain this button.</param>
        /// <param name="text">Text to display in button.</param>
        /// <param name="imageKey">Image within image list of control to show in button.</param>
        /// <param name="tag">Associated object with this button.</param>
        public VerticalToolStripButtonDescription(IToolStripButtonList buttonList, string text, string imageKey, object tag) : base(buttonList, text, imageKey, tag)
        {
        }
        #region Properties
        /// <summary>
        /// The actual height of the button, by default this is the same as the height of the owning list.
        /// Higher numbers are taller buttons.
        /// </summary>
        public int ButtonHeight
        {
            get
            {
                // The field starts at -1 rather than a pixel height, which the comment above
                // describes as "same as the owning list".
                return m_buttonHeight;
            }
            set
            {
                // Any value is stored as given, with no range check, including 0 or -1.
                m_buttonHeight = value;
            }
        }
        /// <summary>
        /// Gets or Sets whether a close button is shown for this button. Defaults to false.
        /// </summary>
        public bool Closable
        {
            get
            {
                return m_closable;
            }
            set
            {
                // The value is only stored. No attached button is looked up or updated.
                m_closable = value;
            }
        }
        /// <summary>
        /// Optional image to show on this button, by itself or with the "normal" image if it exists.
        /// </summary>
        public Image ButtonImage
        {
            get
            {
                return m_image;
            }
            set
            {
                // The image is kept by reference. This class neither copies nor disposes it.
                m_image = value;
            }
        }
        #endregion
        /// <summary>
        /// The amount of height of this button, default is the height of the owning list.
        /// </summary>
        private int m_buttonHeight = -1;
        /// <summary>
        /// Holds true if this button has a "close" button.
        /// </summary>
        private bool m_closable = false;
        /// <summary>
        /// Holds the image for this button.
        /// </summary>
        private Image m_image = null;
    }
}
