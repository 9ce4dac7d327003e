/*
 * A combo box that lists the names in a NamedConfigurationItemSetSet and lets callers select, add
 * and remove item sets by name. The collection comes from one of two setters: TypeOfItemSet builds
 * a new one from a type, and ItemSets takes one that already exists. One of them must run before
 * any other member, because every other member dereferences m_itemSets. Each mutator changes the
 * collection first and then calls ReLoadItems, which rebuilds the displayed names and selection
 * from the collection. The only exceptions are the two RemoveFromDisplay methods, which touch the
 * display alone.
 */
using System;
using System.Windows.Forms;

using Common.Util;
using Common.Config;
using Common.Config.Items;
using Common.Logging;

using CommonWin.Controls.Standard;

using CommonWinUtil = CommonWin.Util;

namespace CommonWin.Controls
{
	/***********************************************************************************/
	public class NamedConfigurationItemSetSetComboBox : ComboBoxBase
	{
		/// <summary>
		/// Recorded only by the TypeOfItemSet setter; OnCreateControl checks this field, not
		/// m_itemSets, to decide whether to load the list.
		/// </summary>
		private Type   m_typeOfItemSet = null;
		/// <summary>
		/// Backing collection; every displayed name comes from its Names, so it is the source of
		/// truth for the list.
		/// </summary>
		private NamedConfigurationItemSetSet m_itemSets = null;

		/*******************************************************************/
		public NamedConfigurationItemSetSetComboBox()
		{
		}

		/*******************************************************************/
		public Type    TypeOfItemSet
		{
			set
			{
				// Once a collection exists, from either setter, the type is frozen and later
				// assignments are ignored, apart from the debug log.
				if(m_itemSets != null)
				{
					Logs.Dbg.Log(this, 
						"TypeOfItemSet", 
						"Can't change the type of item sets after the collection has been established"  );
					return;
				}
				Type aValue = value as Type;
				if(aValue != null)
				{
					// Only subclasses of NamedConfigurationItemSet are accepted; any other type is
					// logged and leaves both fields null.
					if(TypeHelper.IsTypeOf(aValue, typeof(Common.Config.Items.NamedConfigurationItemSet) ))
					{
						m_typeOfItemSet = aValue;
						m_itemSets = new NamedConfigurationItemSetSet(m_typeOfItemSet);
					}
					else
					{
						Logs.Dbg.Log(this, 
							"TypeOfItemSet", 
							"The TypeOfItemSet must be a type that inherits from NamedConfigurationItemSet");
						Logs.Dbg.Log(this, 
							"TypeOfItemSet", 
							"..the provided value is a(n) "+aValue.ToString()+" instead" );
					}
				}
				else
				{
					Logs.Dbg.Log(this, "TypeOfItemSet", "No TypeOfItemSet value provided");
				}
			}
		}

		/*******************************************************************/
		public NamedConfigurationItemSetSet ItemSets
		{
			set
			{
				Logs.Dbg.Log(value, this, "ItemSets", "No ItemSets provided");
				// A null value is ignored, so this cannot clear an existing collection; it can
				// replace one, even one built from TypeOfItemSet.
				if(value != null)
				{
					m_itemSets = value;
				}
			}
		}
	
		/*******************************************************************/
		public NamedConfigurationItemSet   SelectedItemSet
		{
			get
			{
				NamedConfigurationItemSet anItemSet = null;
				int selectedIndex = this.SelectedIndex;
				// SelectedIndex is -1 when nothing is selected, and then the getter returns null.
				if(selectedIndex >= 0)
				{
					// Looks the set up by the selected entry's display text, so the displayed text
					// must match a name in m_itemSets.
					anItemSet = (NamedConfigurationItemSet)m_itemSets.GetItemSet(this.Items[selectedIndex].ToString());
				}
				return anItemSet;
			}
			set
			{
				NamedConfigurationItemSet anItemSet = value as NamedConfigurationItemSet;
				string anItemSetName = (anItemSet != null) ? anItemSet.Name : null;

				// The selection is stored in the collection, and ReLoadItems then shows it; the
				// combo's own SelectedIndex is never set directly.
				m_itemSets.SelectedItemSet = value;

				this.ReLoadItems();
			}
		}
	
		/*******************************************************************/
		public String    SelectedItemSetName
		{
			get
			{
				String  selectedItemSetName = null;
				
				Common.Config.Items.NamedConfigurationItemSet anItemSet = this.SelectedItemSet;
				if(anItemSet != null)
				{
					selectedItemSetName = anItemSet.Name;
				}
				return selectedItemSetName;
			}
			set
			{
				// Same route as the SelectedItemSet setter, but selecting by name.
				m_itemSets.SelectedName = value;

				ReLoadItems();
			}
		}
	
		/*******************************************************************/
		public NamedConfiguration    SelectedConfiguration
		{
			get
			{
				NamedConfiguration aNamedConfiguration = null;
				NamedConfigurationItemSet anItemSet = this.SelectedItemSet;
				if(anItemSet != null)
				{
					return (NamedConfiguration)anItemSet.GetConfiguration();
				}
				return aNamedConfiguration;
			}
		}
	
		/*******************************************************************/
		public bool  DeleteFileWhenItemSetIsRemoved
		{
			// Passes the setting through to the collection, so it needs m_itemSets to exist
			// already.
			set
			{
				m_itemSets.DeleteFileWhenConfigurationRemoved = value;
			}
		}
	
		/*******************************************************************/
		protected override void OnCreateControl()
		{
			base.OnCreateControl ();

			// If only ItemSets was assigned, m_typeOfItemSet is still null, so the list is not
			// loaded here and this note is logged.
			if(m_typeOfItemSet != null)
			{
				ReLoadItems();
			}
			else
			{
				Logs.Dbg.Log(this, 
					"OnCreateControl", 
					"NOTE: The TypeOfItemSet property must be set before the control is loaded!" );

			}
		}

		/*******************************************************************/
		protected void ReLoadItems()
		{
			String selectedItemSetName = m_itemSets.SelectedName;
			// Takes both the list of names and the selected name from m_itemSets, which is why
			// each mutator updates the collection before calling this.
			CommonWinUtil.ComboBoxHelper.SetItems(this, m_itemSets.Names, selectedItemSetName);
		}

		/*******************************************************************/
		public void AddItemSet(String name)
		{
			m_itemSets.Add(name);
			this.ReLoadItems();
		}
	
		/*******************************************************************/
		public void RemoveItemSet(String name)
		{
			// Looks the set up by name, then removes that object from the collection.
			m_itemSets.RemoveItemSet(m_itemSets.GetItemSet(name));
			this.ReLoadItems();
		}
	
		/*******************************************************************/
		public void RemoveSelectedItemSet()
		{
			String selectedItemSetName = this.SelectedItemSetName;
			RemoveItemSet(selectedItemSetName);
		}
	
		/*******************************************************************/
		public void RemoveItemSetFromDisplay(String name)
		{
			// Changes only the combo's items; m_itemSets keeps the set, so the next ReLoadItems
			// shows it again.
			CommonWinUtil.ComboBoxHelper.RemoveItemWithToStringValueOf(this, name);
		}
	
		/*******************************************************************/
		public void RemoveSelectedItemSetFromDisplay()
		{
			String selectedItemSetName = this.SelectedItemSetName;
			CommonWinUtil.ComboBoxHelper.RemoveItemWithToStringValueOf(this, selectedItemSetName);
		}
	}
}
