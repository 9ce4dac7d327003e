/*
 * Pop-up window that shows logged text in a read-only, multi-line text box handed to the base log
 * form through GetLoggingOutputControl. Clear empties the logged data through the base class.
 * Close only hides the window, so the same instance can be shown again.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using Common.Logging;
using Common.Logging.LogDataObjects;

namespace CommonWin.Forms
{
	public class MonitorInterfaceLogDisplayPopUpForm : MonitorLogsFormBase
	{
		private System.ComponentModel.IContainer components = null;
        private TextBox tbxLog;
        private Button btnClear;
        private Button btnClose;

		public MonitorInterfaceLogDisplayPopUpForm() : base()
		{
			InitializeComponent();

            this.Text = CommonWin.Util.ApplicationHelper.ProductName() + " Log...";
            // The form starts hidden and is shown only when something sets Visible.
            this.Visible = false;
		}


		protected override Control GetLoggingOutputControl()
		{
			return this.tbxLog;
		}


		private void btnClear_Click( object sender, EventArgs e )
		{
			base.ClearLoggedData();
		}


		private void btnClose_Click( object sender, EventArgs e )
		{
			this.Visible = false;
		}


        /// <summary>
        /// After the base class writes each entry, focus moves to the Close button rather than the
        /// log text box.
        /// </summary>
        public override void Write( LogData data )
        {
            base.Write( data );
            this.btnClose.Select();
        }


        /// <summary>
        /// This empty override replaces the base behaviour for error text, so error entries trigger
        /// nothing extra in this window.
        /// </summary>
        protected override void OnErrorLoggingTextWritten( LogData data )
        {
        }


        protected override void Dispose( bool disposing )
		{
			if( disposing && (components != null) )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

        #region Windows Form Designer generated code
        private void InitializeComponent()
        {
            this.btnClose = new System.Windows.Forms.Button();
            this.btnClear = new System.Windows.Forms.Button();
            this.tbxLog = new System.Windows.Forms.TextBox();
            this.SuspendLayout();

            btnClose.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;

            btnClose.Location = new System.Drawing.Point(141, 612);

            btnClose.Name = "btnClose";

            btnClose.Size = new System.Drawing.Size(112, 33);

            btnClose.TabIndex = 2;

            btnClose.Text = "C&lose";

            btnClose.UseVisualStyleBackColor = true;

            btnClose.Click += new System.EventHandler(this.btnClose_Click);

            btnClear.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;


            btnClear.Location = new System.Drawing.Point(12, 612);

            btnClear.Name = "btnClear";

            btnClear.Size = new System.Drawing.Size(112, 33);

            btnClear.TabIndex = 1;

            btnClear.Text = "C&lear Log";

            btnClear.UseVisualStyleBackColor = true;

            btnClear.Click += new System.EventHandler(this.btnClear_Click);

            tbxLog.Anchor = AnchorStyles.Top | AnchorStyles.Bottom
            | AnchorStyles.Left | AnchorStyles.Right;

            tbxLog.BackColor = System.Drawing.SystemColors.Control;

            tbxLog.CausesValidation = false;

            tbxLog.ForeColor = System.Drawing.SystemColors.WindowText;

            tbxLog.Location = new System.Drawing.Point(12, 12);

            tbxLog.Multiline = true;

            tbxLog.Name = "tbxLog";

            tbxLog.ReadOnly = true;

            tbxLog.ScrollBars = System.Windows.Forms.ScrollBars.Both;

            tbxLog.Size = new System.Drawing.Size(913, 582);

            tbxLog.TabIndex = 0;

            tbxLog.WordWrap = false;

            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);

            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;

            this.ClientSize = new System.Drawing.Size(937, 660);

            this.Controls.Add(this.btnClose);

            this.Controls.Add(this.btnClear);

            this.Controls.Add(this.tbxLog);

            this.Name = "MonitorInterfaceLogDisplayPopUpForm";

            this.Text = "Log";

            this.ResumeLayout(false);

            this.PerformLayout();

        }
        #endregion
    }
}
