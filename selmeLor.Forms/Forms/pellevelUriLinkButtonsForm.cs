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
	/// Summary description for pellevelUriLinkButtonsForm.
	/// </summary>
	public class pellevelUriLinkButtonsForm : UriLinkButtonsForm
	{
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// Designer components are released only on explicit disposal; the base call must stay last
		/// so it runs in both cases.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if( components != null )
					components.Dispose();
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
			this.components = new System.ComponentModel.Container();
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Text = "pellevelUriLinkButtonsForm";
		}
		#endregion

		/// <summary>
		/// This Constructor is provided so that
		/// the form designer will do it's thing right.
		/// </summary>
		public pellevelUriLinkButtonsForm() : base()
		{
			InitializeComponent();
			// This replaces the placeholder title set by InitializeComponent, so it must come
			// after that call.
			this.Text = ApplicationHelper.ProductName();
			this.WebPagePrefix = WebSiteHelper.WebSiteUri().OriginalString;
			this.ProductWebPagePrefix = WebSiteHelper.ProductWebSiteUri().OriginalString;
			// This keeps the trailing separator so local file names can be appended without adding
			// one.
			this.LocalFilePrefix = ApplicationHelper.ExecutablePathOnlyWithTrailingSlash();
		}

		/// <summary>
		/// Creates a new form with
		/// a given web page and local file Uri.
		/// </summary>
		/// <param name="webPageUri"></param>
		/// <param name="localFileUri"></param>
		public pellevelUriLinkButtonsForm(Uri webPageUri, Uri localFileUri) : base(webPageUri, localFileUri)
		{
			// The setup matches the parameterless constructor; change both together.
			InitializeComponent();
			this.Text = ApplicationHelper.ProductName();
			this.WebPagePrefix = WebSiteHelper.WebSiteUri().OriginalString;
			this.ProductWebPagePrefix = WebSiteHelper.ProductWebSiteUri().OriginalString;
			this.LocalFilePrefix = ApplicationHelper.ExecutablePathOnlyWithTrailingSlash();
		}

	}
}
