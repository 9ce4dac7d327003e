/*
 * A log pane: Write appends each formatted message and a newline to a read-only multi-line text
 * box, and the Clear button or ClearLoggedData empties it. GetLoggingOutputControl exposes that
 * text box to subclasses, which may also override Write and ClearLoggedData.
 */
using System.ComponentModel;
using System.Windows.Forms;
using Common.Logging.LogDataObjects;
using Common.Logging.LogWriters;

namespace CommonWin.Forms.MultiPaneForms.ChildForms
{
    public class SimpleLogMonitoringMultiPaneChildForm : ChildMultiPaneFormBase, IMonitorInterface
    {
        #region Code required for the designer

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private IContainer components;

        #endregion
        #region Child controls

        private TextBox tbxLog;
        private Button btnClearLog;

        #endregion Child controls

        public SimpleLogMonitoringMultiPaneChildForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// This is virtual so a subclass can report a different output control, but the base Write
        /// and ClearLoggedData still use tbxLog directly.
        /// </summary>
        protected virtual Control GetLoggingOutputControl()
        {
            return this.tbxLog;
        }


        #region IMonitorInterface Members

        #region Logging Events

        private void btnClearLog_Click(object sender, System.EventArgs e)
        {
            ClearLoggedData();
        }
        #endregion Logging Events

        public virtual void Write(LogData data)
        {
            // Appending through Text reassigns the whole box contents on each call, so the cost
            // grows with the amount already shown.
            tbxLog.Text += data.MessageFromFormatter + System.Environment.NewLine;
        }

        public virtual void ClearLoggedData()
        {
            tbxLog.Text = "";
        }
        #endregion
        #region Code required for the designer

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.tbxLog = new System.Windows.Forms.TextBox();
            this.btnClearLog = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // tbxLog
            // 
            this.tbxLog.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.tbxLog.BackColor = System.Drawing.SystemColors.Control;
            this.tbxLog.CausesValidation = false;
            this.tbxLog.ForeColor = System.Drawing.SystemColors.WindowText;
            this.tbxLog.Location = new System.Drawing.Point(-2, -1);
            this.tbxLog.Multiline = true;
            this.tbxLog.Name = "tbxLog";
            this.tbxLog.ReadOnly = true;
            this.tbxLog.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.tbxLog.Size = new System.Drawing.Size(770, 346);
            this.tbxLog.TabIndex = 1;
            this.tbxLog.WordWrap = false;
            // 
            // btnClearLog
            // 
            this.btnClearLog.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnClearLog.Location = new System.Drawing.Point(12, 361);
            this.btnClearLog.Name = "btnClearLog";
            this.btnClearLog.Size = new System.Drawing.Size(75, 27);
            this.btnClearLog.TabIndex = 2;
            this.btnClearLog.Text = "Clear";
            this.btnClearLog.UseVisualStyleBackColor = true;
            this.btnClearLog.Click += new System.EventHandler(this.btnClearLog_Click);
            // 
            // SimpleLogMonitoringMultiPaneChildForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(767, 400);
            this.ControlBox = false;
            this.Controls.Add(this.btnClearLog);
            this.Controls.Add(this.tbxLog);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SimpleLogMonitoringMultiPaneChildForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Text = "Log";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion Designer generated code

        #endregion Code required for the designer

    }

}
