/*
 * Lays out a picker with a 160-wide default list on the left and a chosen list on the right, with
 * the Add and Remove buttons between them. Add takes the selected default string and wraps it
 * through GetPanelItemFrom. It skips the string when ListBoxHelper reports it already in the
 * chosen list. The default list keeps its items. ListChanged is raised with EventArgs.Empty only
 * after the chosen list has really changed.
 */
using System;
using System.Windows.Forms;
using Common.Util;
using CommonWin.Util;

namespace CommonWin.Controls.Standard.Panels.AddRemovePanels
{
	/// <summary>
	/// Panel to pick items: the default items stand on the left, the chosen ones on the right;
	/// Add moves the selected default item over (as the item GetPanelItemFrom makes of it), Remove takes it out.
	/// </summary>
	public class AddRemovePanelBase : System.Windows.Forms.Panel
	{
		private ListBox lbxDefaultItems;
		private ListBox lbxChosenItems;
		private Button btnAdd;
		private Button btnRemove;

		ListChangedEventHandler m_onListChanged = null;

		public event ListChangedEventHandler ListChanged
		{
			add { m_onListChanged += value; }
			remove { m_onListChanged -= value; }
		}

		public AddRemovePanelBase()
		{
			InitializeComponent();
		}

		public AddRemovePanelBase(string[] defaultItems) : this()
		{
			SetDefaultItems(defaultItems);
		}

		private void InitializeComponent()
		{
			this.lbxDefaultItems = new ListBox();
			this.lbxChosenItems = new ListBox();
			this.btnAdd = new Button();
			this.btnRemove = new Button();
			this.SuspendLayout();
			this.lbxDefaultItems.Location = new System.Drawing.Point(0, 0);
			this.lbxDefaultItems.Size = new System.Drawing.Size(160, 147);
			this.lbxDefaultItems.Name = "lbxDefaultItems";
			this.btnAdd.Location = new System.Drawing.Point(168, 16);
			this.btnAdd.Size = new System.Drawing.Size(96, 23);
			this.btnAdd.Name = "btnAdd";
			this.btnAdd.Text = "Add >>";
			this.btnAdd.Click += new EventHandler(this.btnAdd_Click);
			this.btnRemove.Location = new System.Drawing.Point(168, 48);
			this.btnRemove.Size = new System.Drawing.Size(96, 23);
			this.btnRemove.Name = "btnRemove";
			this.btnRemove.Text = "<< Remove";
			this.btnRemove.Click += new EventHandler(this.btnRemove_Click);
			this.lbxChosenItems.Location = new System.Drawing.Point(272, 0);
			this.lbxChosenItems.Size = new System.Drawing.Size(160, 147);
			this.lbxChosenItems.Name = "lbxChosenItems";
			this.Controls.AddRange(new Control[] { this.lbxDefaultItems, this.btnAdd, this.btnRemove, this.lbxChosenItems });
			this.Size = new System.Drawing.Size(432, 150);
			this.ResumeLayout(false);
		}

		/// <summary>
		/// Only the left list is replaced; items already chosen stay.
		/// </summary>
		protected void SetDefaultItems(string[] defaultItems)
		{
			this.lbxDefaultItems.Items.Clear();
			if (defaultItems != null) this.lbxDefaultItems.Items.AddRange(defaultItems);
		}

		/// <summary>
		/// The items chosen.
		/// </summary>
		public AddRemovePanelItemBase[] ChosenItems
		{
			get
			{
				// Each read copies the chosen list into a new array, so later changes to the list
				// do not show in it.
				AddRemovePanelItemBase[] items = new AddRemovePanelItemBase[this.lbxChosenItems.Items.Count];
				this.lbxChosenItems.Items.CopyTo(items, 0);
				return items;
			}
		}

		/// <summary>
		/// Subclasses override this to make richer items. Whatever it returns is what ChosenItems
		/// hands out.
		/// </summary>
		protected virtual AddRemovePanelItemBase GetPanelItemFrom(String item)
		{
			return new StringAddRemovePanelItemBase(item);
		}

		private void btnAdd_Click(object sender, EventArgs e)
		{
			// This is null when nothing is selected, and also when the selected item is not a
			// string.
			string item = this.lbxDefaultItems.SelectedItem as string;
			if (item != null && !ListBoxHelper.ItemStringExists(this.lbxChosenItems, item))
			{
				this.lbxChosenItems.Items.Add(GetPanelItemFrom(item));
				if (m_onListChanged != null) m_onListChanged(this, EventArgs.Empty);
			}
		}

		private void btnRemove_Click(object sender, EventArgs e)
		{
			object item = this.lbxChosenItems.SelectedItem;
			if (item != null)
			{
				this.lbxChosenItems.Items.Remove(item);
				if (m_onListChanged != null) m_onListChanged(this, EventArgs.Empty);
			}
		}
	}
}
