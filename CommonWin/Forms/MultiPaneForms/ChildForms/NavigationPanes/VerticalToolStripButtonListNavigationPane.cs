/*
 * Uses a vertical ToolStripButtonList that fills the pane as the result of
 * GetDominantToolStripButtonList. Each button click becomes a call to NavigateToTagItem with the
 * clicked button's Tag.
 */
using CommonWin.Controls;

namespace CommonWin.Forms.MultiPaneForms.ChildForms.NavigationPanes
{
	/// <summary>
	/// Navigation pane with a vertical ToolStripButtonList: a click navigates to the button's item.
	/// </summary>
	public class VerticalToolStripButtonListNavigationPane : VerticalToolStripButtonListNavigationPaneBase
	{
		private VerticalToolStripButtonList Navigation;

		public VerticalToolStripButtonListNavigationPane()
		{
			InitializeComponent();
		}

		public VerticalToolStripButtonListNavigationPane(NavigationPaneAutoLoadType autoLoadType) : base(autoLoadType)
		{
			InitializeComponent();
		}

		protected override VerticalToolStripButtonList GetDominantToolStripButtonList()
		{
			return Navigation;
		}

		private void InitializeComponent()
		{
			this.Navigation = new CommonWin.Controls.VerticalToolStripButtonList();
			this.SuspendLayout();
			this.Navigation.Dock = System.Windows.Forms.DockStyle.Fill;
			this.Navigation.Name = "Navigation";
			this.Navigation.ButtonClicked += new CommonWin.Controls.VerticalToolStripButtonList.ButtonClickedEventHandler(this.OnButtonClicked);
			this.Controls.Add(this.Navigation);
			this.Name = "VerticalToolStripButtonListNavigationPane";
			this.Text = "Navigation";
			this.ResumeLayout(false);
		}

		/// <summary>
		/// Navigation relies only on the button's Tag, which is passed on exactly as it is.
		/// </summary>
		private void OnButtonClicked(object sender, ToolStripButtonListEventArgs e)
		{
			NavigateToTagItem(e.TheButton.Tag);
		}
	}
}
