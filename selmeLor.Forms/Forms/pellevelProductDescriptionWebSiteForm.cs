/*
 * Shows the product description page in a link-buttons window; the default constructor passes the
 * same web Uri as both the web page and the local file, since the helper offers no local copy. The
 * designer code adds three buttons: help contents from the web and then locally, the license
 * locally and then on the web, and the author's site, web only.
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
	/// Summary description for pellevelProductDescriptionWebSiteForm.
	/// </summary>
	public class pellevelProductDescriptionWebSiteForm : pellevelUriLinkButtonsForm
	{
		private System.ComponentModel.IContainer components;

		public pellevelProductDescriptionWebSiteForm() : base(WebSiteHelper.ProductDescriptionHTMLUri(), WebSiteHelper.ProductDescriptionHTMLUri())
		{
			InitializeComponent();
			// Replaces the designer title set in InitializeComponent with the product name plus a
			// suffix.
			this.Text = ApplicationHelper.ProductName() + " - Product Web Site";
		}

		/// <summary>
		/// Creates a new form with
		/// a given web page and local file Uri.
		/// </summary>
		/// <param name="webPageUri"></param>
		/// <param name="localFileUri"></param>
		public pellevelProductDescriptionWebSiteForm(Uri webPageUri, Uri localFileUri) : base(webPageUri, localFileUri)
		{
			InitializeComponent();
			this.Text = ApplicationHelper.ProductName() + " - Product Web Site";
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
			CommonWin.Descriptors.UriFormDescriptor uriFormDescriptor3 = new CommonWin.Descriptors.UriFormDescriptor();
			this.SuspendLayout();
			// 
			// pellevelProductDescriptionWebSiteForm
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
			uriFormDescriptor2.DescriptorType = CommonWin.Descriptors.UriFormDescriptorType.OffsetFromProductUri;
			uriFormDescriptor2.DocumentSequence = Common.Util.WebPageOrLocalFileSequence.LocalFile_Then_WebPage;
			uriFormDescriptor2.LocalFileUri = "License.html";
			uriFormDescriptor2.Title = "Software License";
			uriFormDescriptor2.ToolTipText = "Clicking this button will bring up the software license agreement.";
			uriFormDescriptor2.WebPageUri = "License.html";
			uriFormDescriptor3.DescriptorType = CommonWin.Descriptors.UriFormDescriptorType.Simple;
			uriFormDescriptor3.DocumentSequence = Common.Util.WebPageOrLocalFileSequence.WebPage_Only;
			uriFormDescriptor3.LocalFileUri = "about:form";
			uriFormDescriptor3.Title = "Author\'s Web Site";
			uriFormDescriptor3.ToolTipText = "Clicking this button will bring up the author\'s web site.";
			uriFormDescriptor3.WebPageUri = "http://www.example-software.example/";
			CommonWin.Descriptors.UriFormDescriptor[] uriFormDescriptorArray1 = new CommonWin.Descriptors.UriFormDescriptor[3];
			uriFormDescriptorArray1[0] = uriFormDescriptor1;
			uriFormDescriptorArray1[1] = uriFormDescriptor2;
			uriFormDescriptorArray1[2] = uriFormDescriptor3;
			this.LinkButtons = uriFormDescriptorArray1;
			this.Name = "pellevelProductDescriptionWebSiteForm";
			this.Text = "Microsoft® Visual Studio® 2005 - Product License";
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion
	}
}
