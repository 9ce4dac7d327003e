/*
 * Fits a WinForms picture box into the IControlBase contract shared by the other controls. It
 * registers with ControlHelper once the control is created, not in the constructor. SetVisualMode
 * maps EDIT to visible and enabled, VIEW to visible but disabled, and INVISIBLE to hidden and
 * disabled, and logs any other mode. Setting ColorSetType stores the value and has ControlHelper
 * apply the colors. Dump writes the basic name line and then the Visible flag, one indent level
 * deeper.
 */
using System;
using System.Windows.Forms;
using Common.Logging;
using Common.Util;
using CommonWin.ColorSets;
using CommonWin.Util;

namespace CommonWin.Controls.Standard
{
    /// <summary>
    /// A basic implementation for PictureBoxes
    /// </summary>
    public class PictureBoxBase : PictureBox, IControlBase
    {
        /// <summary>
        /// Stays Default until the ColorSetType setter runs; GetColorSetType returns this field.
        /// </summary>
        ColorSetType m_colorSetType = ColorSetType.Default;


        public PictureBoxBase()
        {

        }

        #region protected methods
        /// <summary>
        /// Tasks to perform after the control is actually created
        /// </summary>
        protected override void OnCreateControl()
        {
            // The base runs first so the control is fully created before ControlHelper works on
            // it.
            base.OnCreateControl();
            ControlHelper.OnControlCreated(this);
        }
         

        /// <summary>
        /// Gets the parent as a base Form or null of it does not exist
        /// </summary>
        protected virtual Form GetParentForm()
        {
            return FormHelper.GetParentForm(this);
        }
        /// <summary>
        /// Gets the parent as a base Form or null of it does not exist
        /// </summary>
        protected virtual Forms.FormBase GetParentFormBase()
        {
            return FormHelper.GetParentFormBase(this);
        } 
        #endregion protected methods


        #region IDumpInferface methods
        public virtual string Dump()
        {
            return Dump(new Common.BaseClasses.Indentation(), "");
        }
        public virtual string Dump(Common.BaseClasses.Indentation indenter, string prefix)
        {
            string returnValue = LoggingHelper.BasicDumpWithName(indenter, this, prefix) + Environment.NewLine;
            indenter.Indent();
            // The only property dumped beyond the name line is Visible; Enabled and the color set
            // are left out.
            returnValue += LoggingHelper.Dump(indenter, Visible, "Visible");
            indenter.UnIndent();

            return returnValue;
        }
        #endregion IDumpInferface methods


        #region IVisualModeUser methods
        public void OnVisualModeOfParentChanged()
        {
            // The parent FormBase is looked up at each call, so the current parent is the one
            // passed to the helper.
            ControlHelper.OnVisualModeOfParentChanged(GetParentFormBase(), this);
        }
        #endregion IVisualModeUser methods

        #region IControlBase methods
        public string GetName()
        {
            return Name;
        }

        /// <summary>
        /// No earlier Enabled value is remembered, so EDIT always enables the picture box whatever
        /// it was before.
        /// </summary>
        public void SetVisualMode(VisualMode mode)
        {
            switch (mode)
            {
                case VisualMode.EDIT:
                    Visible = true;
                    Enabled = true;
                    break;

                // Disabled as well as hidden, so the control is also disabled if it is shown again
                // by other code.
                case VisualMode.INVISIBLE:
                    Visible = false;
                    Enabled = false;

                    break;

                case VisualMode.VIEW:
                    Visible = true;
                    Enabled = false;
                    break;

                // An unknown mode is only logged, and Visible and Enabled keep their current
                // values.
                default:
                    Logs.Dbg.Log(this, "SetVisualMode", "Unknown visual mode: " + mode.ToString());
                    break;
            }
        }


        public void SetName(string name)
        {
            Name = name;
        }
        public ColorSetType ColorSetType
        {
            get
            {
                return m_colorSetType;
            }
            set
            {
                m_colorSetType = value;
                // Stored before SetControlColors runs, so anything the helper reads back from this
                // control sees the new set.
                ControlHelper.SetControlColors(this);
            }
        }
        public ColorSetType GetColorSetType()
        {
            return m_colorSetType;
        }
        #endregion IControlBase
    }
}
