/*
 * Builds the File and Help menus of the main window and keeps the single open project
 * configuration. Every menu item calls a base-class handler except Software License, which is
 * handled here. OpenProject loads a ProjectConfiguration from the chosen file, persists it at once
 * when the project is new, and puts the file's local path in the title. CloseProject persists the
 * project, drops it and restores the plain product name.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

using Common.Config.Projects;

namespace selmeLor.Forms
{
	/// <summary>
	/// The program's main window: its menu runs the base's commands, its project is a project configuration file.
	/// </summary>
	public class pellevelMainForm : pellevelFullFeaturedMainFormBase
	{
		private ProjectConfiguration m_project;
		private System.Windows.Forms.MenuStrip mainMenuStrip;
		private System.Windows.Forms.ToolStripMenuItem fileMenuItem;
		private System.Windows.Forms.ToolStripMenuItem newProjectMenuItem;
		private System.Windows.Forms.ToolStripMenuItem openProjectMenuItem;
		private System.Windows.Forms.ToolStripMenuItem closeProjectMenuItem;
		private System.Windows.Forms.ToolStripMenuItem exitMenuItem;
		private System.Windows.Forms.ToolStripMenuItem helpMenuItem;
		private System.Windows.Forms.ToolStripMenuItem helpContentsMenuItem;
		private System.Windows.Forms.ToolStripMenuItem helpIndexMenuItem;
		private System.Windows.Forms.ToolStripMenuItem helpSearchMenuItem;
		private System.Windows.Forms.ToolStripMenuItem licenseMenuItem;
		private System.Windows.Forms.ToolStripMenuItem productWebSiteMenuItem;
		private System.Windows.Forms.ToolStripMenuItem pellevelWebSiteMenuItem;
		private System.Windows.Forms.ToolStripMenuItem aboutMenuItem;

		public pellevelMainForm()
		{
			InitializeComponent();
		}

		/// <summary>
		/// The main entry point for the application.
		/// </summary>
		[STAThread]
		static void Main()
		{
			// The base's DoMain receives a new main form; Main is marked STAThread, as Windows
			// Forms requires.
			DoMain(new pellevelMainForm());
		}

		protected ProjectConfiguration Project
		{
			get { return m_project; }
		}

		protected override void OpenProject(Uri filePath, bool newProject)
		{
			m_project = new ProjectConfiguration(filePath);
			if (newProject)
			{
				// A new project is persisted right away rather than only when it is closed.
				m_project.InstancePersistAllNow();
			}
			this.Text = ApplicationProductName + " - " + filePath.LocalPath;
		}

		/// <summary>
		/// The filePath argument is not used. Without an open project nothing is persisted and the
		/// title stays as it is.
		/// </summary>
		protected override void CloseProject(Uri filePath)
		{
			if (m_project != null)
			{
				m_project.InstancePersistAllNow();
				m_project = null;
				this.Text = ApplicationProductName;
			}
		}

		protected virtual void OnShowLicenseMenuItemClicked(object sender, EventArgs e)
		{
			// Each click opens another modeless license window.
			pellevelProductLicenseForm wf = new pellevelProductLicenseForm();
			wf.Show();
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.mainMenuStrip = new System.Windows.Forms.MenuStrip();
			this.fileMenuItem = new System.Windows.Forms.ToolStripMenuItem("&File");
			this.newProjectMenuItem = new System.Windows.Forms.ToolStripMenuItem("&New Project...", null, new EventHandler(this.OnNewProjectMenuItemClicked));
			this.openProjectMenuItem = new System.Windows.Forms.ToolStripMenuItem("&Open Project...", null, new EventHandler(this.OnOpenProjectMenuItemClicked));
			this.closeProjectMenuItem = new System.Windows.Forms.ToolStripMenuItem("&Close Project", null, new EventHandler(this.OnCloseProjectMenuItemClicked));
			this.exitMenuItem = new System.Windows.Forms.ToolStripMenuItem("E&xit", null, new EventHandler(this.OnExitMenuItemClicked));
			this.helpMenuItem = new System.Windows.Forms.ToolStripMenuItem("&Help");
			this.helpContentsMenuItem = new System.Windows.Forms.ToolStripMenuItem("&Contents", null, new EventHandler(this.OnShowHelpContentsMenuItemClicked));
			this.helpIndexMenuItem = new System.Windows.Forms.ToolStripMenuItem("&Index", null, new EventHandler(this.OnShowHelpIndexMenuItemClicked));
			this.helpSearchMenuItem = new System.Windows.Forms.ToolStripMenuItem("&Search", null, new EventHandler(this.OnShowHelpSearchMenuItemClicked));
			this.licenseMenuItem = new System.Windows.Forms.ToolStripMenuItem("Software &License", null, new EventHandler(this.OnShowLicenseMenuItemClicked));
			this.productWebSiteMenuItem = new System.Windows.Forms.ToolStripMenuItem("&Product Web Site", null, new EventHandler(this.OnShowProductWebSiteMenuItemClicked));
			this.pellevelWebSiteMenuItem = new System.Windows.Forms.ToolStripMenuItem("Author's &Web Site", null, new EventHandler(this.OnShowPELLEVELWebSiteMenuItemClicked));
			this.aboutMenuItem = new System.Windows.Forms.ToolStripMenuItem("&About...", null, new EventHandler(this.OnShowAboutDialogMenuItemClicked));
			this.mainMenuStrip.SuspendLayout();
			this.SuspendLayout();
			// 
			// mainMenuStrip
			// 
			this.fileMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.newProjectMenuItem, this.openProjectMenuItem, this.closeProjectMenuItem,
				new System.Windows.Forms.ToolStripSeparator(), this.exitMenuItem});
			this.helpMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.helpContentsMenuItem, this.helpIndexMenuItem, this.helpSearchMenuItem, this.licenseMenuItem,
				new System.Windows.Forms.ToolStripSeparator(), this.productWebSiteMenuItem, this.pellevelWebSiteMenuItem,
				new System.Windows.Forms.ToolStripSeparator(), this.aboutMenuItem});
			this.mainMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.fileMenuItem, this.helpMenuItem});
			this.mainMenuStrip.Name = "mainMenuStrip";
			// 
			// pellevelMainForm
			// 
			this.Controls.Add(this.mainMenuStrip);
			this.MainMenuStrip = this.mainMenuStrip;
			this.Name = "pellevelMainForm";
			this.mainMenuStrip.ResumeLayout(false);
			this.mainMenuStrip.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion
	}
}
