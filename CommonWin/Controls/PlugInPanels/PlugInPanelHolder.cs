/*
 * Panel that shows one plug-in panel over its whole area, or a "No Plug-In" label when no plug-in
 * is set. Assigning PlugIn removes the previous plug-in from the child controls, then adds, shows
 * and sizes the new one and hides the label. Assigning null shows the label again.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using CommonWin.Controls.Standard;
using CommonWin.Util;
using Common.Collections;
using Common.Util;

namespace CommonWin.Controls.PlugInPanels
{
    public class PlugInPanelHolder : PanelBase
    {
        private Label lblNoPlugIn;
        private PlugInPanel m_plugIn;

        public PlugInPanelHolder()
        {
            InitializeComponent();

            lblNoPlugIn.Visible = true;
            Position(lblNoPlugIn);
        }

        private void InitializeComponent()
        {
            this.lblNoPlugIn = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // lblNoPlugIn
            // 
            this.lblNoPlugIn.BackColor = System.Drawing.SystemColors.ControlDark;
            this.lblNoPlugIn.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblNoPlugIn.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte) (0)));
            this.lblNoPlugIn.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.lblNoPlugIn.Location = new System.Drawing.Point(0, 0);
            this.lblNoPlugIn.Name = "lblNoPlugIn";
            this.lblNoPlugIn.Size = new System.Drawing.Size(326, 317);
            this.lblNoPlugIn.TabIndex = 0;
            this.lblNoPlugIn.Text = "No Plug-In";
            this.lblNoPlugIn.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // PlugInPanelHolder
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.BackColor = System.Drawing.SystemColors.Control;
            this.Controls.Add(this.lblNoPlugIn);
            this.ForeColor = System.Drawing.SystemColors.ControlDark;
            this.Name = "PlugInPanelHolder";
            this.Size = new System.Drawing.Size(326, 317);
            this.ResumeLayout(false);
        }

        public PlugInPanel PlugIn
        {
            get { return m_plugIn; }
            set
            {
                if (m_plugIn != null)
                {
                    this.Controls.Remove(m_plugIn);
                }

                m_plugIn = value;

                if (m_plugIn != null)
                {
                    lblNoPlugIn.Visible = false;
                    this.Controls.Add(m_plugIn);
                    // Forces the plug-in's handle to be created before it is made visible and
                    // sized.
                    m_plugIn.CreateControl();
                    m_plugIn.Visible = true;
                    Position(m_plugIn);
                }
                else
                {
                    lblNoPlugIn.Visible = true;
                    Position(lblNoPlugIn);
                }
            }
        }

        /// <summary>
        /// Places ctl at the origin with the holder's current width and height, and does nothing
        /// when ctl is null.
        /// </summary>
        protected void Position(Control ctl)
        {
            if (ctl != null)
            {
                ctl.Left = 0;
                ctl.Top = 0;
                ctl.Width = this.Width;
                ctl.Height = this.Height;
            }
        }

        protected override void OnCreateControl()
        {
            base.OnCreateControl();
        }
    }
}
