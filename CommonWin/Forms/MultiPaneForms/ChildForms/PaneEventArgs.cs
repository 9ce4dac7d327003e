/*
 * Carries one event between the panes of a multi-pane form: which kind of event it is and which
 * form raised it. It can also hold a control, an object, and the original sender and EventArgs of
 * the UI event that triggered it. The constructor fixes the type and the sender, and the other
 * four values are set afterwards through their properties. ParentPaneSet, ParentPaneSetName and
 * ParentForm are not stored but worked out on each read by asking the sender, so they are null
 * whenever the sender is null or answers null. Dump and ToString turn the contents into text for
 * logging.
 */
using System;
using System.Windows.Forms; 
using Common.BaseClasses;
using Common.Util;
using Common.Logging;
using CommonWin.Forms.MultiPaneForms.MultiPaneSets; 
using CommonWin.Forms.MultiPaneForms.ParentForms; 
using CommonWin.Forms.MultiPaneForms.ChildForms.NavigationPanes; 

namespace CommonWin.Forms.MultiPaneForms.ChildForms
{
    /// <summary>
    /// Event data sent between multi-pane forms
    /// </summary>
    public class PaneEventArgs : EventArgs, IDumpInterface
    {
        /// <summary>
        /// Fixed at construction; neither the event type nor the sender has a setter.
        /// </summary>
        private PaneEventType m_eventType;
        private IMultiPaneForm m_sender; 
        private Control m_associatedControl;
        private object m_associatedObject;

        /// <summary>
        /// The UI event this pane event wraps, such as a menu or button click, kept so receivers
        /// can still reach the original control and its arguments.
        /// </summary>
        private EventArgs m_originalEventArgs; 
        private object m_originalSender;

        //---------------------------------------------------------------------------
        public PaneEventArgs(IMultiPaneForm sender, PaneEventType eventType)
        {
            // A null sender is logged but still accepted, and the derived properties below then
            // return null.
            Logs.Dbg.Log(sender, this, "Constructor", "No sender provided"); 

            m_sender = sender; 
            m_eventType = eventType;
        }
        //---------------------------------------------------------------------------
        public IMultiPaneForm Sender
        {
            get
            {
                return m_sender; 
            }
        }
        //---------------------------------------------------------------------------
        public PaneEventType EventType
        {
            get
            {
                return m_eventType; 
            }
        }
        //---------------------------------------------------------------------------
        public MultiPaneSetBase ParentPaneSet
        {
            get
            {
                MultiPaneSetBase paneSet = null; 

                Logs.Dbg.Log(m_sender, this, "ParentPaneSet", "No sender available"); 
                if (m_sender != null)
                {
                    paneSet = m_sender.GetParentPaneSet(); 
                }
                return paneSet; 
            }
        }
        //---------------------------------------------------------------------------
        public string ParentPaneSetName
        {
            get
            {
                string paneSetName = null;  

                // Goes through ParentPaneSet, so a missing sender and a sender without a pane set
                // both give null rather than a title.
                MultiPaneSetBase paneSet = ParentPaneSet;  

                Logs.Dbg.Log(paneSet, this, "ParentPaneSetName", "No parent pane set available");
                if (paneSet != null)
                {
                    paneSetName = paneSet.GetTitle(); 
                }
                return paneSetName; 
            }
        }
        //---------------------------------------------------------------------------
        public ParentMultiPaneFormBase ParentForm
        {
            get
            {
                ParentMultiPaneFormBase parentForm = null; 

                Logs.Dbg.Log(m_sender, this, "ParentForm", "No sender available"); 
                if (m_sender != null)
                {
                    // The ParentMultiPaneFormBase version of GetParentForm returns null, so an
                    // event raised by a parent form has no ParentForm here.
                    parentForm = m_sender.GetParentForm(); 
                }
                return parentForm; 
            }
        }
        //---------------------------------------------------------------------------
        public object AssociatedObject 
        {
            get
            {
                return m_associatedObject; 
            }
            set
            {
                m_associatedObject = value; 
            }
         }
        //---------------------------------------------------------------------------
        public System.Windows.Forms.Control AssociatedControl
        {
            get
            {
                return m_associatedControl; 
            }
            set
            {
                m_associatedControl = value; 
            }
        }
        //---------------------------------------------------------------------------
        public object OriginalSender
        {
            get
            {
                return m_originalSender; 
            }
            set
            {
                m_originalSender = value; 
            }
        }
        //---------------------------------------------------------------------------
        public EventArgs OriginalEventArgs
        {
            get 
            {
                return m_originalEventArgs; 
            }
            set
            {
                m_originalEventArgs = value; 
            }
        }
        //---------------------------------------------------------------------------
        public virtual string Dump()
        {
            return Dump(new Indentation(), "");
        }
        //---------------------------------------------------------------------------
        public virtual string Dump(Indentation indenter, string prefix)
        {
            // The first line names this object, and the fields follow one indentation level
            // deeper. Indent and UnIndent are paired, so the shared indenter is back at the
            // caller's level when this returns.
            string retBuf = LoggingHelper.BasicDumpWithName(indenter, this, prefix) + Environment.NewLine;
            indenter.Indent();

            retBuf += LoggingHelper.Dump(indenter, m_eventType.ToString(), "Event Type");
            // The sender and the control are shown by short class name only, while the other
            // objects are passed on whole for LoggingHelper to format.
            retBuf += LoggingHelper.Dump(indenter, HelperClassBase.ShortClassName(m_sender), "Sender");

            retBuf += LoggingHelper.Dump(indenter, HelperClassBase.ShortClassName(m_associatedControl), "Associated Control");
            retBuf += LoggingHelper.Dump(indenter, m_associatedObject, "Associated Object");

            retBuf += LoggingHelper.Dump(indenter, m_originalSender, "Original Sender"); 
            retBuf += LoggingHelper.Dump(indenter, m_originalEventArgs, "Original Event Arguments"); 
            indenter.UnIndent();
            return retBuf;
        }
        //---------------------------------------------------------------------------
        public override string ToString()
        {
            string buf = null;

            // buf starts as null, and C# string concatenation treats null as empty, so the text
            // begins with the upper-cased event type. A Button_Clicked event with no sender reads
            // BUTTON_CLICKED from '[Unknown Sender]'.
            buf = buf + m_eventType.ToString().ToUpper() + " from '";
            if (m_sender != null)
            {
                buf += HelperClassBase.ShortClassName(m_sender); 
            }
            else
            {
                buf += "[Unknown Sender]"; 
            }
            buf += "'";

            return buf;
        }
    }
}
