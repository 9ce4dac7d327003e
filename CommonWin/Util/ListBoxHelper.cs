/*
 * Static helpers for a WinForms ListBox: finding items by their ToString text, filling and
 * clearing the list, selecting, removing and reordering items, and reading the selection as
 * strings or enum values. Most methods check their arguments for null first. Instead of throwing,
 * they write a line to the debug log and return null or -1 where a value is expected. Several
 * methods build on others. SelectListBoxString and RemoveItemWithToStringValueOf find items
 * through GetIndexOf. The SetItems overloads clear the box and refill it through AddItems. The
 * enum lookups read the selected item's text.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using Common.Util;
using Common.Logging;

namespace CommonWin.Util
{ 
	public class ListBoxHelper : HelperClassBase
	{
		/// <summary>
		/// If selected is empty or matches no item, the selection is cleared by setting
		/// SelectedIndex to -1. Otherwise the first matching item is selected.
		/// </summary>
		public static void SelectListBoxString( ListBox lbx, string selected )
		{
			if ( lbx != null )
			{
				if ( !EmptyObject( selected ) )
				{
					int index = GetIndexOf( lbx, selected );

					if ( index >= 0 )
					{
						lbx.SelectedIndex = index;
					}
					else
					{
						lbx.SelectedIndex = -1;
					}
				}
				else
				{
					lbx.SelectedIndex = -1;
				}
			}
			else
			{
				Logs.Dbg.Log( "ListBoxHelper", "SelecteComboBoxString", "No ListBox provided" );
			}
		}

		/// <summary>
		/// This finds the first item whose ToString equals val under the culture-sensitive string
		/// CompareTo, without trimming. It returns -1 when nothing matches or an argument is null;
		/// null items are logged and skipped.
		/// </summary>
		public static int GetIndexOf( ListBox lbx, string val )
		{
			int ret = -1;

			if ( lbx != null )
			{
				if ( val != null )
				{
					object item = null;
					string itemString;
					int count = lbx.Items.Count;

					for ( int i = 0; i < count; i++ )
					{
						item = lbx.Items[ i ];

						if ( item != null )
						{
							itemString = item.ToString();

							if ( itemString != null )
							{
								if ( itemString.CompareTo( val ) == 0 )
								{
									ret = i;
									// The loop stops at the first match, so with duplicate texts
									// the lowest index wins.
									break;
								}
							}
							else
							{
								Logs.Dbg.Log( "ListBoxHelper", "GetIndexOf", "Object at " + i + " has no string" );
							}
						}
						else
						{
							Logs.Dbg.Log( "ListBoxHelper", "GetIndexOf", "No object at " + i );
						}
					}
				}
				else
				{
					Logs.Dbg.Log( "ListBoxHelper", "GetIndexOf", "No string provided" );
				}
			}
			else
			{
				Logs.Dbg.Log( "ListBoxHelper", "GetIndexOf", "No listbox provided" );
			}

			return ret;
		}

		public static string GetSelectedString( ListBox lbx )
		{
			string ret = null;

			// This goes through SelectedIndex, so a box with no selection gives null. In a
			// multi-select box only the item at SelectedIndex is used.
			object obj = GetSelectedObject( lbx );

			if ( obj != null )
			{
				ret = obj.ToString();
			}

			return ret;
		}

		public static object GetSelectedObject( ListBox lbx )
		{
			object ret = null;
			

			if ( lbx != null )
			{
				int index = lbx.SelectedIndex;

				if ( index >= 0 )
				{
					ret = lbx.Items[ index ];
				}
			}
			else
			{
				Logs.Dbg.Log( "ListBoxHelper", "GetSelectedObject", "No listbox provided" );
			}

			return ret;
		}

		/// <summary>
		/// This reads SelectedItem rather than SelectedIndex, and returns null when nothing is
		/// selected.
		/// </summary>
		public static string GetSelectedItemTextString( ListBox control )
		{
			string ret = null;

			if ( control != null )
			{
				object text = control.SelectedItem;

				if ( text != null )
				{
					ret = text.ToString();
				}
			}
			else
			{
				Logs.Dbg.Log( "ListBoxHelper", "GetSelectedItemTextString", "No control provided" );
			}

			return ret;
		}

		public static void SetItems( ListBox lbx, object[] items )
		{
			if ( lbx != null )
			{
				// The box is cleared even when items is null, so passing null empties the list.
				lbx.Items.Clear();

				if ( items != null )
				{
					AddItems( lbx, items );
				}
			}
			else
			{
				Logs.Dbg.Log( "ListBoxHelper", "SetItems", "No listbox provided" );
			}
		}


		public static void AddItems( ListBox lbx, object[] items )
		{
			if ( lbx != null )
			{
				if ( items != null )
				{
					int count = items.Length;

					for ( int i = 0; i < count; i++ )
					{
						object itm = items[ i ];

						if ( itm != null )
						{
							lbx.Items.Add( itm );
						}
						else
						{
							Logs.Dbg.Log( "ListBoxHelper", "AddItems", "No item at " + i );
						}
					}
				}
				else
				{
					Logs.Dbg.Log( "ListBoxHelper", "AddItems", "No items provided" );
				}
			}
			else
			{
				Logs.Dbg.Log( "ListBoxHelper", "AddItems", "No ListBox provided" );
			}
		}

		public static void AddItems( ListBox lbx, CollectionBase items )
		{
			if ( lbx != null )
			{
				if ( items != null )
				{
					// The collection is turned into an array first, so the same null-skipping
					// rules as the array overload apply.
					AddItems( lbx, ArrayHelper.GetArrayFrom( items ) );
				}
				else
				{
					Logs.Dbg.Log( "ListBoxHelper", "AddItems", "No collection provided" );
				}
			}
			else
			{
				Logs.Dbg.Log( "ListBoxHelper", "AddItems", "No ListBox provided" );
			}
		}

		public static void SetItems( ListBox lbx, CollectionBase items )
		{
			if ( lbx != null )
			{
				lbx.Items.Clear();

				if ( items != null )
				{
					SetItems( lbx, ArrayHelper.GetArrayFrom( items ) );
				}
			}
			else
			{
				Logs.Dbg.Log( "ListBoxHelper", "SetItems", "No listbox provided" );
			}
		}

		/// <summary>
		/// Selection falls back to index 0 when desiredIndex is past the end. For example, with 3
		/// items and desiredIndex 5, the first item is selected. An empty array selects nothing.
		/// </summary>
		public static void SetItems( ListBox lbx, object[] items, int desiredIndex )
		{
			if ( lbx != null )
			{
				lbx.Items.Clear();

				if ( items != null )
				{
					SetItems( lbx, items );

					int max = items.Length;

					if ( max > 0 )
					{
						if ( desiredIndex < max )
						{
							lbx.SelectedIndex = desiredIndex;
						}
						else
						{
							lbx.SelectedIndex = 0;
						}
					}
				}
			}
			else
			{
				Logs.Dbg.Log( "ListBoxHelper", "SetItems", "No listbox provided" );
			}
		}

		public static bool ItemStringExists( ListBox cbx, string itemString )
		{
			bool ret = false;
			int pos = ItemStringPosition( cbx, itemString );

			if ( pos != -1 )
			{
				ret = true;
			}

			return ret;
		}

		/// <summary>
		/// Unlike GetIndexOf, this trims both sides before comparing, so " Apple " matches an item
		/// showing "Apple". It returns -1 when there is no match or an argument is null.
		/// </summary>
		public static int ItemStringPosition( ListBox cbx, string itemString )
		{
			int ret = -1;

			if ( cbx != null )
			{
				if ( itemString != null )
				{
					string copy = itemString.Trim();
					string item;
					int count = cbx.Items.Count;

					for ( int i = 0; i < count; i++ )
					{
						object thing = cbx.Items[ i ];

						if ( thing != null )
						{
							item = thing.ToString().Trim();

							if ( copy.CompareTo( item ) == 0 )
							{
								ret = i;
								break;
							}
						}
						else
						{
							Logs.Dbg.Log( "ListBoxHelper", "ItemStringPosition", "No item at " + i );
						}
					}
				}
				else
				{
					Logs.Dbg.Log( "ListBoxHelper", "ItemStringPosition", "No item string provided" );
				}
			}
			else
			{
				Logs.Dbg.Log( "ListBoxHelper", "ItemStringPosition", "No combobox provided" );
			}

			return ret;
		}

		/// <summary>
		/// The selection is made only after all items have been added. A selectItem that is empty
		/// or not found clears the selection.
		/// </summary>
		public static void SetItems( ListBox lbx, object[] items, string selectItem )
		{
			if ( lbx != null )
			{
				lbx.Items.Clear();

				if ( items != null )
				{
					AddItems( lbx, items );
					SelectListBoxString( lbx, selectItem );
				}
			}
			else
			{
				Logs.Dbg.Log( "ListBoxHelper", "SetItems", "No listbox provided" );
			}
		}

		/// <summary>
		/// The array is grown one item at a time with ArrayHelper.Append, and ret stays null if the
		/// box has no non-null items.
		/// </summary>
		public static string[] GetItemStrings( ListBox ctl )
		{
			string[] ret = null;

			if ( ctl != null )
			{
				int max = ctl.Items.Count;

				for ( int i = 0; i < max; i++ )
				{
					object itm = ctl.Items[ i ];

					if ( itm != null )
					{
						ret = (string[])ArrayHelper.Append( ret, itm.ToString(), typeof( string ) );
					}
					else
					{
						Logs.Dbg.Log( "ListBoxHelper", "GetItemStrings", "No item at" + i );
					}
				}
			}
			else
			{
				Logs.Dbg.Log( "ListBoxHelper", "GetItemStrings", "No control provided" );
			}

			return ret;
		}

		/// <summary>
		/// This removes only the first item whose text equals val exactly. No match is not logged.
		/// </summary>
		public static void RemoveItemWithToStringValueOf( ListBox ctl, string val )
		{
			if ( ctl != null )
			{
				if ( !EmptyString( val ) )
				{
					int index = GetIndexOf( ctl, val );

					if ( index >= 0 )
					{
						ctl.Items.RemoveAt( index );
					}
				}
				else
				{
					Logs.Dbg.Log( "ListBoxHelper", "RemoveItemWithToStringValueOf", "No ToString() value provided" );
				}
			}
			else
			{
				Logs.Dbg.Log( "ListBoxHelper", "RemoveItemWithToStringValueOf", "No control provided" );
			}
		}

		public static void SetItemsFromLinesIn( ListBox ctl, string text )
		{
			if ( ctl != null )
			{
				ctl.Items.Clear();

				if ( !EmptyObject( text ) )
				{
					// Each line has trailing whitespace trimmed (TrimEnd with null trims
					// whitespace) and is added as a string. Null lines are skipped, and an empty
					// text leaves the box empty.
					string[] lines = StringHelper.LinesFromString( text );
					int max = lines.Length;
					string aline;

					for ( int i = 0; i < max; i++ )
					{
						aline = lines[ i ];

						if ( aline != null )
						{
							aline = aline.TrimEnd( null );
							ctl.Items.Add( aline );
						}
					}
				}
			}
		}

		/// <summary>
		/// This returns a separate array copy of the items, so changing the array does not change
		/// the box. An empty box gives a zero-length array, not null.
		/// </summary>
		public static object[] GetItemsFrom( ListBox ctl )
		{
			object[] ret = null;

			if ( ctl != null )
			{
				ret = new object[ ctl.Items.Count ];
				ctl.Items.CopyTo( ret, 0 );
			}
			else
			{
				Logs.Dbg.Log( "ListBoxHelper", "GetItemsFrom", "No control provided" );
			}

			return ret;
		}

		/// <summary>
		/// After a removal the same position stays selected, moved back when it falls off the end.
		/// For example, with 3 items and the item at 2 removed, the count becomes 2 and index 1 is
		/// selected. Removing the only item sets SelectedIndex to -1.
		/// </summary>
		public static void RemoveSelectedItem( ListBox ctl )
		{
			if ( ctl != null )
			{
				int pos = ctl.SelectedIndex;

				if ( pos >= 0 )
				{
					ctl.Items.RemoveAt( pos );

					int count = ctl.Items.Count;

					if ( count >= 0 )
					{
						if ( pos >= count )
						{
							ctl.SelectedIndex = ( count - 1 );
						}
						else
						{
							ctl.SelectedIndex = pos;
						}
					}
				}
			}
			else
			{
				Logs.Dbg.Log( "ListBoxHelper", "RemoveSelectedItem", "No control provided" );
			}
		}

		/// <summary>
		/// This swaps the item with the one above it. Index 0, or an index outside the list, does
		/// nothing.
		/// </summary>
		public static void MoveItemUp( ListBox ctl, int indexOfItem )
		{
			if ( ctl != null )
			{
				int count = ctl.Items.Count;

				if ( ( indexOfItem > 0 )&&( indexOfItem < ( count ) ) )
				{
					object itm = ctl.Items[ indexOfItem ];
					ctl.Items[ indexOfItem ] = ctl.Items[ indexOfItem - 1 ];
					ctl.Items[ indexOfItem - 1 ] = itm;
				}
			}
			else
			{
				Logs.Dbg.Log( "ListBoxHelper", "MoveItemUp", "No control provided" );
			}
		}

		/// <summary>
		/// This swaps the item with the one below it. The last index, or an index outside the list,
		/// does nothing.
		/// </summary>
		public static void MoveItemDown( ListBox ctl, int indexOfItem )
		{
			if ( ctl != null )
			{
				int count = ctl.Items.Count;

				if ( ( indexOfItem < ( count - 1 ) )&&( indexOfItem > -1 ) )
				{
					object itm = ctl.Items[ indexOfItem ];
					ctl.Items[ indexOfItem ] = ctl.Items[ indexOfItem + 1 ];
					ctl.Items[ indexOfItem + 1 ] = itm;
				}
			}
			else
			{
				Logs.Dbg.Log( "ListBoxHelper", "MoveItemDown", "No control provided" );
			}
		}

		/// <summary>
		/// If nothing is selected, SelectedIndex is -1, which MoveItemUp ignores. The same holds
		/// for MoveSelectedItemDown.
		/// </summary>
		public static void MoveSelectedItemUp( ListBox ctl )
		{
			if ( ctl != null )
			{
				int pos = ctl.SelectedIndex;

				MoveItemUp( ctl, pos );
			}
			else
			{
				Logs.Dbg.Log( "ListBoxHelper", "MoveSelectedItemUp", "No control provided" );
			}
		}

		public static void MoveSelectedItemDown( ListBox ctl )
		{
			if ( ctl != null )
			{
				int pos = ctl.SelectedIndex;

				MoveItemDown( ctl, pos );
			}
			else
			{
				Logs.Dbg.Log( "ListBoxHelper", "MoveSelectedItemDown", "No control provided" );
			}
		}

		/// <summary>
		/// This adds to the current selection and does not clear it first. Each requested object is
		/// matched by ToString text, and only the first matching item in the box is selected.
		/// </summary>
		public static void SelectItems( ListBox ctl, object[] itemsToSelect )
		{
			if ( ctl != null )
			{
				if ( itemsToSelect != null )
				{
					// A single-selection box is allowed only when at most one item is requested.
					if ( ( itemsToSelect.Length < 2 )
						||( ctl.SelectionMode == SelectionMode.MultiSimple )
						||( ctl.SelectionMode == SelectionMode.MultiExtended ) )
					{
						string s1;
						object[] items;

						foreach ( object s0 in itemsToSelect )
						{
							s1 = s0.ToString();
							// The item list is read again for each requested object before
							// searching it.
							items = GetItemsFrom( ctl );

							foreach ( object x in items )
							{
								if ( x.ToString() == s1 )
								{
									ctl.SelectedItems.Add( x );
									break;
								}
							}
						}
					}
					else
					{
						Logs.Dbg.Log( "ListBoxHelper", "SelectItems", "The specified control cannot select more than one item" );
					}
				}
				else
				{
					Logs.Dbg.Log( "ListBoxHelper", "SelectItems", "No items to select provided" );
				}
			}
			else
			{
				Logs.Dbg.Log( "ListBoxHelper", "SelectItems", "No control provided" );
			}
		}

		/// <summary>
		/// This returns null, not an empty array, when nothing is selected.
		/// </summary>
		public static object[] GetSelectedItems( ListBox ctl )
		{
			object[] ret = null;

			if ( ctl != null )
			{
				foreach ( object x in ctl.SelectedItems )
				{
					ret = (object[])ArrayHelper.Append( ret, x, typeof( object ) );
				}
			}
			else
			{
				Logs.Dbg.Log( "ListBoxHelper", "GetSelectedItems", "No control provided" );
			}

			return ret;
		}

		/// <summary>
		/// This turns the selected item's text into a value of typeOfEnum through
		/// EnumHelper.GetValueFromName. It returns null when nothing is selected.
		/// </summary>
		public static object GetSelectedEnumValueFrom( ListBox ctl, Type typeOfEnum )
		{
			object ret = null;

			if ( ctl != null )
			{
				if ( typeOfEnum != null )
				{
					string selected = ListBoxHelper.GetSelectedItemTextString( ctl );

					if ( !EmptyObject( selected ) )
					{
						ret = EnumHelper.GetValueFromName( typeOfEnum, selected );
					}
				}
				else
				{
					Logs.Dbg.Log( "ListBoxHelper", "GetSelectedEnumValueFrom", "No type of enum provided" );
				}
			}
			else
			{
				Logs.Dbg.Log( "ListBoxHelper", "GetSelectedEnumValueFrom", "No control provided" );
			}

			return ret;
		}

		/// <summary>
		/// defaultEnumValue is returned whenever the lookup gives null, which includes when nothing
		/// is selected.
		/// </summary>
		public static object GetSelectedEnumValueFrom( ListBox ctl, Type typeOfEnum, object defaultEnumValue )
		{
			object ret = defaultEnumValue;
			object selectedValue = GetSelectedEnumValueFrom( ctl, typeOfEnum );

			if ( selectedValue != null )
			{
				ret = selectedValue;
			}
			else
			{
				// A default that is not of typeOfEnum is still returned, but the mismatch is
				// written to the debug log.
				if ( !TypeHelper.IsTypeOf( defaultEnumValue, typeOfEnum ) )
				{
					Logs.Dbg.Log( "ListBoxHelper", "GetSelectedEnumValueFrom", "The returned value was null and the default value ["+ defaultEnumValue.ToString() + "] wasn't the correct type ["+ typeOfEnum.ToString() + "]" );
				}
			}

			return ret;
		}
	}
}
