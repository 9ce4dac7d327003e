/*
 * A placeholder child pane that fills itself with a large centred label. A static counter numbers
 * each instance, so panes created in sequence show "1", "2" and so on, with a matching "Navigated
 * Pane n" title.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using CommonWin.Forms.MultiPaneForms.ChildForms;

namespace CommonWin.Forms.MultiPaneForms.ChildForms {
	public class TestMultiPaneChildForm : CommonWin.Forms.MultiPaneForms.ChildForms.ChildMultiPaneFormBase {
		public TestMultiPaneChildForm() {
			// Required for Windows Form Designer support
			InitializeComponent();

			// This overwrites the designer's "0" with the current count. The next line then uses
			// the same count in the title before incrementing it, so the label and the title
			// always agree.
			tbxTextToDisplay.Text = "" + m_count;
			this.Text = "Navigated Pane " + m_count++;
		}

		protected override void OnCreateControl() {
			base.OnCreateControl();
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing) {
			// The container is created nowhere in this form, so the null check matters here.
			if (disposing) {
				if (components != null) {
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}


		#region Windows Form Designer generated code
		/// <summary> 
		/// Required method for Designer support 
		/// modify the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
			this.tbxTextToDisplay = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// tbxTextToDisplay
			// 
			this.tbxTextToDisplay.BackColor = System.Drawing.SystemColors.Control;
			this.tbxTextToDisplay.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.tbxTextToDisplay.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tbxTextToDisplay.Font = new System.Drawing.Font("Microsoft Sans Serif", 24F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.tbxTextToDisplay.Location = new System.Drawing.Point(0, 0);
			this.tbxTextToDisplay.Name = "tbxTextToDisplay";
			this.tbxTextToDisplay.Size = new System.Drawing.Size(292, 260);
			this.tbxTextToDisplay.TabIndex = 0;
			this.tbxTextToDisplay.Text = "0";
			this.tbxTextToDisplay.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// TestNavigatedMultiPaneChildForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(292, 260);
			this.Controls.Add(this.tbxTextToDisplay);
			this.Name = "TestNavigatedMultiPaneChildForm";
			this.Text = "TestNavigatedMultiPaneChildForm";
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Shared by all instances and never reset, so the numbering keeps rising for as long as
		/// the process runs.
		/// </summary>
		private static int m_count = 1;

		private System.Windows.Forms.Label tbxTextToDisplay;

		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;
	}
}
