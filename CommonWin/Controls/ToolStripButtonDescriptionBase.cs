using System.Windows.Forms;
using Common.BaseClasses;
using Common.Logging;

namespace CommonWin.Controls
{
    /// <summary>
    /// A base implementation for an individual button's information and a link to its actual object when used.
    /// </summary>
    public abstract class ToolStripButtonDescriptionBase : BaseClass
    {
        /// <summary>
        /// Default constructor.
        /// </summary>
        /// <param name="buttonList">The list of buttons that contain this button.</param>
        protected ToolStripButtonDescriptionBase(IToolStripButtonList buttonList)
        {
            // A null list is logged but still stored. Checking a button then skips
            // GenerateButtonCheckChangedEvent.
            Logs.Dbg.Log(buttonList, this, "Constructor", "No button list provided");
            m_buttonList = buttonList;
        }
        /// <summary>
        /// Optional constructor.
        /// </summary>
        /// <param name="buttonList">The list of buttons that contain this button.</param>
        /// <param name="text">Name of button.</param>
        /// <param name="imageKey">Image key of button.</param>
        /// <param name="tag">Associated tag of button.</param>
        protected ToolStripButtonDescriptionBase(IToolStripButtonList buttonList, string text, string imageKey, object tag)
        {
            Logs.Dbg.Log(buttonList, this, "Constructor", "No button list provided");
            m_buttonList = buttonList;
            Logs.Dbg.Log(EmptyObject(text), this, "Constructor", "No text provided");
            // Text, ImageKey and Tag go through their setters, which only store the value. Unlike
            // Checked, none of them, nor DisplayStyle, touches an actual button, so changes after
            // the button exists are not shown by it.
            Text = text;
            ImageKey = imageKey;
            Tag = tag;
        }
        /// <summary>
        /// Gets or sets the text that will display in the label part of the button.
        /// </summary>
        public string Text
        {
            get
            {
                return NewString(m_text);
            }
            set
            {
                m_text = NewString(value);
            }
        }
        /// <summary>
        /// Gets or sets the image key representing the associated button image within the control's image list.
        /// </summary>
        public string ImageKey
        {
            get
            {
                return NewString(m_imageKey);
            }
            set
            {
                m_imageKey = NewString(value);
            }
        }
        /// <summary>
        /// Gets or sets a tag associated with this button.
        /// </summary>
        public object Tag
        {
            get
            {
                return m_tag;
            }
            set
            {
                m_tag = value;
            }
        }
        /// <summary>
        /// Gets or sets the display style of the button. The default value is Image and text.
        /// </summary>
        public ToolStripItemDisplayStyle DisplayStyle
        {
            get
            {
                return m_displayStyle;
            }
            set
            {
                m_displayStyle = value;
            }
        }
        /// <summary>
        /// Gets or sets the button as checked.
        /// </summary>
        public bool Checked
        {
            get
            {
                return m_checked;
            }
            set
            {
                // The value is stored even when no button is attached. SetActualButton does not
                // apply it later, so a Checked value set before the button exists never reaches
                // that button.
                m_checked = value;
                ToolStripButton button = GetActualButton();
                if (button != null)
                {
                    button.Checked = m_checked;
                    // The button is repainted so the renderer sees the new Checked state, which
                    // selects the pressed brush.
                    button.Invalidate();
                    // The change event fires only when the button becomes checked and is attached.
                    // Unchecking raises nothing.
                    if (m_checked)
                    {
                        Logs.Dbg.Log(m_buttonList, this, "Checked", "No button list found");
                        if (m_buttonList != null)
                        {
                            m_buttonList.GenerateButtonCheckChangedEvent();
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Provides comparison between objects.
        /// </summary>
        public override bool Equals(object obj)
        {
            bool result = false;
            // if obj is of proper type and is not null
            if (obj is ToolStripButtonDescriptionBase)
            {
                // Text and ImageKey are compared as string values. Tag is compared by reference
                // with ==, so two distinct but equal-valued tags make the descriptions unequal.
                // DisplayStyle and Checked take no part in equality.
                ToolStripButtonDescriptionBase compare = (ToolStripButtonDescriptionBase)obj;
                // if text is same && image key is same && tag is same
                if (Text == compare.Text &&
                    ImageKey == compare.ImageKey &&
                    Tag == compare.Tag)
                {
                    result = true;
                }
            }
            return result;
        }
        /// <summary>
        /// Generates hash code for this button description.
        /// </summary>
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
        /// <summary>
        /// Sets the actual button that this description represents.
        /// </summary>
        /// <param name="button">The button generated using this description.</param>
        public void SetActualButton(ToolStripButton button)
        {
            // Only the reference is stored here. Checked, Text and the other values are not
            // applied to the button.
            m_actualButton = button;
        }
        /// <summary>
        /// Returns the actual button that this description represents. This might return null.
        /// </summary>
        /// <returns>Actual button object.</returns>
        public ToolStripButton GetActualButton()
        {
            return m_actualButton;
        }
        /// <summary>
        /// The image key used by the default image list.
        /// </summary>
        private string m_imageKey;
        /// <summary>
        /// The final button created using this description.
        /// </summary>
        private ToolStripButton m_actualButton;
        /// <summary>
        /// Holds true if this button is a "checked" button.
        /// </summary>
        private bool m_checked = false;
        /// <summary>
        /// What the final button will display as in terms of text and image. This defaults to text and image.
        /// </summary>
        private ToolStripItemDisplayStyle m_displayStyle = ToolStripItemDisplayStyle.ImageAndText;
        /// <summary>
        /// The actual text of this button.
        /// </summary>
        private string m_text;
        /// <summary>
        /// Any tag associated with this button (default: null.)
        /// </summary>
        private object m_tag;
        /// <summary>
        /// The list of buttons.
        /// </summary>
        private IToolStripButtonList m_buttonList;
    }
}
