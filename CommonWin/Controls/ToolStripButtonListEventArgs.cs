using System;
using System.Windows.Forms;

namespace CommonWin.Controls
{
    /// <summary>
    /// Holds the button list and the button a button list event is about.
    /// </summary>
    public class ToolStripButtonListEventArgs : EventArgs
    {
        /// <summary>
        /// Without an original event, OriginalEventArgs is EventArgs.Empty rather than null.
        /// </summary>
        public ToolStripButtonListEventArgs(IToolStripButtonList list, ToolStripButton button)
            : this(list, button, EventArgs.Empty)
        {
        }

        /// <summary>
        /// The arguments are stored as given, so any of them may be null if the caller passes null.
        /// </summary>
        public ToolStripButtonListEventArgs(IToolStripButtonList list, ToolStripButton button, EventArgs originalEventArgs)
        {
            m_list = list;
            m_button = button;
            m_originalEventArgs = originalEventArgs;
        }

        /// <summary>
        /// Gets the button list that raised the event.
        /// </summary>
        public IToolStripButtonList TheList
        {
            get { return m_list; }
        }

        /// <summary>
        /// Gets the button the event is about.
        /// </summary>
        public ToolStripButton TheButton
        {
            get { return m_button; }
        }

        /// <summary>
        /// Gets the original event arguments of a click.
        /// </summary>
        public EventArgs OriginalEventArgs
        {
            get { return m_originalEventArgs; }
        }

        private IToolStripButtonList m_list;
        private ToolStripButton m_button;
        private EventArgs m_originalEventArgs;
    }
}
