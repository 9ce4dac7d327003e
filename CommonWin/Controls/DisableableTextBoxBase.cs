/*
 * Makes a text box that looks like a label while disabled and like an editable text box while
 * enabled, by reacting to its own EnabledChanged event. InitializeComponent wires that handler, so
 * each change of Enabled switches ReadOnly, border and color set together. m_lastExplicitEnable
 * holds the last Enabled value. This lets SetVisualMode force the box off in VIEW and INVISIBLE
 * and bring the earlier choice back in EDIT.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Common.Logging;
using Common.Util;
using CommonWin.ColorSets;
using CommonWin.Util;

namespace CommonWin.Controls
{
    public class DisableableTextBoxBase : CommonWin.Controls.Standard.TextBoxBase
	{
        /// <summary>
        /// Border shown while enabled; the constructor replaces this default with whatever border
        /// the base class has set up.
        /// </summary>
        private BorderStyle m_normalBorderStyle = BorderStyle.Fixed3D;
		private System.ComponentModel.Container components = null;
        private bool m_lastExplicitEnable;
        #region Constructors
        public DisableableTextBoxBase()
		{
            // Read before the handler is wired, so enabling later restores the base class's border
            // rather than the field default.
            m_normalBorderStyle = BorderStyle;
			InitializeComponent();
            // Set directly because the handler runs only when Enabled changes, and the constructor
            // does not change it.
            ColorSetType = ColorSetType.LikeLabel;
            m_lastExplicitEnable = Enabled;
        }
		#endregion base methods


        #region semi-private Methods
        private void OnEnableChanged(object sender, EventArgs e)
        {
            if (Enabled)
            {
                ReadOnly = false;
                BorderStyle = m_normalBorderStyle;
                ColorSetType = ColorSetType.LikeTextBox;
            }
            else
            {
                ReadOnly = true;
                BorderStyle = BorderStyle.None;
                ColorSetType = ColorSetType.LikeLabel;
            }
            // Recorded on every change, including the forced disables in SetVisualMode, which is
            // why those cases save and restore it.
            m_lastExplicitEnable = Enabled;
        }
        #endregion semi-private Methods

        #region IVisualModeUser
        public override void SetVisualMode(VisualMode mode)
        {
            bool lastEnabled;
            switch (mode)
            {
                case VisualMode.EDIT:
                    Visible = true;
                    // Assigning Enabled fires OnEnableChanged when the value differs, which
                    // reapplies ReadOnly, border and colors to match.
                    if (m_lastExplicitEnable)
                    {
                        Enabled = true; 
                    }
                    else
                    {
                        Enabled = false;
                    }
                    break;

                case VisualMode.INVISIBLE:
                    Visible = false;
                    // Enabled = false fires OnEnableChanged, which would overwrite the field with
                    // false. Saving and restoring keeps the earlier choice. Example: enabled, then
                    // INVISIBLE hides and disables it but the field stays true, so EDIT re-enables
                    // it.
                    lastEnabled = m_lastExplicitEnable;
                    Enabled = false;
                    m_lastExplicitEnable = lastEnabled;

                    break;

                case VisualMode.VIEW:
                    Visible = true;
                    // Same save and restore as INVISIBLE, but the box stays visible and shows as a
                    // read-only label.
                    lastEnabled = m_lastExplicitEnable;
                    Enabled = false;
                    m_lastExplicitEnable = lastEnabled;
                    break;

                default:
                    Logs.Dbg.Log(this, "SetVisualMode", "Unknown visual mode: " + mode.ToString());
                    break;
            }
        }
        #endregion IVisualModeUser


        #region Component Designer generated code
        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		
		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.SuspendLayout();
            this.EnabledChanged += new System.EventHandler(this.OnEnableChanged);
            this.ResumeLayout(false);
		}
		#endregion
		#endregion Component Designer generated code
	}
}
