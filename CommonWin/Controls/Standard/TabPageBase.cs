/*
 * A tab page that joins the application's shared control framework by handing its mnemonic
 * handling, color setup, creation hook and visual-mode reaction to the ControlHelper, FormHelper
 * and LoggingHelper utilities. Its own state is just a shortcut character and a color set choice,
 * and setting the color set immediately reapplies colors through ControlHelper. When the parent's
 * visual mode changes, the page passes its enclosing FormBase to ControlHelper, while
 * SetVisualMode maps a mode onto visibility and enabled state.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using CommonWin.ColorSets;
using CommonWin.Forms;
using CommonWin.Util;
using Common.BaseClasses;
using Common.Logging;
using Common.Util;

namespace CommonWin.Controls.Standard
    {
    /// <summary>
    /// Summary description for TabPageBase.
    /// </summary>
    public class TabPageBase : System.Windows.Forms.TabPage, IControlBase
        {
        #region Constructor(s) and Initialization
        public TabPageBase()
            {
            }
        #endregion

        #region OnXxx() methods
        protected override void OnCreateControl()
            {
            // Base creation completes before the shared helper is notified about the new control.
            base.OnCreateControl();
            ControlHelper.OnControlCreated(this);
            }
        #endregion

        #region IControlBase properties
        /// <summary>
        /// Starts as character zero and is passed to ControlHelper whenever Windows asks the page
        /// to handle a mnemonic.
        /// </summary>
        private char m_shortCutKey = (char)0;

        [Category("Extended Properties")]
        public char shortCutKey
            {
            get { return m_shortCutKey; }
            set { m_shortCutKey = value; }
            }
        #endregion

        #region IControlBase other methods and methods
        private CommonWin.ColorSets.ColorSetType m_colorSetType = CommonWin.ColorSets.ColorSetType.Default;

        /// <summary>
        /// Mnemonic matching is delegated to ControlHelper with this page's shortcut key and the
        /// pressed character; the result tells Windows whether the key was consumed.
        /// </summary>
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

        public virtual string Dump()
            {
            return Dump(new Indentation(), "");
            }

        public virtual string Dump(Indentation indenter, string prefix)
            {
            // The dump is a name line followed by an indented Visible entry, with Indent and
            // UnIndent paired around the nested entries.
            string description = LoggingHelper.BasicDumpWithName(indenter, this, prefix) + Environment.NewLine;

            indenter.Indent();
            description += LoggingHelper.Dump(indenter, Visible, "Visible");
            indenter.UnIndent();

            return description;
            }
        #endregion

        #region IVisualModeUser methods
        public void OnVisualModeOfParentChanged()
            {
            ControlHelper.OnVisualModeOfParentChanged(GetParentFormBase(), this);
            }
        #endregion

        #region IControlBase methods
        public string GetName()
            {
            return Name;
            }

        public void SetVisualMode(VisualMode mode)
            {
            // EDIT and VIEW set the same state, visible and enabled, so the page itself does not
            // distinguish them; INVISIBLE both hides and disables it.
            switch (mode)
                {
                case VisualMode.EDIT:
                    Visible = true;
                    Enabled = true;
                    break;

                case VisualMode.INVISIBLE:
                    Visible = false;
                    Enabled = false;
                    break;

                case VisualMode.VIEW:
                    Visible = true;
                    Enabled = true;
                    break;
                            
                // Any other value leaves visibility and enabled state untouched and only writes a
                // debug log entry.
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
            get { return m_colorSetType; }
            // Each assignment reapplies colors, even when the value is unchanged; the field is
            // updated first, then ControlHelper recolors the page.
            set
                {
                m_colorSetType = value;
                ControlHelper.SetControlColors(this);
                }
            }

        public ColorSetType GetColorSetType()
            {
            return m_colorSetType;
            }
        #endregion
        } // End class TabPageBase
    } // end of namespace CommonWin.Controls.Standard
