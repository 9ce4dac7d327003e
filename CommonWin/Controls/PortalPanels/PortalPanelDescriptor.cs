/*
 * Describes portal panels as key-value descriptors, holding title, visibility and full display
 * along with the panel type kept by the TypeDescriptor base. It also groups them in a collection
 * that can be rebuilt from text. SetStringRepresentation splits the text into lines and builds one
 * descriptor per non-blank line through the string constructor. Each line must therefore hold
 * exactly one descriptor's representation. Add drops null entries, so the list never holds nulls.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Common.BaseClasses;
using Common.Descriptors;
using Common.Logging;
using Common.Util;

namespace CommonWin.Controls.PortalPanels
{
    public class PortalPanelDescriptorCollection : IDescriptorCollectionBase
    {
        #region Constructors
        public PortalPanelDescriptorCollection() :base()
        {
        }
        /// <summary>
        /// Fills the new collection through Add, so null entries in the arguments are skipped.
        /// </summary>
        protected PortalPanelDescriptorCollection(params PortalPanelDescriptor[] objs)
        {
            Add(objs);
        }
        #endregion Constructors



        #region ICollectionBase methods
        public override void SetStringRepresentation(string representation)
        {
            // Cleared first, so afterwards the collection holds only what the text describes; an
            // empty representation leaves it empty.
            List.Clear();
            if (!EmptyObject(representation))
            {
                string[] pieces = Common.Util.StringHelper.LinesFromString(representation);
                if (pieces != null)
                {
                    string thisOneRep; 
                    PortalPanelDescriptor thisOne; 
                    foreach (string piece in pieces)
                    {
                        // Trailing whitespace is removed, so a line of only spaces counts as empty
                        // and is skipped instead of becoming a descriptor.
                        thisOneRep = piece.TrimEnd();
                        if (EmptyObject(thisOneRep)) continue; // the line end after the last descriptor
                        thisOne = new PortalPanelDescriptor(thisOneRep);
                        Add(thisOne);
                    }
                }
            }
        }
        #endregion ICollectionBase methods

        #region methods
        public void Add(params PortalPanelDescriptor[] objs)
        {
            if (objs != null)
            {
                int count = objs.Length;
                for (int i = 0; i < count; i++)
                {
                    PortalPanelDescriptor obj = objs[i];
                    // The entry and a message for a missing one go to the debug log. The null
                    // check below then skips a missing entry rather than adding it.
                    Logs.Dbg.Log(obj, this, "Add", "No object at " + i);
                    if (obj != null)
                    {
                        List.Add(obj);
                    }
                }
            }
        }
        #endregion methods
    }




    public class PortalPanelDescriptor : TypeDescriptor
    {
        /// <summary>
        /// Keys under which the properties below store their values through GetValue and SetValue.
        /// </summary>
        private const string TITLE = "Title";
        private const string TYPE_OF_PANEL = "TypeOfPanel";
        private const string VISIBLE = "Visible";
        private const string FULL_DISPLAY = "FullDisplay";

        #region Constructors
        /// <summary>
        /// The panel type goes to the base class, and the title, visibility and full-display flag
        /// are copied from the live panel.
        /// </summary>
        public PortalPanelDescriptor(PortalPanelBase panel) :base(panel.GetType())
        {
            Logs.Dbg.Log(panel, this, "Constructor", "No panel provided");
            if (panel != null)
            {
                Title = NewString(panel.Title);
                Visible = panel.Visible;
                FullDisplay = panel.FullDisplay;
            }
        }
        /// <summary>
        /// FullDisplay is not set here; it reads whatever GetBoolValue returns for a key that was
        /// never stored.
        /// </summary>
        public PortalPanelDescriptor(string title, Type typeOfPortalPanel, bool visible) :base(typeOfPortalPanel)
        {
            Logs.Dbg.Log(EmptyObject(title), this, "Constructor", "No title provided");
            Title = NewString(title);
            Visible = visible;
        }
        /// <summary>
        /// Rebuilds a descriptor from one line of the collection's text form.
        /// </summary>
        public PortalPanelDescriptor(string stringRepresentation) :base(stringRepresentation)
        {
        }
        #endregion Constructors


        #region Properties
        public string Title
        {
            get
            {
                return GetValue(TITLE);
            }
            set
            {
                // The value is passed through NewString before it is stored under TITLE.
                SetValue(TITLE, NewString(value));
            }
        }
        public bool Visible
        {
            get
            {
                // Stored under VISIBLE and read back as a bool through GetBoolValue.
                return GetBoolValue(VISIBLE);
            }
            set
            {
                SetValue(VISIBLE, value);
            }
        }
        public bool FullDisplay
        {
            get
            {
                return GetBoolValue(FULL_DISPLAY);
            }
            set
            {
                SetValue(FULL_DISPLAY, value);
            }
        }
        #endregion Properties
    }
}
