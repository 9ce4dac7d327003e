/*
 * A collapsible tool-window pane. The FullDisplay property switches between the height recorded at
 * construction and a height that shows only the window frame, raising FullDisplayChanged after
 * each switch. OnCreateControl applies the stored state once the control is created. Click
 * handlers toggle that state, raise Edit or close the form.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Common.Logging;
using Common.Util;
using CommonWin.Forms.MultiPaneForms;
using Common;

namespace CommonWin.Forms.MultiPaneForms.ChildForms.PortalPanes
{
	/// <summary>
	/// Summary description for portalPaneBase.
	/// </summary>
	public class PortalPaneBase : ChildMultiPaneFormBase
	{
		private const string PLUS_SIGN = "+";
		private const string MINUS_SIGN = "-";

		private System.ComponentModel.IContainer components;

		protected override void Dispose( bool disposing )
		{
			if(disposing)
			{
                if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

        #region Windows Form designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.SuspendLayout();
            // 
            // PortalPaneBase
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.BackColor = System.Drawing.SystemColors.Control;
            this.ClientSize = new System.Drawing.Size(392, 121);
            this.ControlBox = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
            this.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.Name = "PortalPaneBase";
            this.ResumeLayout(false);

		}
		#endregion

		public event System.EventHandler FullDisplayChanged;

        private bool m_fullDisplay = true;
        private int m_defaultHeight = -1;
		public PortalPaneBase()
		{
			InitializeComponent();

            // Captured right after InitializeComponent, so the height restored on expand is the
            // designer height, not any later user resize.
            m_defaultHeight = this.Height;
        }

		#region Properties

		public bool FullDisplay
		{
			get { return m_fullDisplay; }
			set
			{
				this.m_fullDisplay = value;

                if(this.m_fullDisplay)
                    this.Height = this.m_defaultHeight;
                else
                {
                    // Window height minus client height is the title bar and border size; e.g.
                    // Height 150 with a 121 client area gives 29, leaving only the caption
                    // visible.
                    int extra = this.Height - this.ClientRectangle.Height;
                    this.Height = extra;
                }

                // Raised on every assignment, even when the value did not change.
                if(null != FullDisplayChanged)
                    FullDisplayChanged(this, new EventArgs());
            }
        }

		public string Title
		{
			get { return this.Text; }
			set { this.Text = value; }
		}

		#endregion

		/// <summary>
		/// Safe for inheritors to override to take action during overriden OnCreateControl()
		/// </summary>
		protected override void OnCreateControl()
		{
			base.OnCreateControl ();
			// The constructor never runs the setter, so this applies the current state's height
			// and raises FullDisplayChanged once at creation.
			this.FullDisplay = m_fullDisplay;
		}

		#region Events

        public event System.EventHandler Edit;

		private void toggleButton_Click(object sender, System.EventArgs e)
		{
            this.FullDisplay = !this.FullDisplay;
		}

		private void editButton_Click(object sender, System.EventArgs e)
		{
            if(null != this.Edit)
                this.Edit(this, new EventArgs());
		}

		private void openCloseButton_Click(object sender, System.EventArgs e)
		{
            this.Close();
		}
		#endregion
	}
}
