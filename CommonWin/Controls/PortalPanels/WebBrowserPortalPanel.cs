using System;
using System.Windows.Forms;
using System.Drawing;
using Common.Util;
using Common.Logging;


namespace CommonWin.Controls.PortalPanels
{
    /// <summary>
    /// A portal panel that encapsulates and expands on a web browser
    /// </summary>
	public class WebBrowserPortalPanel : PortalPanelBase
	{
        #region Construction and Destruction

		/// <summary>
		/// The browser is created here, and the URL property reads and writes it directly, so URL
		/// is usable only once construction completes.
		/// </summary>
		public WebBrowserPortalPanel()
		{
            // Install components
			InitializeComponent();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Child components are disposed only on an explicit Dispose; on the finalizer path
			// they are left alone.
			if( disposing )
			{
                // Perform garbage collection
                if (components != null) 
				{
                    // Perform garbage collection on the components
					components.Dispose();
				}
			}

            // Perform standard base clas disposal
			base.Dispose( disposing );
        }
		#endregion


        #region Attribute Methods

        /// <summary>
        /// Gets or sets the URL
        /// </summary>
        public Uri URL
        {
            // URL passes straight through to the hosted WebBrowser; setting it starts navigation
            // there.
            get { return webBrowser.Url; }
            set { webBrowser.Url = value; }
        }
        #endregion


		#region Component Designer generated code

		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.WebBrowser webBrowser;

		/// <summary>
		/// Required method for Designer support - do not modify
		/// </summary>
		private void InitializeComponent()
		{
			this.webBrowser = new System.Windows.Forms.WebBrowser();
			this.SuspendLayout();
			// 
			// webBrowser
			// 
			this.webBrowser.Dock = System.Windows.Forms.DockStyle.Fill;
			this.webBrowser.Location = new System.Drawing.Point(0, 25);
			this.webBrowser.MinimumSize = new System.Drawing.Size(20, 20);
			this.webBrowser.Name = "webBrowser";
			this.webBrowser.Size = new System.Drawing.Size(392, 213);
			this.webBrowser.TabIndex = 1;
			// 
			// WebBrowserPortalPanel
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.webBrowser);
			this.Name = "WebBrowserPortalPanel";
			this.Size = new System.Drawing.Size(392, 238);
			this.Title = "WebBrowserPortalPanel";
			this.Controls.SetChildIndex(this.webBrowser, 0);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion
	}
}
