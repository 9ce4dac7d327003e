/*
 * Serves as the main window base: the constructor takes the title from the product name and turns
 * off the four log-monitor flags, and loading shows a start-up window except in the designer. The
 * Open and New menu handlers ask the user for a project file path, close any project recorded in
 * m_currentProjectUri, record the new Uri and call the virtual OpenProject. The base OpenProject
 * and CloseProject only log that they are not implemented, so derived forms override them to do
 * the real work. The other handlers open the about, web site and help windows.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Common.Logging;
using Common.Util;

using CommonWin.Forms;
using CommonWin.Util;

using selmeLor.Util;

namespace selmeLor.Forms
{
	/// <summary>
	/// Summary description for pellevelFullFeaturedMainFormBase.
	/// </summary>
	public class pellevelFullFeaturedMainFormBase : ManagedConfigItemSetMonitorLogsFormBase
	{
		/// <summary>
		/// Null until a project is first opened; only the Open and New handlers assign it, each
		/// just before calling OpenProject.
		/// </summary>
		private Uri m_currentProjectUri;
		private System.ComponentModel.IContainer components;

		public pellevelFullFeaturedMainFormBase()
		{
			InitializeComponent();
			this.Text = ApplicationHelper.ProductName();
			// Set after InitializeComponent, so these values replace whatever the base form or the
			// designer code set.
			this.MonitorDbgLog = false;
			this.MonitorDataLog = false;
			this.MonitorTrcLog = false;
			this.MonitorWrnLog = false;
		}

		/// <summary>
		/// Static, so it is computed once for the type from the product name rather than once per
		/// form.
		/// </summary>
		private static string FLATTENED_PRODUCT_NAME = StringHelper.GetCamelCasedVersionOf(
			ApplicationHelper.ProductName(),
			true
			);

		protected string FlattenedApplicationProductName
		{
			get { return FLATTENED_PRODUCT_NAME; }
		}

		protected string ApplicationProductName
		{
			get { return CommonWin.Util.ApplicationHelper.ProductName(); }
		}

		protected Uri CurrentProjectUri
		{
			get { return m_currentProjectUri; }
		}

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad (e);
			// Reapplied after base.OnLoad so the product name is the title that the window shows
			// once loading is done.
			this.Text = CommonWin.Util.ApplicationHelper.ProductName();

			// Skipped in the designer so that opening this form at design time does not pop up the
			// start-up window.
			if (!this.DesignMode)
			{
                // For future use.  Always just a basic 'StartUp' at the moment.
                pellevelUriShowAtStartUpForm wf = new pellevelUriShowAtStartUpForm();
				wf.Show();
			}
		}

		/// <summary>
		/// newProject is true when reached from the New handler and false from Open; by the time
		/// this runs, CurrentProjectUri already holds filePath.
		/// </summary>
		protected virtual void OpenProject(Uri filePath, bool newProject)
		{
			// This must be overridden by derived classes.
			Logs.Dbg.LogNotImplemented(this, "OpenProject");
		}

		protected virtual void CloseProject(Uri filePath)
		{
			// This must be overridden by derived classes.
			Logs.Dbg.LogNotImplemented(this, "CloseProject");
		}

        /// <summary>
        /// Passed to the file dialog helper with no leading dot; override it to change which
        /// project files the Open and New dialogs offer.
        /// </summary>
        protected virtual string GetProjectFileExtension()
        {
            return "prj";
        }

        #region Command Events - Must be overriden

        protected virtual void OnExitMenuItemClicked(object sender, EventArgs e)
        {
            this.ExitApplication(true); // Causes an Exit and Dispose.
        }

		protected virtual void OnShowAboutDialogMenuItemClicked(object sender, EventArgs e)
		{
			pellevelAboutForm wf = new pellevelAboutForm();
			wf.ShowDialog(this);
		} // OnShowAboutDialogMenuItemClicked

		protected virtual void OnOpenProjectMenuItemClicked(object sender, EventArgs e)
		{
            // The Open and New handlers differ only in the final flag given to the dialog helper
            // and in the newProject value passed to OpenProject.
            string filePath = DialogHelper.GetFullFilePathFromUser(this,
                "Project files", GetProjectFileExtension(), true);
            // An empty result from the dialog helper leaves the current project untouched.
            if (!EmptyObject(filePath))
            {
                try
                {
					// The Uri is built before anything else changes, so an invalid path throws
					// here and is logged while the current project stays open and recorded; if
					// OpenProject itself throws, the field already holds the new Uri.
					Uri uri = new Uri(filePath);
					if (m_currentProjectUri != null)
					{
						CloseProject(m_currentProjectUri);
					}
					// Assigned before OpenProject so that an override can read the new path
					// through CurrentProjectUri.
					m_currentProjectUri = uri;
					OpenProject(uri, false);
                }
                catch (Exception ex)
                {
					Logs.Dbg.LogExceptionError(this, "openProjectMenuItem_Click", ex);
                }
            }

		}

        protected virtual void OnNewProjectMenuItemClicked(object sender, EventArgs e)
        {
            string filePath = DialogHelper.GetFullFilePathFromUser(this,
                "Project files", GetProjectFileExtension(), false);
            if (!EmptyObject(filePath))
            {
                try
                {
					Uri uri = new Uri(filePath);
					if (m_currentProjectUri != null)
					{
						CloseProject(m_currentProjectUri);
					}
					m_currentProjectUri = uri;
					OpenProject(uri, true);
                }
                catch (Exception ex)
                {
					Logs.Dbg.LogExceptionError(this, "newProjectMenuItem_Click", ex);
                }
            }
        }

		protected virtual void OnShowPELLEVELWebSiteMenuItemClicked(object sender, EventArgs e)
		{
			// The same Uri is given as both the web page and the local file, and WebPage_Only is
			// set after construction, so only the web page is loaded.
			pellevelWebSiteForm wf = new pellevelWebSiteForm(WebSiteHelper.WebSiteUri(), WebSiteHelper.WebSiteUri());
			wf.DocumentLoadingSequence = WebPageOrLocalFileSequence.WebPage_Only;
			wf.Show(this);
		}

        protected virtual void OnShowProductWebSiteMenuItemClicked(object sender, EventArgs e)
        {
            pellevelProductDescriptionWebSiteForm wf = new pellevelProductDescriptionWebSiteForm(
				WebSiteHelper.ProductDescriptionHTMLUri(),
				WebSiteHelper.ProductDescriptionHTMLUri());
			wf.DocumentLoadingSequence = WebPageOrLocalFileSequence.WebPage_Only;
			wf.Show(this);
        }

        protected virtual void OnShowHelpIndexMenuItemClicked(object sender, EventArgs e)
        {
            pellevelHelpIndexForm wf = new pellevelHelpIndexForm();
			wf.Show();
        }

        protected virtual void OnShowHelpContentsMenuItemClicked(object sender, EventArgs e)
        {
            pellevelHelpContentsForm wf = new pellevelHelpContentsForm();
			wf.Show();
        }

        protected virtual void OnShowHelpSearchMenuItemClicked(object sender, EventArgs e)
        {
            // false asks for the product web site copy and true for the copy next to the
            // executable, in the same order the help form constructors take them.
            pellevelHelpContentsForm wf = new pellevelHelpContentsForm(WebSiteHelper.HelpSearchHTMLUri(false), WebSiteHelper.HelpSearchHTMLUri(true));
			wf.Show();
        }

        protected virtual void OnCloseProjectMenuItemClicked(object sender, EventArgs e)
        {
            // Passes the recorded Uri, which is null if no project has been opened, and leaves the
            // field itself unchanged.
            CloseProject(CurrentProjectUri);
        }
        #endregion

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
			this.SuspendLayout();
			// 
			// pellevelFullFeaturedMainFormBase
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(837, 611);
			this.Name = "pellevelFullFeaturedMainFormBase";
			this.Text = "Microsoft® Visual Studio® 2005";
			this.ResumeLayout(false);
		}
		#endregion
	}
}
