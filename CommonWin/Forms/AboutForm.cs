using System;
using System.Reflection;
using System.Windows.Forms;
using CommonWin.Controls;
using CommonWin.Util;

namespace CommonWin.Forms
{
	/// <summary>
	/// The About box: an <see cref="AboutPanel"/> with the product's title, version, copyright,
	/// company and e-mail address, a description under it and an OK button.
	/// </summary>
	public class AboutForm : FormBase
	{
		private AboutPanel pnlAbout;
		private Label lblDescription;
		private Button btnOK;

		public AboutForm()
		{
			InitializeComponent();
			// These are cleared first so that LoadAssemblyInformation sees them as empty and takes
			// the assembly's values. Company, e-mail address and description keep what the panel
			// and label start with.
			ProductTitle = Version = Copyright = null;
			LoadAssemblyInformation();
		}

		public string ProductTitle
		{
			get { return pnlAbout.ProductTitle; }
			set { pnlAbout.ProductTitle = value; }
		}

		public string Version
		{
			get { return pnlAbout.VersionValue; }
			set { pnlAbout.VersionValue = value; }
		}

		public string Copyright
		{
			get { return pnlAbout.CopyrightNotice; }
			set { pnlAbout.CopyrightNotice = value; }
		}

		public string Company
		{
			get { return pnlAbout.Company; }
			set { pnlAbout.Company = value; }
		}

		public string EMailAddress
		{
			get { return pnlAbout.EMailAddress; }
			set { pnlAbout.EMailAddress = value; }
		}

		public string Description
		{
			get { return lblDescription.Text; }
			set { lblDescription.Text = value; }
		}

		/// <summary>
		/// Fills what is not set yet from the program's assembly.
		/// </summary>
		public void LoadAssemblyInformation()
		{
			Assembly assembly = Assembly.GetEntryAssembly();
			if (EmptyObject(ProductTitle)) ProductTitle = ApplicationHelper.ProductName();
			if (EmptyObject(Version)) Version = "Version: " + ApplicationHelper.ProductVersion();
			if (EmptyObject(Company)) Company = ApplicationHelper.CompanyName();
			if (assembly != null)
			{
				object[] copyrights = assembly.GetCustomAttributes(typeof(AssemblyCopyrightAttribute), false);
				if (EmptyObject(Copyright) && copyrights.Length > 0) Copyright = ((AssemblyCopyrightAttribute)copyrights[0]).Copyright;
				object[] descriptions = assembly.GetCustomAttributes(typeof(AssemblyDescriptionAttribute), false);
				if (EmptyObject(Description) && descriptions.Length > 0) Description = ((AssemblyDescriptionAttribute)descriptions[0]).Description;
			}
		}

		private void InitializeComponent()
		{
			this.pnlAbout = new AboutPanel();
			this.lblDescription = new Label();
			this.btnOK = new Button();
			this.SuspendLayout();
			this.pnlAbout.Dock = DockStyle.Fill;
			this.lblDescription.Dock = DockStyle.Bottom;
			this.lblDescription.Height = 48;
			this.lblDescription.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.btnOK.Dock = DockStyle.Bottom;
			this.btnOK.Text = "OK";
			this.btnOK.DialogResult = DialogResult.OK;
			this.AcceptButton = this.btnOK;
			this.CancelButton = this.btnOK;
			this.ClientSize = new System.Drawing.Size(400, 357);
			this.Controls.Add(this.pnlAbout);
			this.Controls.Add(this.lblDescription);
			this.Controls.Add(this.btnOK);
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.Name = "AboutForm";
			this.Text = "About";
			this.ResumeLayout(false);
		}
	}
}
