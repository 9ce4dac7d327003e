/*
 * A window that shows log lines from a WindowLogWriter in a list box. Its buttons clear the list,
 * close the window, toggle always-on-top and toggle show-last-only. It tells the writer when it
 * closes or is disposed, and it re-lays out the list and the centred button panel on each resize.
 */
#region Using Directives

using System;
using System.Drawing;
using System.Windows.Forms;

#endregion // Using Directives

namespace CommonWin.Logging.LogWriters
{
	public class WindowLogWriterForm : System.Windows.Forms.Form
	{
		#region Constructor

		public WindowLogWriterForm(WindowLogWriter inter)
		{
			m_inter = inter;
			InitializeComponent();
			this.Text = CommonWin.Util.ApplicationHelper.ProductName();
			// The window starts topmost, which matches the initial "Not Always on Top" button
			// label.
			this.TopMost = true;
		}

		#endregion // Constructor

		#region Visual Elements

		private void InitializeComponent() 
		{
			this.btnClose = new System.Windows.Forms.Button();
			this.btnClear = new System.Windows.Forms.Button();
			this.btnAlwaysOnTop = new System.Windows.Forms.Button();
			this.btnShowLastOnly = new System.Windows.Forms.Button();
			this.lbxMessages = new System.Windows.Forms.ListBox();
			this.pnlButton = new System.Windows.Forms.Panel();
			this.SuspendLayout();
			// 
			// btnClose
			// 
			this.btnClose.Location = new System.Drawing.Point(312, 8);
			this.btnClose.Name = "btnClose";
			this.btnClose.Size = new System.Drawing.Size(128, 23);
			this.btnClose.TabIndex = 4;
			this.btnClose.Text = "&Close";
			this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
			// 
			// btnClear
			// 
			this.btnClear.Location = new System.Drawing.Point(160, 8);
			this.btnClear.Name = "btnClear";
			this.btnClear.Size = new System.Drawing.Size(128, 23);
			this.btnClear.TabIndex = 3;
			this.btnClear.Text = "C&lear";
			this.btnClear.Click += new System.EventHandler(this.btnClear_Click);
			// 
			// btnAlwaysOnTop
			// 
			this.btnAlwaysOnTop.Location = new System.Drawing.Point(8, 8);
			this.btnAlwaysOnTop.Name = "btnAlwaysOnTop";
			this.btnAlwaysOnTop.Size = new System.Drawing.Size(128, 23);
			this.btnAlwaysOnTop.TabIndex = 2;
			this.btnAlwaysOnTop.Text = "&Not Always on Top";
			this.btnAlwaysOnTop.Click += new System.EventHandler(this.btnAlwaysOnTop_Click);
			// 
			// btnShowLastOnly
			// 
			this.btnShowLastOnly.Location = new System.Drawing.Point(464, 8);
			this.btnShowLastOnly.Name = "btnShowLastOnly";
			this.btnShowLastOnly.Size = new System.Drawing.Size(128, 23);
			this.btnShowLastOnly.TabIndex = 5;
			this.btnShowLastOnly.Text = "&Show Last Only";
			this.btnShowLastOnly.Click += new System.EventHandler(this.btnShowLastOnly_Click);
			// 
			// lbxMessages
			// 
			this.lbxMessages.HorizontalScrollbar = true;
			this.lbxMessages.Location = new System.Drawing.Point(16, 16);
			this.lbxMessages.Name = "lbxMessages";
			this.lbxMessages.Size = new System.Drawing.Size(864, 576);
			this.lbxMessages.TabIndex = 0;
			// 
			// pnlButton
			// 
			this.pnlButton.Location = new System.Drawing.Point(152, 616);
			this.pnlButton.Name = "pnlButton";
			this.pnlButton.Size = new System.Drawing.Size(600, 40);
			this.pnlButton.TabIndex = 1;
			// 
			// WindowLogWriterForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(896, 664);
			this.Controls.Add(this.lbxMessages);
			this.pnlButton.Controls.Add(this.btnShowLastOnly);
			this.pnlButton.Controls.Add(this.btnAlwaysOnTop);
			this.pnlButton.Controls.Add(this.btnClear);
			this.pnlButton.Controls.Add(this.btnClose);
			this.Controls.Add(this.pnlButton);
			this.Name = "WindowLogWriterForm";
			this.Text = "Log Display Window";
			this.ResumeLayout(false);
		}
		private System.Windows.Forms.Button btnClose;
		private System.Windows.Forms.Button btnClear;
		private System.Windows.Forms.Button btnAlwaysOnTop;
		private System.Windows.Forms.Button btnShowLastOnly;
		private System.Windows.Forms.Panel pnlButton;
		private System.Windows.Forms.ListBox lbxMessages;
       
		private void btnClear_Click(object sender, System.EventArgs e)
		{
			lbxMessages.Items.Clear();
		}

		private void btnClose_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

		protected override void OnClosed(EventArgs e)
		{
			if(m_inter != null)
			{
				// Dispose also notifies the writer, so one window can report OnFormClosed twice.
				m_inter.OnFormClosed();
			}
		}

        #endregion // Visual Elements

		#region Public Methods

		public void Write(string lin)
		{
			// Null lines are ignored. In show-last-only mode the list is cleared first, so it
			// holds only the newest line.
			if(lin != null)
			{
				if(m_showLastOnly)
				{
					this.ResetOutput();
				}
				lbxMessages.Items.Add(lin);
			}
		}
        #endregion // Public Methods

        #region Attributes

		private WindowLogWriter m_inter;
		private bool m_showLastOnly = false;

		#endregion // Attributes

		#region Implementation

		private void btnAlwaysOnTop_Click(object sender, System.EventArgs e)
		{
			// After the toggle, the label names the opposite state, which is what the next click
			// will switch to.
			this.TopMost = !this.TopMost;
			if(this.TopMost)
			{
				btnAlwaysOnTop.Text = "&Not Always on Top";
			}
			else
			{
				btnAlwaysOnTop.Text = "&Always on Top";
			}
		}


		protected override void Dispose(bool disposing)
		{
			if(disposing && (m_inter != null))
			{
				m_inter.OnFormClosed();
			}
			base.Dispose (disposing);
		}

		public void ResetOutput()
		{
			this.lbxMessages.Items.Clear();
		}

		private void btnShowLastOnly_Click(object sender, System.EventArgs e)
		{
			// The label shows the mode the next click switches to. The mode affects only lines
			// written afterwards.
			m_showLastOnly = !m_showLastOnly;
			if(!m_showLastOnly)
			{
				btnShowLastOnly.Text = "&Show Last Only";
			}
			else
			{
				btnShowLastOnly.Text = "&Show All";
			}
		}

        #endregion // Implementation

		#region Overridden Methods

		protected override void OnResize(System.EventArgs e)
		{
			base.OnResize (e);

			System.Drawing.Rectangle r = this.ClientRectangle;
			int heightOfForm = r.Height;
			int widthOfForm = r.Width;

			int heightOfButtonPanel = pnlButton.Height;
			int widthOfButtonPanel = pnlButton.Width;

			// Keeps a 16-pixel bottom margin. For example, a 896x664 client area with a 600x40
			// panel puts the panel at (148, 608) and makes the list 864x592.
			int yPos = heightOfForm - 16 - heightOfButtonPanel;

			pnlButton.Location = new System.Drawing.Point((widthOfForm - widthOfButtonPanel)/2, yPos);

			lbxMessages.Size = new System.Drawing.Size(r.Width - 32, heightOfForm - heightOfButtonPanel - 32);
		}

		#endregion // Overridden Methods
	}
}
