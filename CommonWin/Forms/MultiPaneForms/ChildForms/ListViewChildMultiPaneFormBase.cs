namespace CommonWin.Forms.MultiPaneForms.ChildForms
{
	using System.ComponentModel;
	using System.Drawing;
	using System.Windows.Forms;

	using Common.Logging;

	/// <summary>
	/// The base class for a form containing a master pane for navigation.
	/// </summary>
	public class ListViewChildMultiPaneFormBase : NavigationPanes.NavigationPaneBase
	{
		/// <summary>
		/// The container for the forms in this class.
		/// </summary>
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// Disposes of the resources (other than memory) used by the 
		/// <see cref="ListViewChildMultiPaneFormBase" />.
		/// </summary>
		/// <param name="disposing">
		/// true to release both managed and unmanaged resources; 
		/// false to release only unmanaged resources.
		/// </param>
		protected override void Dispose( bool disposing )
		{
			// The designer container is disposed before the base class releases the form itself.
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
			this.SuspendLayout();
			// 
			// ListViewChildMultiPaneFormBase
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF( 8F, 16F );
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size( 292, 260 );
			this.ControlBox = false;
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "ListViewChildMultiPaneFormBase";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.Text = "Navigation";
			this.ResumeLayout( false );

		}
		#endregion

		/// <summary>
		/// Cannot recreate a ListViewChildMultiPaneFormBase because the parent
		/// list of the pane will not be set.
		/// </summary>
		public ListViewChildMultiPaneFormBase()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Clears all the selection items.
		/// </summary>
		public override void ClearSelections()
		{
			ListView listView = this.GetDominantListView();
			if ( listView != null )
			{
				// This removes every item, not just the selected ones.
				listView.Items.Clear();
			}
		}

		/// <summary>
		/// Gets the dominant list view on this list view.
		/// Implemented by derived class.
		/// </summary>
		/// <returns>
		/// Returns the dominant list view on the navigation
		/// pane.
		/// </returns>
		protected virtual ListView GetDominantListView()
		{
			// Every caller checks for null, so without an override the clear, add and select
			// methods do nothing.
			Logs.Dbg.LogNotImplemented( this, "GetDominantListView");
			return null;
		}

		/// <summary>
		/// Protected function to handle the list view index changed
		/// for derived classes.
		/// </summary>
		protected virtual void OnListViewSelectedIndexChanged()
		{
			// This can pass null when no dominant list view is provided.
			SendSelectionChangedPaneEvent( GetDominantListView() );
		}

		/// <summary>
		/// Adds the specified item to the end of the collection.
		/// </summary>
		/// <param name="item">
		/// The <see cref="ListViewItem"/> to add.
		/// </param>
		public virtual void AddItem( ListViewItem item )
		{
			Logs.Dbg.Log( item, this, "AddItem", "No item provided" );
			if ( item != null )
			{
				ListView listView = this.GetDominantListView();
				Logs.Dbg.Log( listView, this, "AddItem", "No ListView found" );
				if ( listView != null )
				{
					listView.Items.Add( item );
				}
			}
		}

		/// <summary>
		/// Adds an item or subitem depending upon whether the toItem is specified.
		/// </summary>
		/// <param name="toItem">
		/// The <see cref="ListViewItem"/> to add the child to.
		/// </param>
		/// <param name="index">
		/// The index into the <see cref="ListViewItem.SubItems"/> to add the
		/// child item to.
		/// </param>
		/// <param name="text">
		/// The text.
		/// </param>
		/// <param name="imageKey">
		/// If no parent list, an optional key to use for an image for the item.
		/// May be null.
		/// </param>
		/// <param name="tag">
		/// The Tag value to use for the list view item.  Will be set on
		/// the subitem also.
		/// </param>
		public virtual void AddItem( ListViewItem toItem, int index, string text,
			string imageKey, object tag )
		{
			if ( toItem != null )
			{
				ListViewItem.ListViewSubItem subitem
					= new ListViewItem.ListViewSubItem( toItem, text );
				subitem.Tag = tag;
				subitem.Text = text;
				// A negative index appends. Index 0 comes before the item's own text subitem. An
				// index past the subitem count makes Insert throw.
				if ( index >= 0 )
				{
					toItem.SubItems.Insert( index, subitem );
				}
				else
				{
					toItem.SubItems.Add( subitem );
				}
			}
			else
			{
				// Without a parent item, imageKey and tag go on a new top-level item; imageKey is
				// used only here.
				ListView dominantList = this.GetDominantListView();
				Logs.Dbg.Log( dominantList, this, "AddItem",
					"No dominant ListView found" );
				if ( dominantList != null )
				{
					ListViewItem item = new ListViewItem( text, imageKey );
					item.Tag = tag;
					dominantList.Items.Add( item );
				}
			}
		}

		/// <summary>
		/// Sets the selection by the tag value specified.
		/// </summary>
		/// <param name="tagValue">
		/// The tag value to select by.  May be null.
		/// </param>
		public override void SetSelectionByTagValue( object tagValue )
		{
			ListView dominantList = this.GetDominantListView();
			if ( dominantList != null && dominantList.Items != null )
			{
				foreach ( ListViewItem item in dominantList.Items )
				{
					// Tag is compared by reference, so a boxed value only matches the same
					// instance. A null tagValue matches the first item whose Tag is null.
					// Selections on other items are left as they are.
					if ( item.Tag == tagValue )
					{
						item.Selected = true;
						break;
					}
				}
			}
		}
	}
}
