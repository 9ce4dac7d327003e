using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using CommonWin.ColorSets;
using CommonWin.Controls.Standard;
using CommonWin.Util;

namespace CommonWin.Controls
{
	/// <summary>
	/// This object implements an 'about' style panel, which shows information about the product
	/// </summary>
	public class AboutPanel : PanelBase
	{
		#region Class members
		/// <summary>
		/// The label holding the product name
		/// </summary>
		private System.Windows.Forms.Label lblProductName;
		/// <summary>
		/// The label holding the company name
		/// </summary>
		private System.Windows.Forms.Label lblCompanyName;
		/// <summary>
		/// The label holding the copyright info
		/// </summary>
		private System.Windows.Forms.Label lblCopyright;
		/// <summary>
		/// The label holding the rights reserved 
		/// </summary>
		private System.Windows.Forms.Label lblAllRightsReserved;
		/// <summary>
		/// The label holding the e-mail address
		/// </summary>
		private System.Windows.Forms.Label lblEMailAddress;
		/// <summary>
		/// The version value
		/// </summary>
		private System.Windows.Forms.Label lblVersionValue;
		#endregion
		#region Attribute member declarations
		/// <summary>
		/// The product name
		/// </summary>
		private string		m_productName				= "CommonWin Library";
		/// <summary>
		/// The name of the company
		/// </summary>
		private string		m_companyName				= "";
		/// <summary>
		/// The copyright notice
		/// </summary>
		private string		m_copyright					= "Copyright ©  " + DateTime.Now.Year;
		/// <summary>
		/// The text for 'all rights reserved'
		/// </summary>
		private string		m_allRightsReserved			= "All Rights Reserved";
		/// <summary>
		/// The e-mail address
		/// </summary>
		private string		m_emailAddress				= "";
		/// <summary>
		/// The version value
		/// </summary>
		private string		m_versionValue				= ApplicationHelper.ProductVersion();
		#endregion
		#region AboutPanel Constructor
		/// <summary>
		/// Standard constructor
		/// </summary>
		public AboutPanel()
		{
			// The designer texts set in InitializeComponent are replaced by the field values right
			// after, so they never show at run time.
			InitializeComponent();

			this.lblProductName.Text = m_productName;
			this.lblCompanyName.Text = m_companyName;
			this.lblCopyright.Text = m_copyright;
			this.lblAllRightsReserved.Text = m_allRightsReserved;
			this.lblEMailAddress.Text = m_emailAddress;
			this.lblVersionValue.Text = m_versionValue;
		}
		#endregion
		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.lblCompanyName = new System.Windows.Forms.Label();
			this.lblCopyright = new System.Windows.Forms.Label();
			this.lblAllRightsReserved = new System.Windows.Forms.Label();
			this.lblVersionValue = new System.Windows.Forms.Label();
			this.lblProductName = new System.Windows.Forms.Label();
			this.lblEMailAddress = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// lblCompanyName
			// 
			this.lblCompanyName.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblCompanyName.Location = new System.Drawing.Point(8, 93);
			this.lblCompanyName.Name = "lblCompanyName";
			this.lblCompanyName.Size = new System.Drawing.Size(368, 47);
			this.lblCompanyName.TabIndex = 0;
			this.lblCompanyName.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// lblCopyright
			// 
			this.lblCopyright.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblCopyright.Location = new System.Drawing.Point(13, 56);
			this.lblCopyright.Name = "lblCopyright";
			this.lblCopyright.Size = new System.Drawing.Size(363, 37);
			this.lblCopyright.TabIndex = 1;
			this.lblCopyright.Text = "Copyright (c) 2006";
			this.lblCopyright.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// lblAllRightsReserved
			// 
			this.lblAllRightsReserved.BackColor = System.Drawing.SystemColors.Control;
			this.lblAllRightsReserved.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblAllRightsReserved.ForeColor = System.Drawing.SystemColors.WindowText;
			this.lblAllRightsReserved.Location = new System.Drawing.Point(8, 140);
			this.lblAllRightsReserved.Name = "lblAllRightsReserved";
			this.lblAllRightsReserved.Size = new System.Drawing.Size(368, 36);
			this.lblAllRightsReserved.TabIndex = 2;
			this.lblAllRightsReserved.Text = "All Rights Reserved";
			this.lblAllRightsReserved.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// lblVersionValue
			// 
			this.lblVersionValue.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblVersionValue.Location = new System.Drawing.Point(-5, 233);
			this.lblVersionValue.Name = "lblVersionValue";
			this.lblVersionValue.Size = new System.Drawing.Size(368, 38);
			this.lblVersionValue.TabIndex = 3;
			this.lblVersionValue.Text = "0.0.0.0";
			this.lblVersionValue.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// lblProductName
			// 
			this.lblProductName.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblProductName.Location = new System.Drawing.Point(8, -15);
			this.lblProductName.Name = "lblProductName";
			this.lblProductName.Size = new System.Drawing.Size(368, 71);
			this.lblProductName.TabIndex = 4;
			this.lblProductName.Text = "CommonWin Library";
			this.lblProductName.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// lblEMailAddress
			// 
			this.lblEMailAddress.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblEMailAddress.Location = new System.Drawing.Point(8, 185);
			this.lblEMailAddress.Name = "lblEMailAddress";
			this.lblEMailAddress.Size = new System.Drawing.Size(368, 34);
			this.lblEMailAddress.TabIndex = 5;
			this.lblEMailAddress.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// AboutPanel
			// 
			this.BackColor = System.Drawing.SystemColors.Control;
			this.Controls.Add(this.lblProductName);
			this.Controls.Add(this.lblVersionValue);
			this.Controls.Add(this.lblAllRightsReserved);
			this.Controls.Add(this.lblCopyright);
			this.Controls.Add(this.lblCompanyName);
			this.Controls.Add(this.lblEMailAddress);
			this.Name = "AboutPanel";
			this.Size = new System.Drawing.Size(384, 286);
			this.ResumeLayout(false);

		}
		#endregion
		/// <summary>
		/// Gets/sets the product title
		/// </summary>
		public string ProductTitle
		{
			get
			{
				return m_productName;
			}
			// Each setter updates the field and the label together, so the value survives
			// OnCreateControl, which copies the fields into the labels again.
			set
			{
				m_productName = value;
				lblProductName.Text = value;
			}
		}
		/// <summary>
		/// Gets/sets the company name
		/// </summary>
		public string Company
		{
			get
			{
				return m_companyName;
			}
			set
			{
				m_companyName = value;
				lblCompanyName.Text = value;
			}
		}
		/// <summary>
		/// Gets/sets the copyright notice
		/// </summary>
		public string CopyrightNotice
		{
			get
			{
				return m_copyright;
			}
			set
			{
				m_copyright = value;
				lblCopyright.Text = value;
			}
		}
		/// <summary>
		/// Gets/sets the text for 'all rights reserved'
		/// </summary>
		public string AllRightReservedText
		{
			get
			{
				return m_allRightsReserved;
			}
			set
			{
				m_allRightsReserved = value;
				lblAllRightsReserved.Text = value;
			}
		}
		/// <summary>
		/// Gets/sets the e-mail address
		/// </summary>
		public string EMailAddress
		{
			get
			{
				return m_emailAddress;
			}
			set
			{
				m_emailAddress = value;
				lblEMailAddress.Text = value;
			}
		}
		/// <summary>
		/// Gets/sets the version string
		/// </summary>
		public string VersionValue
		{
			get
			{
				return m_versionValue;
			}
			set
			{
				m_versionValue = value;
				lblVersionValue.Text = value;
			}
		}

