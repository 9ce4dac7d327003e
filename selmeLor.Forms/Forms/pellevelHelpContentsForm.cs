/*
 * Shows help contents in a link-buttons window: the default constructor points at the help
 * contents page on the product web site and beside the executable. The designer code adds two
 * buttons: the license, tried locally and then on the web relative to the product Uri, and the
 * author's site, web only. The constructor then sets the title.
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
	/// Summary description for pellevelHelpContentsForm.
	/// </summary>
	public class pellevelHelpContentsForm : pellevelUriLinkButtonsForm
	{
		private System.ComponentModel.IContainer components;

		public pellevelHelpContentsForm() : base(WebSiteHelper.HelpContentsHTMLUri(false), WebSiteHelper.HelpContentsHTMLUri(true))
		{
			InitializeComponent();
			// Set after InitializeComponent, so this title replaces the one set by the base
			// constructor.
			this.Text = ApplicationHelper.ProductName() + " - Help Contents";
		}

		/// <summary>
		/// Creates a new form with
		/// a given web page and local file Uri.
		/// </summary>
		/// <param name="webPageUri"></param>
		/// <param name="localFileUri"></param>
		public pellevelHelpContentsForm(Uri webPageUri, Uri localFileUri) : base(webPageUri, localFileUri)
		{
			InitializeComponent();
			this.Text = ApplicationHelper.ProductName() + " - Help Contents";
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
			// pellevelHelpContentsForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(767, 601);
			uriFormDescriptor1.DescriptorType = CommonWin.Descriptors.UriFormDescriptorType.OffsetFromProductUri;
			uriFormDescriptor1.DocumentSequence = Common.Util.WebPageOrLocalFileSequence.LocalFile_Then_WebPage;
			uriFormDescriptor1.LocalFileUri = "License.html";
			uriFormDescriptor1.Title = "Product License";
			uriFormDescriptor1.ToolTipText = "The software license agreement.";
			uriFormDescriptor1.WebPageUri = "License.html";
			uriFormDescriptor2.DescriptorType = CommonWin.Descriptors.UriFormDescriptorType.Simple;
			uriFormDescriptor2.DocumentSequence = Common.Util.WebPageOrLocalFileSequence.WebPage_Only;
			uriFormDescriptor2.LocalFileUri = "about:form";
			uriFormDescriptor2.Title = "Author\'s Web Site";
			uriFormDescriptor2.ToolTipText = "Clicking this button will take you to the author\'s web site.";
			uriFormDescriptor2.WebPageUri = "http://www.example-software.example/";
			CommonWin.Descriptors.UriFormDescriptor[] uriFormDescriptorArray1 = new CommonWin.Descriptors.UriFormDescriptor[2];
			uriFormDescriptorArray1[0] = uriFormDescriptor1;
			uriFormDescriptorArray1[1] = uriFormDescriptor2;
			this.LinkButtons = uriFormDescriptorArray1;
			this.Name = "pellevelHelpContentsForm";
			this.ShowIcon = false;
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion
	}
}
