/*
 * Shows text read-only in a scrollable multiline box that fills the pane.
 */
using System.Windows.Forms;

namespace CommonWin.Forms.MultiPaneForms.ChildForms
{
	/// <summary>
	/// A child pane showing a text in a read-only text box that fills it.
	/// </summary>
	public class TextDisplayChildMultiPaneForm : ChildMultiPaneFormBase
	{
		private System.Windows.Forms.TextBox tbxText;

		public TextDisplayChildMultiPaneForm()
		{
			InitializeComponent();
		}

		public string TextToDisplay
		{
			get { return tbxText.Text; }
			set { SetTextIntoControl(value); }
		}

		protected void SetTextIntoControl(string text)
		{
			// Bare \n and \r\n both end up as \r\n, so "a\nb" and "a\r\nb" both give "a\r\nb". The
			// first Replace keeps \r\n from turning into \r\r\n, and null shows an empty box.
			tbxText.Text = (text != null) ? text.Replace("\r\n", "\n").Replace("\n", "\r\n") : "";
		}

		private void InitializeComponent()
		{
			this.tbxText = new System.Windows.Forms.TextBox();
			this.SuspendLayout();
			this.tbxText.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tbxText.Multiline = true;
			this.tbxText.ReadOnly = true;
			this.tbxText.ScrollBars = System.Windows.Forms.ScrollBars.Both;
			this.tbxText.Name = "tbxText";
			this.Controls.Add(this.tbxText);
			this.Name = "TextDisplayChildMultiPaneForm";
			this.Text = "TextDisplayChildMultiPaneForm";
			this.ResumeLayout(false);
		}
	}
}
