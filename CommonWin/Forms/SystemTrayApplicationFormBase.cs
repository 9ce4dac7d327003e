/*
 * A minimised tool window that hides itself on load and is driven through a notify icon and its
 * context menu. The menu offers Pause/Resume, About and Exit, and matching buttons do the same
 * things. Toggling Paused goes through RequestPause or RequestResume to the virtual
 * OnPauseRequested or OnResumeRequested, whose base versions relabel the menu item and button.
 * Subclasses may supply their own menu or icon through GetContextMenu and GetNotifyIcon, and the
 * built-in ones are then disposed in OnLoad.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Resources;

namespace CommonWin.Forms
{
	/// <summary>
	/// Summary description for SystemTrayApplicationFormBase.
	/// </summary>
	public class SystemTrayApplicationFormBase : CommonWin.Forms.MonitorLogsFormBase
	{
		#region Constructors

		public SystemTrayApplicationFormBase()
		{
			InitializeComponent();
		}

		#endregion // Constructors

		#region Properties

		/// <summary>
		/// Hides or shows both the Pause menu item and the Pause button together.
		/// </summary>
		public bool ShowPauseResume
		{
			get { return m_showPauseResumeControls; }
			set	
			{
				m_showPauseResumeControls = value;
				this.UpdatePauseResumeControlsVisibility(m_showPauseResumeControls);
			}
		}

		private void UpdatePauseResumeControlsVisibility(bool showControls)
		{
			// contextMenu is null once OnLoad has swapped in a subclass menu, so the menu item is
			// touched only while the built-in menu is still in use.
			if(this.contextMenu != null && this.menuItemPause != null)
			{
				menuItemPause.Visible = showControls;
			}

			if(this.btnPause != null)
			{
				btnPause.Visible = showControls;
			}
		}

		/// <summary>
		/// Every assignment raises a pause or resume request, even when the value does not change.
		/// </summary>
		public bool Paused
		{
			get { return m_isPaused; }
			set 
			{
				m_isPaused = value; 
				if(m_isPaused)
				{
					RequestPause();
				}
				else
				{
					RequestResume();
				}
			}
		}

		#endregion // Properties

		#region Interface elements

		private void InitializeComponent() 
		{
			this.components = new System.ComponentModel.Container();
			ResourceManager resources = new ResourceManager(typeof(SystemTrayApplicationFormBase));
			this.notifyIcon = new System.Windows.Forms.NotifyIcon(this.components);
			this.contextMenu = new System.Windows.Forms.ContextMenu();
			this.menuItemPause = new System.Windows.Forms.MenuItem();
			this.menuItemAbout = new System.Windows.Forms.MenuItem();
			this.menuItemSeparator1 = new System.Windows.Forms.MenuItem();
			this.menuItemExit = new System.Windows.Forms.MenuItem();
			this.btnPause = new System.Windows.Forms.Button();
			this.btnExit = new System.Windows.Forms.Button();
			this.btnAbout = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// notifyIcon
			// 
			this.notifyIcon.ContextMenu = this.contextMenu;
			this.notifyIcon.Icon = ((System.Drawing.Icon)(resources.GetObject("notifyIcon.Icon")));
			this.notifyIcon.Text = "";
			this.notifyIcon.Visible = true;
			// 
			// contextMenu
			// 
			this.contextMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																						this.menuItemPause,
																						this.menuItemAbout,
																						this.menuItemSeparator1,
																						this.menuItemExit});
			this.contextMenu.Popup += new System.EventHandler(this.contextMenu_Popup);
			// 
			// menuItemPause
			// 
			this.menuItemPause.Index = 0;
			this.menuItemPause.Text = "&Pause";
			this.menuItemPause.Click += new System.EventHandler(this.menuItemPause_Click);
			// 
			// menuItemAbout
			// 
			this.menuItemAbout.Index = 1;
			this.menuItemAbout.Text = "&About...";
			this.menuItemAbout.Click += new System.EventHandler(this.menuItemAbout_Click);
			// 
			// menuItemSeparator1
			// 
			this.menuItemSeparator1.Index = 2;
			this.menuItemSeparator1.Text = "-";
			// 
			// menuItemExit
			// 
			this.menuItemExit.Index = 3;
			this.menuItemExit.Text = "E&xit";
			this.menuItemExit.Click += new System.EventHandler(this.menuItemExit_Click);
			// 
			// btnPause
			// 
			this.btnPause.Location = new System.Drawing.Point(109, 16);
			this.btnPause.Name = "btnPause";
			this.btnPause.TabIndex = 0;
			this.btnPause.Text = "&Pause";
			this.btnPause.Click += new System.EventHandler(this.btnPause_Click);
			// 
			// btnExit
			// 
			this.btnExit.Location = new System.Drawing.Point(153, 56);
			this.btnExit.Name = "btnExit";
			this.btnExit.TabIndex = 1;
			this.btnExit.Text = "E&xit";
			this.btnExit.Click += new System.EventHandler(this.btnExit_Click);
			// 
			// btnAbout
			// 
			this.btnAbout.Location = new System.Drawing.Point(65, 56);
			this.btnAbout.Name = "btnAbout";
			this.btnAbout.TabIndex = 3;
			this.btnAbout.Text = "&About...";
			this.btnAbout.Click += new System.EventHandler(this.btnAbout_Click);
			// 
			// SystemTrayApplicationFormBase
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(292, 98);
			this.ControlBox = false;
			this.Controls.Add(this.btnAbout);
			this.Controls.Add(this.btnExit);
			this.Controls.Add(this.btnPause);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.MaximizeBox = false;
			this.Name = "SystemTrayApplicationFormBase";
			this.ShowInTaskbar = false;
			this.Text = "SystemTrayApplicationFormBase";
			this.TopMost = true;
			this.WindowState = System.Windows.Forms.FormWindowState.Minimized;
			this.ResumeLayout(false);

		}

        #endregion // Interface elements

		#region Overridden Events

		/// <summary>
		/// An override that does not call base leaves the Pause/Resume labels unchanged.
		/// </summary>
		protected virtual void OnPauseRequested()
		{
			this.UpdatePauseResumeControls();
		}

		protected virtual void OnResumeRequested()
		{
			this.UpdatePauseResumeControls();
		}

		protected virtual void OnExitRequested()
		{
			// Exit asks for confirmation through ExitApplication, using this form's own question
			// text.
			this.ExitApplication(true, "Are you sure you want to exit this application?", 0);
		}

		#endregion // Overridden Events

		#region Overridden event handlers

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad (e);
			
			// The form is hidden once loaded. Along with ShowInTaskbar false, this leaves the tray
			// icon as the only visible entry point.
			this.Visible = false;

			this.ContextMenu = GetContextMenu(); 
			// A subclass menu replaces the built-in one, which is disposed. After that,
			// UpdatePauseResumeControls no longer relabels any menu item.
			if(this.ContextMenu != this.contextMenu)
			{
				this.contextMenu.Dispose();
				this.contextMenu = null;
			}

			NotifyIcon icon = this.GetNotifyIcon(); 
			// When GetNotifyIcon returns null, no icon is changed here.
			if(icon != null)
			{
				icon.ContextMenu = this.ContextMenu;
				// A substituted icon causes the built-in one to be disposed. Only the built-in
				// icon gets the product name as its tooltip text.
				if(icon != this.notifyIcon)
				{
					this.notifyIcon.Dispose();
					this.notifyIcon = null;
				}
				else
				{
					notifyIcon.Text = CommonWin.Util.ApplicationHelper.ProductName();
				}
			}
		}
	
		protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
		{
			base.OnClosing (e);
		}

		#endregion // Overridden event handlers

		#region Internal Methods

		protected virtual ContextMenu GetContextMenu()
		{
			return this.contextMenu;
		}

		protected virtual NotifyIcon GetNotifyIcon()
		{
			return this.notifyIcon;
		}

		#endregion // Internal Methods

		#region Visual Component Attributes

		private System.Windows.Forms.NotifyIcon notifyIcon;
		private System.Windows.Forms.ContextMenu contextMenu;
		private System.Windows.Forms.MenuItem menuItemAbout;
		private System.Windows.Forms.MenuItem menuItemExit;
		private System.Windows.Forms.MenuItem menuItemPause;
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.MenuItem menuItemSeparator1;
		private System.Windows.Forms.Button btnPause;
		private System.Windows.Forms.Button btnExit;
		private System.Windows.Forms.Button btnAbout;

		#endregion // Visual Component Attributes

		#region Visual Event Handling

		private void menuItemAbout_Click(object sender, System.EventArgs e)
		{
			AboutForm about = new AboutForm();
			about.ShowDialog();
		}

		private void menuItemExit_Click(object sender, System.EventArgs e)
		{
			this.RequestExit();
		}

		private void menuItemPause_Click(object sender, System.EventArgs e)
		{
			// Toggles the flag; the Paused setter then routes to the pause or resume request.
			this.Paused = !this.Paused;
		}

		/// <summary>
		/// Both the menu item and the button show the action the next click will take: "Resume"
		/// while paused, "Pause" otherwise.
		/// </summary>
		private void UpdatePauseResumeControls()
		{
			if(this.contextMenu != null && this.menuItemPause != null)
			{
				if(this.Paused)
				{
					this.menuItemPause.Text = "&Resume";
				}
				else
				{
					this.menuItemPause.Text = "&Pause";
				}
			}

			if(this.btnPause != null)
			{
				if(this.Paused)
				{
					this.btnPause.Text = "&Resume";
				}
				else
				{
					this.btnPause.Text = "&Pause";
				}
			}
		}

		protected void RequestPause()
		{
			OnPauseRequested();
		}

		protected void RequestResume()
		{
			OnResumeRequested();
		}

		protected void RequestExit()
		{
			OnExitRequested();
		}

		#endregion // Visual Event Handling

		#region Attributes

		private bool m_isPaused = false;
		private bool m_showPauseResumeControls = true;

		#endregion // Attributes

		#region Visual Event Handling

		private void contextMenu_Popup(object sender, System.EventArgs e)
		{
		
		}

		private void btnPause_Click(object sender, System.EventArgs e)
		{
			this.Paused = !this.Paused;
		}

		private void btnAbout_Click(object sender, System.EventArgs e)
		{
			AboutForm about = new AboutForm();
			about.ShowDialog();
		}

		private void btnExit_Click(object sender, System.EventArgs e)
		{
			RequestExit();
		}
		#endregion // Visual Event Handling
	}
}
