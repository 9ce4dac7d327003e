/*
 * A link-buttons form that a user can suppress at program start. Each constructor loads a config
 * item set bound to this form and builds the form only if it is in design mode or ShowAtStartUp is
 * set. OnLoad then either closes the form or inserts a toggle button at the front of the tool
 * strip. Clicking the button flips the setting, which is written back at once unless
 * PersistImmediately is false, and relabels the button to match.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Common.Config;
using Common.Config.Items;
using Common.Logging;
using Common.Util;
using CommonWin.Config;
using CommonWin.Config.Items;

namespace CommonWin.Forms {
	public class ShowAtStartUpUriLinkButtonsForm : UriLinkButtonsForm {
		public ShowAtStartUpUriLinkButtonsForm() {
			
			m_configItems = new ShowAtStartUpFormConfigItemSet(this);
			// The values must be loaded before the ShowAtStartUp check that follows, because that
			// check decides whether the form's components are built at all.
			m_configItems.PreLoadAllValues();

			if (this.DesignMode || m_configItems.ShowAtStartUp) {
				InitializeComponent();
			}
		}
		
		public ShowAtStartUpUriLinkButtonsForm(Uri webPageUri, Uri localFileUri)
		 : base(webPageUri, localFileUri) {
			
			m_configItems = new ShowAtStartUpFormConfigItemSet(this);
			m_configItems.PreLoadAllValues();

			if (this.DesignMode || m_configItems.ShowAtStartUp) {
				InitializeComponent();
			}			
		}

		public bool PersistImmediately {
			get {
				return m_persistImmediately;
			}
			set {
				m_persistImmediately = value;
			}
		}

		public bool ShowAtStartUp {
			get {
				return m_configItems.ShowAtStartUp;
			}
			set {
				m_configItems.ShowAtStartUp = value;
                // When PersistImmediately is true, which is the default, each change is saved at
                // once. Otherwise the new value stays only in the loaded config item set.
                if (m_persistImmediately) m_configItems.PersistAllNow();
			}
		}

		protected override void OnLoad(EventArgs e) 
		{
			base.OnLoad(e);

			// A form suppressed at start up closes during load, before the button is created, so
			// m_startUpButton stays null for that instance.
			if (!this.DesignMode && !m_configItems.ShowAtStartUp) {
				this.Close();
				return;
			}

			m_startUpButton = new ToolStripButton("Don't Show at Start Up");
			m_startUpButton.ToolTipText = "Click this button to " +
				"prevent it from being shown in the future when " +
				"the program is started.";
			m_startUpButton.Dock = DockStyle.Left;
			m_startUpButton.Enabled = true;
			m_startUpButton.Visible = true;
			m_startUpButton.Name = "m_startUpButton";
			m_startUpButton.DisplayStyle = ToolStripItemDisplayStyle.Text;
			m_startUpButton.Click += new EventHandler(OnStartUpButton_Click);
			// Inserting at index 0 puts the toggle before any buttons the base form has already
			// placed on the strip.
			TheToolStrip.Items.Insert(0, m_startUpButton);
		}

		protected void OnStartUpButton_Click(object sender, EventArgs e) {
			// This goes through the property rather than the field so that the persistence rule
			// applies.
			ShowAtStartUp = !m_configItems.ShowAtStartUp;

			// The label describes the action a click would take next. For example, once showing is
			// turned off, the button offers "Show at Start Up".
			if (m_configItems.ShowAtStartUp) {

				m_startUpButton.Text = "Don't Show at Start Up";
				m_startUpButton.ToolTipText = "Click this button to " +
					"prevent it from being shown in the future when " +
					"the program is started.";
			}
			else {

				m_startUpButton.Text = "Show at Start Up";
				m_startUpButton.ToolTipText = "Click this button to " +
					"show this page the next time that the program is started.";
			}
		}

		#region Disposal of reasources.

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing) {
			// The container is null when InitializeComponent was skipped because the form was
			// suppressed, so the check avoids disposing nothing.
			if (disposing && components != null) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		#endregion

		private System.Windows.Forms.ToolStripButton m_startUpButton;
		private bool m_persistImmediately = true;
		private CommonWin.Config.Items.ShowAtStartUpFormConfigItemSet m_configItems;

		#region Initialization and layout.
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
			this.components = new System.ComponentModel.Container();
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Text = "ShowAtStartUpUriLinkButtonsForm";
		}
		#endregion
	}
}
