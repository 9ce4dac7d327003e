/*
 * Supplies a single-selection list view that fills the pane and serves as the dominant list view.
 * Selection changes go to DoSelectedIndexChanged, and the selection stays visible when the view
 * loses focus.
 */
using System.Windows.Forms;

namespace CommonWin.Forms.MultiPaneForms.ChildForms.NavigationPanes
{
	/// <summary>
	/// A navigation pane listing its navigated items in a single list view.
	/// </summary>
	public class ListViewNavigationPane : ListViewNavigationPaneBase
	{
		private System.Windows.Forms.ListView listView;

		public ListViewNavigationPane() : base()
		{
			InitializeComponent();
		}

		public ListViewNavigationPane(NavigationPaneAutoLoadType autoLoadType) : base(autoLoadType)
		{
			InitializeComponent();
		}

		protected override ListView GetDominantListView()
		{
			return this.listView;
		}

		private void InitializeComponent()
		{
			this.listView = new System.Windows.Forms.ListView();
			this.SuspendLayout();
			this.listView.Dock = System.Windows.Forms.DockStyle.Fill;
			this.listView.HideSelection = false;
			this.listView.MultiSelect = false;
			this.listView.View = System.Windows.Forms.View.List;
			this.listView.Name = "listView";
			this.listView.SelectedIndexChanged += new System.EventHandler(this.DoSelectedIndexChanged);
			this.Controls.Add(this.listView);
			this.Name = "ListViewNavigationPane";
			this.Text = "ListViewNavigationPane";
			this.ResumeLayout(false);
		}
	}
}
