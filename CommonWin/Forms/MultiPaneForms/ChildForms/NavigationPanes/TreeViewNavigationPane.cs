/*
 * A navigation pane whose whole client area is one docked TreeView. Selecting a node navigates to
 * the object stored in that node's Tag, and the tree is handed to the base class through
 * GetDominantTreeView. Both constructors call InitializeComponent after the base constructor, so
 * the tree exists before any caller asks for it.
 */
using System.Drawing;
using System.Windows.Forms;
namespace CommonWin.Forms.MultiPaneForms.ChildForms.NavigationPanes
{
	/// <summary>
	/// Summary description for TreeViewNavigationPane.
	/// </summary>
	public class TreeViewNavigationPane : TreeViewNavigationPaneBase
	{
        private System.Windows.Forms.TreeView treeView;
		/// <summary> Required designer variable. </summary>
		private System.ComponentModel.Container components = null;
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
		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.treeView = new System.Windows.Forms.TreeView();
			this.SuspendLayout();
			// 
			// treeView
			// 
			this.treeView.Dock = System.Windows.Forms.DockStyle.Fill;
			this.treeView.Location = new System.Drawing.Point(0, 0);
			this.treeView.Name = "treeView";
			this.treeView.Size = new System.Drawing.Size(292, 260);
			this.treeView.TabIndex = 0;
			this.treeView.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.OnAfterSelect);
			// 
			// TreeViewNavigationPane
			// 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(292, 260);
			this.Controls.Add(this.treeView);
			this.Name = "TreeViewNavigationPane";
			this.Text = "TreeViewNavigationPane";
			this.ResumeLayout(false);

		}
		#endregion

		public TreeViewNavigationPane() : base()
		{
			// Required designer support...
			InitializeComponent();
		}
		public TreeViewNavigationPane(NavigationPaneAutoLoadType autoLoadType) : base(autoLoadType)
		{
			// Required designer support...
			InitializeComponent();
		}
		/// <summary>
		/// Returns the designer-created tree. It is set only after InitializeComponent has run.
		/// </summary>
		public override TreeView GetDominantTreeView()
		{
            return this.treeView;
		}
		
		private void OnAfterSelect(object sender, TreeViewEventArgs e)
		{
			// The node's Tag is the navigation target, so code that fills the tree must set Tag on
			// each node for a selection to lead anywhere.
			object tagItem = e.Node.Tag;
			NavigateToTagItem(tagItem);
		}
	}
}
