/*
 * An empty child pane with only designer setup, usable where a ChildMultiPaneFormBase is needed
 * but no content is.
 */
using CommonWin.Forms.MultiPaneForms.MultiPaneSets; 

namespace CommonWin.Forms.MultiPaneForms.ChildForms
{
	public class PlaceHolderMultiPaneChildForm : ChildMultiPaneFormBase
	{
		private System.ComponentModel.IContainer components;
	
		//---------------------------------------------------------------------------
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
					components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code
		//---------------------------------------------------------------------------
		private void InitializeComponent()
		{
			this.SuspendLayout();
			this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(292, 260);
			this.Name = "PlaceHolderMultiPaneChildForm";
			this.Text = "TestNavigatedMultiPaneChildForm";
			this.ResumeLayout(false);

		}

		#endregion
		public PlaceHolderMultiPaneChildForm()
		{
			InitializeComponent();
		}
		//---------------------------------------------------------------------------
		protected override void OnCreateControl()
		{
			// Only calls the base method, so control creation behaves exactly as in
			// ChildMultiPaneFormBase.
			base.OnCreateControl(); 
		}
	}
}
