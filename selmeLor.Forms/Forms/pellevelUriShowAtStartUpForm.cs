/*
 * Start-up window offering help, license and web-site link buttons. The constructor passes two
 * start-up URIs from the site helper to the base form, then runs the designer setup and sets the
 * web, product and local-file prefixes.
 */
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using Common.Util;
using CommonWin.Descriptors;
using CommonWin.Forms;
using CommonWin.Util;
using selmeLor.Util;

namespace selmeLor.Forms
{
    public class pellevelUriShowAtStartUpForm : ShowAtStartUpUriLinkButtonsForm
	{
		private System.ComponentModel.IContainer components;

		protected override void Dispose( bool disposing )
		{
			if ( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}

			base.Dispose( disposing );
		}

		private void InitializeComponent()
		{
            this.SuspendLayout();
            // 
            // UriShowAtStartUpForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(799, 523);
            this.LinkButtons = new UriFormDescriptor[] {
        new UriFormDescriptor(
            "Help Contents"
            , "Clicking this button will bring up the Help Contents page."
            , UriFormDescriptorType.OffsetFromProductUri
            , WebPageOrLocalFileSequence.LocalFile_Then_WebPage
            , "HelpContents.html"
            , "HelpContents.html"
            ),
        new UriFormDescriptor(
            "Software License"
            , "Clicking this button will bring up the software license agreement."
            , UriFormDescriptorType.OffsetFromProductUri
            , WebPageOrLocalFileSequence.LocalFile_Then_WebPage
            , "License.html"
            , "License.html"
            ),
        new UriFormDescriptor(
            "Author's Web Site"
            , "Clicking this button will bring up the author's web site."
            , UriFormDescriptorType.Simple
            , WebPageOrLocalFileSequence.WebPage_Only
            , "about:form"
            , "http://www.vendor.example/"
            )
        };
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "pellevelUriShowAtStartUpForm";
            this.ShowIcon = false;
            this.Text = "Microsoft® Visual Studio® 2005 - Start Up";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

		public pellevelUriShowAtStartUpForm() : base(WebSiteHelper.StartUpHTMLUri( false ),
                 WebSiteHelper.StartUpHTMLUri( true ) )
		{
			InitializeComponent();

			// This replaces the fixed title assigned in InitializeComponent, so it must stay after
			// that call.
			Text = ApplicationHelper.ProductName() + " - Start Up";
			WebPagePrefix = WebSiteHelper.WebSiteUri().OriginalString;
			ProductWebPagePrefix = WebSiteHelper.ProductWebSiteUri().OriginalString;
			LocalFilePrefix = ApplicationHelper.ExecutablePathOnlyWithTrailingSlash();
		}
	}
}
