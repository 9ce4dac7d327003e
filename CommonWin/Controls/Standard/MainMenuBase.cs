/*
 * Fits the WinForms main menu into the IControlBase contract shared by the other controls, so it
 * can be dumped, named, colored and told of visual mode changes. It calls
 * ControlHelper.OnControlCreated from its constructor, because MainMenu is a Component and has no
 * OnCreateControl. Mode changes go to ControlHelper along with the parent FormBase that FormHelper
 * finds. SetVisualMode accepts the three known modes without changing the menu and logs any other
 * value.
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
    /// A base implementation for MainMenu
    /// </summary>
    public class MainMenuBase : MainMenu, IControlBase
    {
        /// <summary>
        /// Color set reported through GetColorSetType; it stays Default until the ColorSetType
        /// setter runs.
        /// </summary>
        ColorSetType m_colorSetType = ColorSetType.Default; 

        public MainMenuBase()
        {
            ControlHelper.OnControlCreated(this);
        }

        #region IDumpInterface methods
        public virtual string Dump()
        {
            return Dump(new Common.BaseClasses.Indentation(), "");
        }
        public virtual string Dump(Common.BaseClasses.Indentation indenter, string prefix)
        {
            string returnValue = LoggingHelper.BasicDumpWithName(indenter, this, prefix) + Environment.NewLine;
            // Nothing is written between Indent and UnIndent, so the dump holds only the basic
            // name line.
            indenter.Indent();
            indenter.UnIndent();

            return returnValue;
        }
        #endregion IDumpInterface methods

        #region protected methods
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

        #region IVisualModeUser methods
        public void OnVisualModeOfParentChanged()
        {
            // The parent FormBase is looked up at each call, not cached, so the current parent is
            // the one passed to the helper.
            ControlHelper.OnVisualModeOfParentChanged(GetParentFormBase(), this); 
        }
        #endregion IVisualModeUser methods

        #region IControlBase methods
        public string GetName()
        {
            // The name comes from the menu's handle value, for example "MainMenu.12345", because
            // the menu has no Name to return.
            return "MainMenu." + Handle;
        }

 		public void SetVisualMode(VisualMode mode)
		{
			switch (mode)
			{
				// All three known modes deliberately fall through to break; only an unknown mode
				// is logged.
				case VisualMode.EDIT:
					break;

				case VisualMode.INVISIBLE:
					break;

				case VisualMode.VIEW:
					break;

				default:
					Logs.Dbg.Log(this, "SetVisualMode", "Unknown visual mode: " + mode.ToString());
					break;
			}
		}


        public void SetName(string name)
        {
            // Only logs; GetName keeps returning the handle-based name.
            Logs.Dbg.LogNotImplemented(this, "SetName"); 
        }

        public ColorSetType ColorSetType
        {
            get
            {
                return m_colorSetType;
            }
            set
            {
                // Stored before SetControlColors runs, so anything the helper reads back from this
                // menu sees the new set.
                m_colorSetType = value;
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
