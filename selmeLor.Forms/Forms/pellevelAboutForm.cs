using System;
using System.ComponentModel;
using System.Windows.Forms;

using CommonWin.Forms;
using CommonWin.Util;

namespace selmeLor.Forms
{
	/// <summary>
	/// Summary description for pellevelAboutForm.
	/// </summary>
	public class pellevelAboutForm : AboutForm
	{
		public pellevelAboutForm() : base()
		{
			InitializeComponent();
			this.ProductTitle = CommonWin.Util.ApplicationHelper.ProductName();
			// This reads ProductTitle, so the ProductTitle assignment above must come first.
			this.Text = "About " + this.ProductTitle;
			this.Version = "Version: " + CommonWin.Util.ApplicationHelper.ProductVersion();
			this.Copyright = "Copyright (c) 2004-2006";
			this.Company = "Example Software Services";
			this.EMailAddress = "support@example-software.example";
			this.Description = null;
			this.LoadAssemblyInformation();
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.SuspendLayout();
			// 
			// pellevelAboutForm
			// 
			this.Name = "pellevelAboutForm";
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
	}
}
