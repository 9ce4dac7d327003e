using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace CommonWin.Forms.MultiPaneForms.ChildForms
{
	/// <summary>
	/// Summary description for WebBrowserMultiPaneChildForm.
	/// </summary>
	public class WebBrowserMultiPaneChildForm : ChildMultiPaneFormBase
	{
		private System.Windows.Forms.WebBrowser webBrowser;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		public WebBrowserMultiPaneChildForm()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		#region Properties

		public Uri URL
		{
			// Setting Url makes the browser navigate to the new address.
			set { this.webBrowser.Url							= value; }
			get { return this.webBrowser.Url; }
		}

		#endregion

		#region Overrides

		protected override void OnCreateControl()
		{
			base.OnCreateControl ();
		}
		


		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Components are only released on an explicit Dispose, not from the finalizer.
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			// Always runs, and the base form disposes its Controls, which include webBrowser.
			base.Dispose( disposing );
		}

		#endregion

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.webBrowser = new System.Windows.Forms.WebBrowser();
			this.SuspendLayout();
			// 
			// webBrowser
			// 
			this.webBrowser.Dock = System.Windows.Forms.DockStyle.Fill;
			this.webBrowser.Location = new System.Drawing.Point(0, 0);
			this.webBrowser.MinimumSize = new System.Drawing.Size(20, 20);
			this.webBrowser.Name = "webBrowser";
			this.webBrowser.Size = new System.Drawing.Size(292, 260);
			this.webBrowser.TabIndex = 0;
			// 
			// WebBrowserMultiPaneChildForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(292, 260);
			this.Controls.Add(this.webBrowser);
			this.Name = "WebBrowserMultiPaneChildForm";
			this.Text = "TestNavigatedMultiPaneChildForm";
			this.ResumeLayout(false);

		}
		#endregion
	}
}
