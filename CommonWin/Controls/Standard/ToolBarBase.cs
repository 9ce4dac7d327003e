using System;
using System.Windows.Forms;
using Common.Util;
using Common.Logging;
using Common.BaseClasses;
using CommonWin.Util;
using CommonWin.Forms;

namespace CommonWin.Controls.Standard
{
    /// <summary>
    /// Summary description for ToolBarBase.
    /// </summary>
    public class ToolBarBase : ToolBar, IControlBase, IVisualModeUser, Common.Logging.IDumpInterface
    {
        private CommonWin.ColorSets.ColorSetType m_colorSetType = CommonWin.ColorSets.ColorSetType.Default;

        /// <summary>
        /// Initializes a new instance of the <see cref="ToolBarBase"/> class.
        /// </summary>
        public ToolBarBase() {
        }

        /// <summary>
        /// Raises the create control event.
        /// </summary>
        protected override void OnCreateControl() {
            base.OnCreateControl();
            // ControlHelper runs only after the framework has finished its own creation handling.
            // Reversing the order would hand it a half-created toolbar.
            ControlHelper.OnControlCreated(this);
        }
        /// <summary>
        /// Gets the parent form.
        /// </summary>
        /// <returns></returns>
        protected virtual Form GetParentForm() {
            return FormHelper.GetParentForm(this);
        }

        /// <summary>
        /// Gets the parent form base.
        /// </summary>
        /// <returns></returns>
        protected virtual FormBase GetParentFormBase() {
            // May return null when the toolbar is not on a FormBase. OnVisualModeOfParentChanged
            // passes the result on unchecked.
            return FormHelper.GetParentFormBase(this);
        }
        public virtual string Dump() {
            // Fresh Indentation and empty prefix make this the top-level dump.
            return Dump(new Common.BaseClasses.Indentation(), "");
        }

        public virtual string Dump(Common.BaseClasses.Indentation indenter, string prefix) {
            String result=LoggingHelper.BasicDumpWithName(indenter, this,prefix)+Environment.NewLine;
            // The indent covers only the Visible line. UnIndent returns the shared indenter to the
            // caller's level, so an enclosing dump keeps its layout.
            indenter.Indent();
            result+=LoggingHelper.Dump(indenter, Visible, "Visible");
            indenter.UnIndent();
            return result;
        }

        /// <summary>
        /// Called when [visual mode of parent changed].
        /// </summary>
        public void OnVisualModeOfParentChanged() {
            ControlHelper.OnVisualModeOfParentChanged(GetParentFormBase(), this);
        }

        /// <summary>
        /// Gets the name.
        /// </summary>
        /// <returns></returns>
        public string GetName() {
            return Name;
        }

        /// <summary>
        /// Sets the visual mode.
        /// </summary>
        /// <param name="mode">The mode.</param>
        public void SetVisualMode(VisualMode mode) {
            VisualMode m = mode;
            // VIEW keeps the toolbar visible but disabled, so its buttons cannot be clicked. EDIT
            // enables it again, and INVISIBLE hides and disables it.
            switch (m) {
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
                    Enabled = false;
                    break;
                // An unknown mode is only logged, and Visible and Enabled keep their previous
                // values.
                default:
                    Logs.Dbg.Log(this, "SetVisualMode", "Unknown visual mode: "+mode);
                    break;
            }
        }

        /// <summary>
        /// Sets the name.
        /// </summary>
        /// <param name="name">The name.</param>
        public void SetName(string name) {
            Name = name;
        }
		#region IControlBase Members
		/// <summary>
		/// Gets or sets the type of the color set.
		/// </summary>
		/// <value>The type of the color set.</value>
		public CommonWin.ColorSets.ColorSetType ColorSetType {
			get {
				return m_colorSetType;
			}
			set {
				// The field is stored before colours are reapplied, so SetControlColors sees the
				// new value through ColorSetType or GetColorSetType.
				m_colorSetType = value;
				ControlHelper.SetControlColors(this);
			}
		}
		/// <summary>
		/// Gets the color set type.
		/// </summary>
		/// <returns></returns>
		public CommonWin.ColorSets.ColorSetType GetColorSetType() {
			// Reads the field directly, giving the same value as the ColorSetType property.
			return m_colorSetType;
		}
		#endregion
}
}
