using System;
using System.Windows.Forms;
using Common.Logging;

namespace CommonWin.Controls.Standard
{

    /// <summary>
    /// Holds information about a button click event raised from an image control.
    /// </summary>
    public class ImageClickEventArgs : EventArgs
    {
        /// <summary>
        /// Parameter based constructor. The best one to use.
        /// </summary>
        /// <param name="button">The attached button.</param>
        /// <param name="originalEventArgs">The original EventArgs that this class is based on.</param>
        public ImageClickEventArgs(ToolStripButton button, EventArgs originalEventArgs)
        {
            // A null button or null arguments are only logged and still stored. SendingButton and
            // OriginalEventArgs may therefore return null.
            Logs.Dbg.Log(button, this, "Constructor", "No button provided");
            m_button = button;
            Logs.Dbg.Log(originalEventArgs, this, "Constructor", "No event arguments provided");
            m_originalEventArgs = originalEventArgs;
        }
        /// <summary>
        /// Gets the button that sent this message.
        /// </summary>
        public ToolStripButton SendingButton
        {
            get
            {
                return m_button;
            }
        }
        /// <summary>
        /// Gets the original event arguments that this object represents.
        /// </summary>
        public EventArgs OriginalEventArgs
        {
            get
            {
                return m_originalEventArgs;
            }
        }
        /// <summary>
        /// The button that sent it.
        /// </summary>
        private ToolStripButton m_button;
        /// <summary>
        /// The original EventArgs for the button that was actually clicked.
        /// </summary>
        private EventArgs m_originalEventArgs;
    }
}
