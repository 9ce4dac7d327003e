/*
 * Shows the software license in a link-buttons window; the default constructor passes the license
 * file beside the executable as both the web page and the local file, so the license is always
 * shown from disk. The designer code adds two buttons, help contents from the web and then locally
 * and the author's site, web only, and the constructor replaces the designer title.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using CommonWin.Forms;
using CommonWin.Util;

using selmeLor.Util;

namespace selmeLor.Forms
{
	/// <summary>
	/// Summary description for pellevelProductLicenseForm.
	/// </summary>
	public class pellevelProductLicenseForm : pellevelUriLinkButtonsForm
	{
		private System.ComponentModel.IContainer components;

		public pellevelProductLicenseForm() : base(WebSiteHelper.LicenseHTMLUri(), WebSiteHelper.LicenseHTMLUri())
		{
			InitializeComponent();
			this.Text = ApplicationHelper.ProductName() + " - Software Product License";
		}

		/// <summary>
		/// Creates a new form with
		/// a given web page and local file Uri.
		/// </summary>
		/// <param name="webPageUri"></param>
		/// <param name="localFileUri"></param>
		public pellevelProductLicenseForm(Uri webPageUri, Uri localFileUri) : base(webPageUri, localFileUri)
		{
			InitializeComponent();
			this.Text = ApplicationHelper.ProductName() + " - Software Product License";
		}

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

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			CommonWin.Descriptors.UriFormDescriptor uriFormDescriptor1 = new CommonWin.Descriptors.UriFormDescriptor();
			CommonWin.Descriptors.UriFormDescriptor uriFormDescriptor2 = new CommonWin.Descriptors.UriFormDescriptor();
			this.SuspendLayout();
			// 
			// pellevelProductLicenseForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(767, 601);
			uriFormDescriptor1.DescriptorType = CommonWin.Descriptors.UriFormDescriptorType.OffsetFromProductUri;
			uriFormDescriptor1.DocumentSequence = Common.Util.WebPageOrLocalFileSequence.WebPage_Then_LocalFile;
			uriFormDescriptor1.LocalFileUri = "HelpContents.html";
			uriFormDescriptor1.Title = "Help Contents";
			uriFormDescriptor1.ToolTipText = "Clicking this button will bring up the Help Contents page.";
			uriFormDescriptor1.WebPageUri = "HelpContents.html";
			uriFormDescriptor2.DescriptorType = CommonWin.Descriptors.UriFormDescriptorType.Simple;
			uriFormDescriptor2.DocumentSequence = Common.Util.WebPageOrLocalFileSequence.WebPage_Only;
			uriFormDescriptor2.LocalFileUri = "about:form";
			uriFormDescriptor2.Title = "Author\'s Web Site";
			uriFormDescriptor2.ToolTipText = "Clicking this button will bring up the author\'s web site.";
			uriFormDescriptor2.WebPageUri = "http://www.example-software.example/";
			CommonWin.Descriptors.UriFormDescriptor[] uriFormDescriptorArray1 = new CommonWin.Descriptors.UriFormDescriptor[2];
			uriFormDescriptorArray1[0] = uriFormDescriptor1;
			uriFormDescriptorArray1[1] = uriFormDescriptor2;
			this.LinkButtons = uriFormDescriptorArray1;
			this.Name = "pellevelProductLicenseForm";
			this.Text = "Microsoft® Visual Studio® 2005 - Product License";
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion

	}
}