		#region Methods - OnCreateControl, OnResize, CenterChildren
		/// <summary>
		/// Called when the control is created
		/// </summary>
		protected override void OnCreateControl()
		{
			// Refreshes the labels from the fields, then centres them once the control has been
			// created.
			base.OnCreateControl();
			
			// Set the initial value into the controls
			this.lblProductName.Text = m_productName;
			this.lblVersionValue.Text = m_versionValue;
			this.lblCompanyName.Text = m_companyName;
			this.lblCopyright.Text = m_copyright;
			this.lblAllRightsReserved.Text = m_allRightsReserved;
			this.lblEMailAddress.Text = m_emailAddress;

			CenterChildren();
		}

		/// <summary>
		/// Called when the control is being resized
		/// </summary>
		/// <param name="eventargs">The arguments for the event that initiated this call</param>
		protected override void OnResize(EventArgs eventargs)
		{
			// Recentres on every resize so the labels stay in the middle of the panel.
			base.OnResize (eventargs);
			CenterChildren();
		}

		/// <summary>
		/// Centers all the children controls about this control.
		/// </summary>
		protected void CenterChildren()
		{
			// Skips centring until InitializeComponent has created all six labels, because a
			// resize can arrive before then.
			if ((this.lblProductName != null) && (this.lblCompanyName != null) && (this.lblCopyright != null) &&
				(this.lblAllRightsReserved != null) && (this.lblEMailAddress != null) && (this.lblVersionValue != null))
			{
				// A new label must be added to both arrays and to the null check above, or it will
				// not be centred.
				ControlHelper.CenterVertically(this, new Control[] { 
															this.lblProductName, 
															this.lblCompanyName,
															this.lblCopyright,
															this.lblAllRightsReserved,
															this.lblEMailAddress,
															this.lblVersionValue});
				ControlHelper.CenterHorizontally(this, new Control[] { 
															this.lblProductName, 
															this.lblCompanyName,
															this.lblCopyright,
															this.lblAllRightsReserved,
															this.lblEMailAddress,
															this.lblVersionValue});
			}
		}
		#endregion
	}
}
