/*
 * A check box that plugs into the shared control framework. Creation, mnemonic handling,
 * parent-form lookup and coloring are delegated to ControlHelper and FormHelper. Visual modes map
 * to Visible and Enabled, and Dump writes a short diagnostic text. Setting ColorSetType stores the
 * color set and reapplies colors at once.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Common.BaseClasses;
using Common.Logging;
using CommonWin.ColorSets;
using CommonWin.Forms;
using CommonWin.Util;

namespace CommonWin.Controls.Standard
{
    public class CheckBoxBase : CheckBox, IControlBase
    {
        /// <summary>
        /// The mnemonic key for this control. It is '\0' by default and is passed to ControlHelper
        /// on every mnemonic check.
        /// </summary>
        private char m_shortCutKey = '\0';
        private ColorSetType m_colorSetType = ColorSetType.Default;

        public CheckBoxBase()
        {
            
        }

        protected override void OnCreateControl()
        {
            // Base creation runs first, so base handlers finish before ControlHelper is given the
            // control.
            base.OnCreateControl();
            ControlHelper.OnControlCreated(this);
        }

        protected override bool ProcessMnemonic(char charCode)
        {
            return ControlHelper.ProcessMnemonic(this, m_shortCutKey, charCode);
        }

        protected virtual Form GetParentForm()
        {
            return FormHelper.GetParentForm(this);
        }

        protected virtual FormBase GetParentFormBase()
        {
            return FormHelper.GetParentFormBase(this);
        }

        #region IControlBase Members

        #region IDumpInterface Implementation

        public virtual string Dump()
        {
            return Dump(new Indentation(), "");
        }

        /// <summary>
        /// Writes the named header line, then an indented Visible entry. Indent and UnIndent are
        /// paired, so the shared indenter ends at the level where it started.
        /// </summary>
        public virtual string Dump(Indentation indenter, string prefix)
        {
            string sz = Common.Util.LoggingHelper.BasicDumpWithName(indenter, this, prefix) + Environment.NewLine;
            indenter.Indent();
            sz += Common.Util.LoggingHelper.Dump(indenter, this.Visible, "Visible");
            indenter.UnIndent();
            return sz;
        }

        #endregion IDumpInterface Implementation

        #region IVisualModeUser Members

        public void OnVisualModeOfParentChanged()
        {
            ControlHelper.OnVisualModeOfParentChanged(this.GetParentFormBase(), this);
        }

        public string GetName()
        {
            return this.Name;
        }

        public void SetVisualMode(Common.Util.VisualMode mode)
        {
            // EDIT shows and enables, VIEW shows but disables, and INVISIBLE hides and disables.
            // Any other value is only logged and leaves the control as it was.
            switch (mode)
            {
                case Common.Util.VisualMode.EDIT:
                    this.Visible = true;
                    this.Enabled = true;
                    break;
                case Common.Util.VisualMode.INVISIBLE:
                    this.Visible = false;
                    this.Enabled = false; 
                    break;
                case Common.Util.VisualMode.VIEW:
                    this.Visible = true;
                    this.Enabled = false;
                    break;
                default:
                    Logs.Dbg.Log(this, "SetVisualMode", "Unknown visual mode: " + mode.ToString());
                    break;
            }
        }

        #endregion IVisualModeUser Members

        #endregion IControlBase Members

        #region Public Methods and Properties

        [Category("Extended Properties")]
        public char shortCutKey
        {
            get { return m_shortCutKey; }
            set { m_shortCutKey = value; }
        }

        #endregion Public Methods and Properties

        public void SetName(string name)
        {
            Name = name;
        }

        #region IControlBase Members


        public ColorSetType ColorSetType
        {
            get
            {
                return m_colorSetType;
            }
            set
            {
                // The new type is stored before SetControlColors runs, so the colors are applied
                // for the value just set.
                m_colorSetType = value;
                ControlHelper.SetControlColors(this);
            }
        }

        public ColorSetType GetColorSetType()
        {
            return m_colorSetType;
        }

        #endregion
    }
}
