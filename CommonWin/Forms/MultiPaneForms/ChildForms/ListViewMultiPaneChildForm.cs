namespace CommonWin.Forms.MultiPaneForms.ChildForms
{
	using System;
	using System.ComponentModel;
	using System.Drawing;
	using System.Windows.Forms;


	/// <summary>
	/// A navigation pane that uses a single list view.
	/// </summary>
	public class ListViewMultiPaneChildForm : ListViewChildMultiPaneFormBase
	{
		/// <summary>
		/// The container for the forms in this class.
		/// </summary>
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// The dominant list view for this class.
		/// </summary>
		private System.Windows.Forms.ListView listView;

		/// <summary>
		/// Create a ListViewMultiPaneChildForm.
		/// </summary>
		public ListViewMultiPaneChildForm()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Gets the listview that controls this list.
		/// </summary>
		public ListView TheListView
		{
			get { return listView; }
		}

		/// <summary>
		/// Supplies the base class with the list view created in InitializeComponent. It is null
		/// until InitializeComponent has run.
		/// </summary>
		protected override ListView GetDominantListView()
		{
			return listView;
		}

		/// <summary>
		/// Protected override for handling the OnCreateControl.
		/// </summary>
		protected override void OnCreateControl()
		{
			base.OnCreateControl();
		}

		/// <summary>
		/// Handles the selected index changed from the list view.
		/// </summary>
		/// <param name="sender">
		/// The control sending this event.
		/// </param>
		/// <param name="e">
		/// The <see cref="EventArgs"/> for the event.
		/// </param>
		private void OnSelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Every selection change in the list view is passed to the base class hook.
			OnListViewSelectedIndexChanged();
		}

		/// <summary>
		/// Disposes of the resources (other than memory) used by the 
		/// <see cref="ListViewMultiPaneChildForm" />.
		/// </summary>
		/// <param name="disposing">
		/// true to release both managed and unmanaged resources; 
		/// false to release only unmanaged resources.
		/// </param>
		protected override void Dispose( bool disposing )
		{
			if ( disposing && components != null )
			{
				components.Dispose();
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
			this.listView = new System.Windows.Forms.ListView();
			this.SuspendLayout();
			// 
			// listView
			// 
			this.listView.Dock = System.Windows.Forms.DockStyle.Fill;
			this.listView.FullRowSelect = true;
			this.listView.HideSelection = false;
			this.listView.Location = new System.Drawing.Point( 0, 0 );
			this.listView.MultiSelect = false;
			this.listView.Name = "listView";
			this.listView.Size = new System.Drawing.Size( 292, 260 );
			this.listView.TabIndex = 0;
			this.listView.UseCompatibleStateImageBehavior = false;
			this.listView.SelectedIndexChanged += new System.EventHandler( this.OnSelectedIndexChanged );
			// 
			// ListViewMultiPaneChildForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF( 8F, 16F );
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size( 292, 260 );
			this.Controls.Add( this.listView );
			this.Name = "ListViewMultiPaneChildForm";
			this.ResumeLayout( false );

		}
		#endregion
	}
}
