using System.ComponentModel;
using System.Windows.Forms;

using CommonWin.Controls;

namespace selmeLor.Controls
{
	/// <summary>
	/// Summary description for PELLEVELAboutPanel.
	/// </summary>
	public class PELLEVELAboutPanel : AboutPanel
	{
		/// <summary>
		/// Created by InitializeComponent and released in Dispose.
		/// </summary>
		private System.ComponentModel.IContainer components;
		
		/// <summary>
		/// Designer components are released only on explicit disposal, not during finalization; the
		/// base call must stay last so it runs in both cases.
		/// </summary>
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
			components = new System.ComponentModel.Container();
		}
		#endregion

		public PELLEVELAboutPanel() : base()
		{
			InitializeComponent();
			this.ProductTitle = CommonWin.Util.ApplicationHelper.ProductName();
			this.Company = "Example Software Services";
			this.EMailAddress = "support@example-software.example";
		}
	}
}
