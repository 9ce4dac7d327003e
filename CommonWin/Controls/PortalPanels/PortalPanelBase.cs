/*
 * A panel with a tool strip header that holds a collapse toggle, a title, an edit button (hidden
 * by default) and a close button. FullDisplay controls collapsing: when full, the height goes back
 * to the height recorded at load; when collapsed, the panel shrinks to the tool strip's height.
 * Height changes wait until OnLoad has recorded that height, and OnLoad then reapplies the stored
 * FullDisplay so a value set earlier takes effect. The buttons raise FullDisplayChanged, Edit and
 * Close.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using CommonWin.Controls.Standard;

using Common.Logging;
using Common.Util;
using CommonWin.Definitions;

namespace CommonWin.Controls.PortalPanels
{
    public class PortalPanelBase : PanelBase
    {
		#region Construction
		public PortalPanelBase()
			: base()
		{
			InitializeComponent();
		}
		#endregion

		private bool m_fullDisplay = true;
		public bool FullDisplay
		{
			get { return m_fullDisplay; }
			// In design mode only the field is stored and logged; the height, button text, tooltip
			// and FullDisplayChanged are skipped. Outside design mode the event fires on every
			// set, even when the value does not change.
			set
			{
				m_fullDisplay = value;
				if (!base.DesignMode)
				{
					if (m_fullDisplay)
					{
						if (m_loaded)
						{
							this.Height = m_defaultHeight;
						}
						toggleButton.Text = MINUS_SIGN;
						toggleButton.ToolTipText = "Click to hide details.";
					}
					else
					{
						if (m_loaded)
						{
							this.Height = toolStrip.Height;
						}
						toggleButton.Text = PLUS_SIGN;
						toggleButton.ToolTipText = "Click to show details.";
					}

					if (FullDisplayChanged != null)
					{
						FullDisplayChanged.Invoke(this, new EventArgs());
					}
				}

				Logs.Trc.Log(WinTrcDefinitions.TRC_PORTAL_PANEL_FULL_DISPLAY_SETTINGS, this, "FullDisplay", "FullDisplay = " + m_fullDisplay);
			}
		}

		protected ToolStrip TheToolStrip
		{
			get { return toolStrip; }
		}

		public string Title
		{
			get { return titleLabel.Text; }
			set { titleLabel.Text = value; }
		}

		public ToolStripRenderer TheToolStripRenderer
		{
			get { return TheToolStrip.Renderer; }
			set { TheToolStrip.Renderer = value; }
		}

		public bool EditEnabled
		{
			get { return editButton.Visible; }
			set { editButton.Visible = value; }
		}

		public bool ShowTitleBar
		{
			get { return toolStrip.Visible; }
			set
			{
				toolStrip.Visible = value;
				// Hiding the title bar forces full display, because a collapsed panel is only as
				// tall as the now-hidden tool strip and has no visible toggle to expand it again.
				if (!value)
				{
					FullDisplay = true;
				}

				Logs.Trc.Log(WinTrcDefinitions.TRC_PORTAL_PANEL_SHOW_TITLE_SETTINGS, this, "ShowTitleBar", Title + " (" + HelperClassBase.ShortClassName(this) +  ") ShowTitleBar = " + value);
			}
		}

		/// <summary>
		/// Holds -1 until OnLoad records the real height. m_loaded stops FullDisplay from applying
		/// this value before then.
		/// </summary>
		private int m_defaultHeight = -1;
		private bool m_loaded = false;
		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			// The height at load time becomes the expanded height, such as the designer's 121
			// unless the panel was resized before loading.
			m_defaultHeight = this.Height;
			m_loaded = true;

			// Re-runs the setter now that m_loaded is true, so a FullDisplay = false set before
			// load finally collapses the panel.
			FullDisplay = m_fullDisplay;
		}

		private const string PLUS_SIGN = "+";
		private const string MINUS_SIGN = "-";
		private void toggleButton_Click(object sender, EventArgs e)
		{
			FullDisplay = !FullDisplay;
		}

		private void editButton_Click(object sender, EventArgs e)
		{
			if (Edit != null)
			{
				Edit.Invoke(this, new EventArgs());
			}
		}

		private void openCloseButton_Click(object sender, EventArgs e)
		{
			// The panel is hidden first and then Close is raised, so handlers already see it as
			// not visible.
			Visible = false;
			if (Close != null)
			{
				Close.Invoke(this, new EventArgs());
			}
		}

		public event EventHandler FullDisplayChanged;
		public event EventHandler Edit;
		public event EventHandler Close;

		#region Windows Form Designer generated code

		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PortalPanelBase));
			this.toolStrip = new System.Windows.Forms.ToolStrip();
			this.toggleButton = new System.Windows.Forms.ToolStripButton();
			this.titleLabel = new System.Windows.Forms.ToolStripLabel();
			this.editButton = new System.Windows.Forms.ToolStripButton();
			this.openCloseButton = new System.Windows.Forms.ToolStripButton();
			this.toolStrip.SuspendLayout();
			this.SuspendLayout();
			// 
			// toolStrip
			// 
			this.toolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
			this.toolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toggleButton,
            this.titleLabel,
            this.editButton,
            this.openCloseButton});
			this.toolStrip.Location = new System.Drawing.Point(0, 0);
			this.toolStrip.Name = "toolStrip";
			this.toolStrip.Size = new System.Drawing.Size(392, 28);
			this.toolStrip.TabIndex = 0;
			this.toolStrip.Text = "toolStrip1";
			// 
			// toggleButton
			// 
			this.toggleButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.toggleButton.Image = ((System.Drawing.Image)(resources.GetObject("toggleButton.Image")));
			this.toggleButton.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toggleButton.Name = "toggleButton";
			this.toggleButton.Size = new System.Drawing.Size(23, 25);
			this.toggleButton.Text = "-";
			this.toggleButton.Click += new System.EventHandler(this.toggleButton_Click);
			// 
			// titleLabel
			// 
			this.titleLabel.Name = "titleLabel";
			this.titleLabel.Size = new System.Drawing.Size(35, 25);
			this.titleLabel.Text = "Title";
			// 
			// editButton
			// 
			this.editButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.editButton.Image = ((System.Drawing.Image)(resources.GetObject("editButton.Image")));
			this.editButton.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.editButton.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.editButton.Name = "editButton";
			this.editButton.Size = new System.Drawing.Size(35, 25);
			this.editButton.Text = "edit";
			this.editButton.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.editButton.Visible = false;
			this.editButton.Click += new System.EventHandler(this.editButton_Click);
			// 
			// openCloseButton
			// 
			this.openCloseButton.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
			this.openCloseButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.openCloseButton.Font = new System.Drawing.Font("Wingdings 2", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(2)));
			this.openCloseButton.Image = ((System.Drawing.Image)(resources.GetObject("openCloseButton.Image")));
			this.openCloseButton.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.openCloseButton.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.openCloseButton.Name = "openCloseButton";
			this.openCloseButton.Size = new System.Drawing.Size(32, 25);
			this.openCloseButton.Text = "\uF0D0";
			this.openCloseButton.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.openCloseButton.ToolTipText = "Close";
			this.openCloseButton.Click += new System.EventHandler(this.openCloseButton_Click);
			// 
			// PortalPanelBase
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
			this.BackColor = System.Drawing.SystemColors.Control;
			this.Controls.Add(this.toolStrip);
			this.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
			this.Name = "PortalPanelBase";
			this.Size = new System.Drawing.Size(392, 121);
			this.toolStrip.ResumeLayout(false);
			this.toolStrip.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		private System.Windows.Forms.ToolStrip toolStrip;
		private System.Windows.Forms.ToolStripButton openCloseButton;
		private System.Windows.Forms.ToolStripLabel titleLabel;
		private System.Windows.Forms.ToolStripButton toggleButton;
		private System.Windows.Forms.ToolStripButton editButton;
		#endregion

		/// <summary>
		/// Anything that shows the panel through ToString, such as a list, displays its title.
		/// </summary>
		public override string ToString()
		{
			return Title;
		}
    }
}
