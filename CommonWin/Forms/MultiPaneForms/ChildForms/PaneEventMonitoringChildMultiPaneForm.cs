/*
 * A tool-window child pane that records each pane event it receives in a list box, keeping the
 * PaneEventArgs objects themselves as the items. The Clear button empties the list.
 * Double-clicking an entry opens a modal, read-only
 * PaneEventsArgsObjectDisplayingChildMultiPaneForm for that event.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
namespace CommonWin.Forms.MultiPaneForms.ChildForms
{
	/// <summary>
	/// Summary description for PaneEventMonitoringChildMultiPaneForm.
	/// </summary>
	public class PaneEventMonitoringChildMultiPaneForm : ChildMultiPaneFormBase
	{
		private System.Windows.Forms.Button btnClear;
		private System.Windows.Forms.ListBox lbxEvents;
		/// <summary> Required designer variable. </summary>
		private System.ComponentModel.Container components = null;
		public PaneEventMonitoringChildMultiPaneForm()
		{
			// Required designer support...
			InitializeComponent();
		}
        public override void OnPaneEvent(IMultiPaneForm sender, PaneEventArgs e)
		{
			// The event is stored before the base handler runs. With no DisplayMember set, the
			// list box shows each item through its ToString.
			lbxEvents.Items.Add(e);
			base.OnPaneEvent(sender, e);
		}

		private void btnClear_Click(object sender, System.EventArgs e)
		{
			lbxEvents.Items.Clear();
		}

		private void OnDoubleClick(object sender, System.EventArgs e)
		{
			// This cast holds because OnPaneEvent adds only PaneEventArgs. SelectedItem is null
			// when nothing is selected, hence the check.
			PaneEventArgs monitoredItem = (PaneEventArgs)lbxEvents.SelectedItem;
			if (monitoredItem != null)
			{
				PaneEventsArgsObjectDisplayingChildMultiPaneForm form = new PaneEventsArgsObjectDisplayingChildMultiPaneForm();
				form.TheEventArgs = monitoredItem;
				form.EditingAllowed = false;
				// ShowDialog(this) blocks this pane until the viewer is closed.
				form.ShowDialog(this);
			}
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		// Required method for Designer support - do not modify
		// the contents of this method with the code editor.
		private void InitializeComponent()
		{
			this.btnClear = new System.Windows.Forms.Button();
			this.lbxEvents = new System.Windows.Forms.ListBox();
			this.SuspendLayout();
			// 
			// btnClear
			// 
            this.btnClear.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right | System.Windows.Forms.AnchorStyles.Bottom;
			this.btnClear.Location = new System.Drawing.Point(109, 225);
			this.btnClear.Name = "btnClear";
			this.btnClear.Size = new System.Drawing.Size(75, 27);
			this.btnClear.TabIndex = 1;
			this.btnClear.Text = "C&lear";
			this.btnClear.UseVisualStyleBackColor = true;
			this.btnClear.Click += new System.EventHandler(this.btnClear_Click);
			// 
			// lbxEvents
			// 
            this.lbxEvents.Anchor = ((System.Windows.Forms.AnchorStyles) ((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.lbxEvents.FormattingEnabled = true;
			this.lbxEvents.HorizontalScrollbar = true;
			this.lbxEvents.ItemHeight = 16;
			this.lbxEvents.Location = new System.Drawing.Point(-2, -2);
			this.lbxEvents.Name = "lbxEvents";
			this.lbxEvents.Size = new System.Drawing.Size(294, 212);
			this.lbxEvents.TabIndex = 2;
			this.lbxEvents.DoubleClick += new System.EventHandler(this.OnDoubleClick);
			// 
			// PaneEventMonitoringChildMultiPaneForm
			// 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(292, 264);
			this.Controls.Add(this.lbxEvents);
			this.Controls.Add(this.btnClear);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.Name = "PaneEventMonitoringChildMultiPaneForm";
			this.Text = "Pane Events Monitor";
			this.ResumeLayout(false);
		}
	}
}
