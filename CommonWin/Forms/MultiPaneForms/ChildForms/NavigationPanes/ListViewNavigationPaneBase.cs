/*
 * A base navigation pane that shows navigated entities as ListView items. InsertSelectionControlAt
 * turns each entity into an item that carries the entity's title and image key.
 * DoSelectedIndexChanged is a handler that navigates to the Tag of the first selected item.
 * SetSelectionByTagValue goes the other way: it selects the item whose Tag is the given object.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Common.Logging;
using Common.Util;

namespace CommonWin.Forms.MultiPaneForms.ChildForms.NavigationPanes
{
	/********************************************************************************
	 * ListViewNavigationPaneBase
	 * -----------------------------------------------------
	 * 
	 * The base class for all MultiPaneChildForms that will serve as list navigators
	 * whose list items are displayed using the ListView Control.
	 *
	 * Sub-class ListViewNavigationPane to see an example of how to use this base class.
	 * 
	 */
	public class ListViewNavigationPaneBase  : ListViewChildMultiPaneFormBase
	{
		/// <summary>
		/// Created in InitializeComponent and disposed in Dispose when disposing is true.
		/// </summary>
		private System.ComponentModel.IContainer components;

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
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
			this.components = new System.ComponentModel.Container();
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Text = "ListViewNavigationPaneBase";
		}
		#endregion


		/*******************************************************************/
		public ListViewNavigationPaneBase() : base ()
		{
			InitializeComponent();
		}

		/*******************************************************************/
		public ListViewNavigationPaneBase(NavigationPaneAutoLoadType autoLoadType) : base ()
		{
			InitializeComponent();
			// Set after InitializeComponent, so the designer setup cannot overwrite it.
			this.AutoLoadType = autoLoadType;
		}

		/*******************************************************************/
		protected override void InsertSelectionControlAt(	Object node, 
															int index, 
															IMultiPaneEntity navigatedItem)
		{
			// node must be a ListViewItem; any other type makes the cast throw
			// InvalidCastException.
			AddItem((System.Windows.Forms.ListViewItem)node, 
					index,
					navigatedItem.GetTitle(),
					navigatedItem.GetImageKey() ,
					navigatedItem
					);
		}

		/*******************************************************************/
		protected void DoSelectedIndexChanged(Object sender, EventArgs e)
		{
			// Exceptions here, including a failed cast of sender, are logged and not passed on to
			// the event source.
			try
			{
				ListView listView = (ListView)sender;
				Logs.Dbg.Log(listView, this, "DoSelectedIndexChanged", "No sender provided");
				if(listView != null)
				{
					Logs.Dbg.Log(listView.SelectedItems, this, "DoSelectedIndexChanged", "No selected items in the ListView");
					if((listView.SelectedItems != null) 
						&& (listView.SelectedItems.Count > 0))
					{
						// Only the first selected item drives navigation; any other selected items
						// are ignored.
						ListViewItem  selectedListItem = listView.SelectedItems[0];
						Logs.Dbg.Log(selectedListItem, this, "DoSelectedIndexChanged", "No ListView selected item at 0");
						if(selectedListItem != null)
						{
							NavigateToTagItem(selectedListItem.Tag);
						}
					}
				}
			}
			catch(Exception ex)
			{
				Logs.Dbg.LogExceptionError(this, "DoSelectedIndexChanged", ex);
			}
		}


		/*******************************************************************/
		public override void SetSelectionByTagValue(object tagValue)
		{
			ListView listView = this.GetDominantListView();
			if(listView != null)
			{
				foreach(ListViewItem item in listView.Items)
				{
					// Both operands are object, so == compares references; an equal but distinct
					// object, or a separately boxed value, will not match.
					if(item.Tag == tagValue)
					{
						item.Selected = true;
						// Stops at the first match, so only one item is selected by this call.
						break;
					}
				}
			}
		}
	}
}
