namespace CommonWin.Util
{
    using System;
    using System.Windows.Forms;
    using System.Collections;

    using Common;
    using Common.Util;
    using Common.Logging;

    /// <summary>
    /// Contains miscellaneous helper methods.
    /// </summary>
    public class ComboBoxHelper : Common.Util.HelperClassBase
    {
    /// <summary>
    /// Handles setting the appropriate combo box item based on the string selected.
    /// </summary>
    /// <param name="cbx">The Combobox to use</param>
    /// <param name="selected"></param>
    public static void SelectComboBoxString(ComboBox cbx, string selected)
    {
      /* we need to go thru the list of items in the combobox, and if 
         we find a match, then we highlight that item. */
      if(cbx != null)
      {
        // An empty value and a value with no match both clear the selection rather than keeping
        // the old one.
        if(!EmptyObject(selected))
        {
          int indexOf = GetIndexOf(cbx, selected);
          if(indexOf >= 0)
          {
            cbx.SelectedIndex = indexOf;
          }
          else
          {
            cbx.SelectedIndex = -1;
          }
        }
        else // empty string provided, so clear the selection
        {
          cbx.SelectedIndex = -1;
        }
      }
      else
      {
        Logs.Dbg.Log("ComboBoxHelper", "SelecteComboBoxString", "No ComboBox provided");
      }
    }

    /// <summary>
    /// Returns the index of the first item whose ToString equals val, or -1. Null items are
    /// skipped.
    /// </summary>
    public static int GetIndexOf(ComboBox cbx, string val)
    {
      /* we need to go thru the list of items in the combobox, 
         to find the item with the matching string value. */
      int index = -1;

      if(cbx != null)
      {
        if(val != null)
        {
          int cbxCount = cbx.Items.Count;
          for(int i = 0; i < cbxCount; i++)
          {
            object obj = cbx.Items[i];
            if(obj != null)
            {
              string s = obj.ToString();
              if(s != null)
              {
                // CompareTo is culture-sensitive and nothing is trimmed here, unlike
                // ItemStringPosition.
                if(s.CompareTo(val) == 0)
                {
                  index = i;
                  break;
                }
              }
              else
              {
                Logs.Dbg.Log("ComboBoxHelper", "GetIndexOf", "Object at " + i + " has no string");
              }
            }
            else
            {
              Logs.Dbg.Log("ComboBoxHelper", "GetIndexOf", "No object at " + i);
            }
          }
        }
        else
        {
          Logs.Dbg.Log("ComboBoxHelper", "GetIndexOf", "No string provided");
        }
      }
      else
      {
        Logs.Dbg.Log("ComboBoxHelper", "GetIndexOf", "No ComboBox provided");
      }

      // If nothing is found, then index will be equal to -1, 
      // otherwise index will be the actual index 
      // the object was found at.
      return index;
    }

    /// <summary>
    /// Handles getting the current selected string.
    /// NOTE: This returns the entire string.
    /// </summary>
    /// <param name="cbx">The ComboBox to use</param>
    public static string GetSelectedString(ComboBox cbx)
    {
      string s = null;
      // Returns null when nothing is selected or the box is null.
      object obj = GetSelectedObject(cbx);
      if(obj != null)
      {
        s = obj.ToString();
      }
      return s;
    }

    /// <summary>
    /// Gets the selected object.
    /// </summary>
    /// <param name="cbx">The ComboBox to use</param>
    public static object GetSelectedObject(ComboBox cbx)
    {
      object obj = null;
      if(cbx != null)
      {
        int ndx = cbx.SelectedIndex;
        if(ndx >= 0)
        {
          obj = cbx.Items[ndx];
        }
      }
      return obj;
    }

    /// <summary>
    /// Sets the items of a given ComboBox to the passed object.
    /// If the items collection is null, then nothing happens.
    /// This clears the previous items every time it's called.
    /// </summary>
    /// <param name="cbx">ComboBox</param>
    /// <param name="items">Items to set</param>
    public static void SetItems(ComboBox cbx, object[] items)
    {
        // The box is cleared before the null check, so a null array leaves it empty.
        if (cbx != null)
        {
            // clear the previous contents of the listbox
            cbx.Items.Clear();

            if (items != null)
            {
                AddItems(cbx, items);
            }
        }
        else
        {
            Logs.Dbg.Log("ComboBoxHelper", "SetItems", "No combobox provided");
        }
    }

    /// <summary>
    /// Sets the items of a given ComboBox to the passed object.
    /// If the items collection is null, then nothing happens.
    /// This clears the previous items every time it's called.
    /// </summary>
    /// <param name="cbx">ComboBox</param>
    /// <param name="items">Items to set</param>
    public static void SetItems(ComboBox cbx, object[] items, string selectItem)
    {
        if (cbx != null)
        {
            // clear the previous contents of the listbox
            cbx.Items.Clear();

            if (items != null)
            {
                // AddItems leaves no selection (index -1). The named item is then selected, or
                // none if it is empty or not found.
                AddItems(cbx, items);
                SelectComboBoxString(cbx, selectItem);
            }
        }
        else
        {
            Logs.Dbg.Log("ComboBoxHelper", "SetItems", "No combobox provided");
        }
    }

    /// <summary>
    /// Sets the items of a given ComboBox to the passed object.
    /// If the items collection is null, then nothing happens.
    /// This clears the previous items every time it's called.
    /// </summary>
    /// <param name="cbx">ComboBox</param>
    /// <param name="items">Items to set</param>
    public static void SetItems(ComboBox cbx, object[] items, int desiredIndex)
    {
        if (cbx != null)
        {
            // clear the previous contents of the listbox
            cbx.Items.Clear();

            if (items != null)
            {
                // Adds the items with no selection. The index is then applied: below the array
                // length it is used as is, otherwise the first item is selected. Example: with 3
                // items, 5 selects 0 and -1 selects nothing.
                SetItems(cbx, items);
                int itemsCount = items.Length;

                if (itemsCount > 0)
                {
                    if (desiredIndex < itemsCount)
                    {
                        cbx.SelectedIndex = desiredIndex;
                    }
                    else
                    {
                        cbx.SelectedIndex = 0;
                    }
                }
            }
        }
        else
        {
            Logs.Dbg.Log("ComboBoxHelper", "SetItems", "No combobox provided");
        }
    }

    /// <summary>
    /// Sets the items of a given ComboBox to the passed object.
    /// If the items collection is null, then nothing happens.
    /// This clears the previous items every time it's called.
    /// </summary>
    /// <param name="cbx">ComboBox</param>
    /// <param name="items">Items to set</param>
    public static void SetItems(ComboBox cbx, CollectionBase items)
    {
        if (cbx != null)
        {
            // clear the previous contents of the listbox
            cbx.Items.Clear();

            if (items != null)
            {
                SetItems(cbx, (object[])ArrayHelper.GetArrayFrom(items));
            }
        }
        else
        {
            Logs.Dbg.Log("ComboBoxHelper", "SetItems", "No combobox provided");
        }
    }

    /// <summary>
    /// Sets the items of a given ComboBox to the passed object.
    /// If the items collection is null, then nothing happens.
    /// This clears the previous items every time it's called.
    /// </summary>
    /// <param name="cbx">ComboBox</param>
    /// <param name="items">Items to set</param>
    public static void SetItems(ComboBox cbx, CollectionBase items, int selectedIndex)
    {
        if (cbx != null)
        {
            // clear the previous contents of the listbox
            cbx.Items.Clear();

            if (items != null)
            {
                SetItems(cbx, (object[])ArrayHelper.GetArrayFrom(items), selectedIndex);
            }
        }
        else
        {
            Logs.Dbg.Log("ComboBoxHelper", "SetItems", "No combobox provided");
        }
    }

    /// <summary>
    /// Adds without clearing and leaves no selection.
    /// </summary>
    public static void AddItems(ComboBox cbx, object[] items)
    {
      AddItems(cbx, items, -1);
    }

    public static void AddItems(ComboBox cbx, object[] items, int requestedIndex)
    {
      if(cbx != null)
      {
        if(items != null)
        {
          int count = items.Length;
          // Null entries are skipped and never reach the box.
          for (int ON = 0; ON < count; ON++)
          {
            object obj = items[ON];
            Logs.Dbg.Log(obj, "ComboBoxHelper", "AddItems", "No item at " + ON);
            if (obj != null)
            {
              cbx.Items.Add(obj);
            }
          }
        }
        else
        {
          Logs.Dbg.Log("ComboBoxHelper", "AddItems", "No items provided");
        }

        // The count includes items that were already in the box, because nothing is cleared here.
        int total = cbx.Items.Count;
        if (total > 0)
        {
          // An index below the count is used as is, so -1 means no selection. An index at or past
          // the end falls back to the first item. Example: with 4 items, 7 selects 0.
          if (requestedIndex < total)
          {
            cbx.SelectedIndex = requestedIndex;
          }
          else
          {
            cbx.SelectedIndex = 0;
          }
        }
        else
        {
          // An empty box ends with no selection.
          cbx.SelectedIndex = -1;
        }
      }
      else
      {
        Logs.Dbg.Log("ComboBoxHelper", "AddItems", "No combobox provided");
      }
    }

    /// <summary>
    /// Adds the items of the collection to the combobox.
    /// </summary>
    /// <param name="cbx"></param>
    /// <param name="items"></param>
    public static void AddItems(ComboBox cbx, CollectionBase items)
    {
      AddItems(cbx, items, -1);
    }

    public static void AddItems(ComboBox cbx, CollectionBase items, int requestedIndex)
    {
      if(cbx != null)
      {
        if(items != null)
        {
          // The inner call already set the selection to -1. The block below then applies
          // requestedIndex against the full count.
          AddItems(cbx, (object[])ArrayHelper.GetArrayFrom(items));
        }
        else
        {
          Logs.Dbg.Log("ComboBoxHelper", "AddItems", "No collection provided");
        }

        int total = cbx.Items.Count;
        if (total > 0)
        {
          if (requestedIndex < total)
          {
            cbx.SelectedIndex = requestedIndex;
          }
          else
          {
            cbx.SelectedIndex = 0;
          }
        }
        else
        {
          cbx.SelectedIndex = -1;
        }
      }
      else
      {
        Logs.Dbg.Log("ComboBoxHelper", "AddItems", "No ComboBox provided");
      }
    }

    /// <summary>
    /// Does not clear any of the contents of the combobox.
    /// </summary>
    /// <param name="cbx"></param>
    /// <param name="typeofEnum"></param>
    public static void AddEnumValues(ComboBox cbx, Type typeofEnum)
    {
      if(cbx != null)
      {
        Logs.Dbg.Log(typeofEnum, "ComboBoxHelper", "AddEnumValues", "No Type provided");
        if(typeofEnum != null)
        {
          // Adds the enum names as strings. GetSelectedEnumValueFrom later reads them back by
          // name.
          string[] names = Common.Util.EnumHelper.GetNames(typeofEnum);
          AddItems(cbx, names);
        }
      }
      else
      {
        Logs.Dbg.Log("ComboBoxHelper", "AddEnumValues", "No combobox provided");
      }
    }

    /// <summary>
    /// Clears all the contents of the combobox, and sets them to the enum values.
    /// </summary>
    /// <param name="cbx">The combobox to use.</param>
    /// <param name="typeofEnums">The typeof the the enum to use</param>
    public static void SetEnumValues(ComboBox cbx, Type typeofEnums)
    {
      if(cbx != null)
      {
        if(typeofEnums != null)
        {
          // Clears only when a type is given, so a null type leaves the existing items alone.
          cbx.Items.Clear();
          AddEnumValues(cbx, typeofEnums);
        }
        else
        {
          Logs.Dbg.Log("ComboBoxHelper", "SetEnumValues", "No Type provided");
        }
      }
      else
      {
        Logs.Dbg.Log("ComboBoxHelper", "SetEnumValues", "No combobox provided");
      }
    }

    /// <summary>
    /// Clears all the contents of the combobox, and sets them to the enum values.
    /// Also sets the contents of the combobox to the selectedIndex.
    /// </summary>
    /// <param name="cbx">The combobox to use.</param>
    /// <param name="typeofEnums">The typeof the the enum to use</param>
    public static void SetEnumValues(ComboBox cbx, Type typeofEnums, int selectedIndex)
    {
      if(cbx != null)
      {
        if(typeofEnums != null)
        {
          SetEnumValues(cbx, typeofEnums);
          // The index is set directly, without the fall-back to the first item that AddItems uses.
          cbx.SelectedIndex = selectedIndex;
        }
        else
        {
          Logs.Dbg.Log("ComboBoxHelper", "SetEnumValues", "No Type provided");
        }
      }
      else
      {
        Logs.Dbg.Log("ComboBoxHelper", "SetEnumValues", "No combobox provided");
      }
    }

    public static string GetSelectedItemTextString(ComboBox cbx)
    {
      string textString = null;

      if(cbx != null)
      {
        object selectedValue = cbx.SelectedItem;
        if(selectedValue != null)
        {
          textString = selectedValue.ToString();
        }
      }
      else
      {
        Logs.Dbg.Log("ComboBoxHelper", "GetSelectedItemTextString", "No combobox provided");
      }

      return textString;
    }

    public static bool ItemStringExists(ComboBox cbx, string itemString)
    {
      // -1 covers both "not found" and a null box or string.
      return (ItemStringPosition(cbx, itemString) != -1);
    }

    public static int ItemStringPosition(ComboBox cbx, string itemString)
    {
      int pos = -1;

      if(cbx != null)
      {
        if(itemString != null)
        {
          // Both sides are trimmed here, so " Red " matches an item "Red". GetIndexOf does not
          // trim.
          string trimmedItem = itemString.Trim();
          int itemsCount = cbx.Items.Count;
          for(int Loop = 0; Loop < itemsCount; Loop++)
          {
            object objItem = cbx.Items[Loop];
            if(objItem != null)
            {
              string item = objItem.ToString().Trim();
              if(trimmedItem.CompareTo(item) == 0)
              {
                pos = Loop;
                break;
              }
            }
            else
            {
              Logs.Dbg.Log(objItem, "ComboBoxHelper", "ItemStringPosition", "No item at " + Loop);
            }
          }
        }
        else
        {
          Logs.Dbg.Log("ComboBoxHelper", "ItemStringPosition", "No item string provided");
        }
      }
      else
      {
        Logs.Dbg.Log("ComboBoxHelper", "ItemStringPosition", "No combobox provided");
      }

      return pos;
    }

    /// <summary>
    /// Gets all the items of the combobox in a string array.
    /// </summary>
    /// <param name="ctl"></param>
    /// <returns></returns>
    public static string[] GetItemStrings(ComboBox ctl)
    {
      // Returns null rather than an empty array when there is no string to add. Null items are
      // skipped, so positions may not line up with the box.
      string[] strings = null;

      if (ctl != null)
      {
        int itemsCount = ctl.Items.Count;
        for (int Loop = 0; Loop < itemsCount; Loop++)
        {
          object items = ctl.Items[Loop];
          if (items != null)
          {
            strings = (string[])ArrayHelper.Append(strings, items.ToString(), typeof(string));
          }
          else
          {
            Logs.Dbg.Log("ComboBoxHelper", "GetItemStrings", "No item at" + Loop);
          }
        }
      }
      else
      {
        Logs.Dbg.Log("ComboBoxHelper", "GetItemStrings", "No control provided");
      }

      return strings;
    }

    public static void RemoveItemWithToStringValueOf(ComboBox ctl, string val)
    {
      if (ctl != null)
      {
        if (!EmptyString(val))
        {
          // Removes only the first exact, untrimmed match.
          int index = GetIndexOf(ctl, val);

          if (index >= 0)
          {
            ctl.Items.RemoveAt(index);
          }
        }
        else
        {
          Logs.Dbg.Log("ComboBoxHelper", "RemoveItemWithToStringValueOf", "No ToString() value provided");
        }
      }
      else
      {
        Logs.Dbg.Log("ComboBoxHelper", "RemoveItemWithToStringValueOf", "No control provided");
      }
    }

    public static void SetItemsFromLinesIn(ComboBox ctl, string text)
    {
      if (ctl != null)
      {
        ctl.Items.Clear();
        // The box is cleared even when the text is empty.
        if (!EmptyObject(text))
        {
          string[] lines = StringHelper.LinesFromString(text);
          int count = lines.Length;
          for (int Loop = 0; Loop < count; Loop++)
          {
            string line = lines[Loop];
            if (line != null)
            {
              // An empty char array makes TrimEnd strip trailing white space, so "abc \t" becomes
              // "abc".
              line = line.TrimEnd(new char[] { });
              ctl.Items.Add(line);
            }
          }
        }
      }
    }

    public static object[] GetItemsFrom(ComboBox ctl)
    {
      object[] objs = null;

      if (ctl != null)
      {
        objs = new object[ctl.Items.Count];
        // The items are copied into a new array, so changing the array does not touch the box.
        ctl.Items.CopyTo(objs, 0);
      }
      else
      {
        Logs.Dbg.Log("ComboBoxHelper", "GetItemsFrom", "No control provided");
      }

      return objs;
    }

    public static void RemoveSelectedItem(ComboBox ctl)
    {
      if (ctl != null)
      {
        int preIndex = ctl.SelectedIndex;
        if (preIndex >= 0)
        {
          ctl.Items.RemoveAt(preIndex);
          int newTotal = ctl.Items.Count;
          if (newTotal >= 0)
          {
            // If the last item was removed, the new last item is selected. Otherwise the same
            // index now selects the item that followed. Example: in 3 items, removing index 2
            // selects 1, and removing index 0 selects the old second item. An emptied box gets -1.
            if (preIndex >= newTotal)
            {
              ctl.SelectedIndex = newTotal - 1;
            }
            else
            {
              ctl.SelectedIndex = preIndex;
            }
          }
        }
      }
      else
      {
        Logs.Dbg.Log("ComboBoxHelper", "RemoveSelectedItem", "No control provided");
      }
    }

    public static void MoveItemUp(ComboBox ctl, int indexOfItem)
    {
      if (ctl != null)
      {
        int count = ctl.Items.Count;
        // The first item cannot move up, and an out-of-range index is ignored.
        if (indexOfItem > 0 && indexOfItem < count)
        {
          object tempObj = ctl.Items[indexOfItem];
          ctl.Items[indexOfItem] = ctl.Items[indexOfItem - 1];
          ctl.Items[indexOfItem - 1] = tempObj;
        }
      }
      else
      {
        Logs.Dbg.Log("ComboBoxHelper", "MoveItemUp", "No control provided");
      }
    }

    public static void MoveItemDown(ComboBox ctl, int indexOfItem)
    {
      if (ctl != null)
      {
        int count = ctl.Items.Count;
        // The last item and -1 are ignored.
        if (indexOfItem < (count - 1) && indexOfItem > -1)
        {
          object tempObj = ctl.Items[indexOfItem];
          ctl.Items[indexOfItem] = ctl.Items[indexOfItem + 1];
          ctl.Items[indexOfItem + 1] = tempObj;
        }
      }
      else
      {
        Logs.Dbg.Log("ComboBoxHelper", "MoveItemDown", "No control provided");
      }
    }

    public static void MoveSelectedItemUp(ComboBox ctl)
    {
      if (ctl != null)
      {
        // With no selection this is -1, which MoveItemUp ignores.
        int selIndex = ctl.SelectedIndex;
        MoveItemUp(ctl, selIndex);
      }
      else
      {
        Logs.Dbg.Log("ComboBoxHelper", "MoveSelectedItemUp", "No control provided");
      }
    }

    public static void MoveSelectedItemDown(ComboBox ctl)
    {
      if (ctl != null)
      {
        int selIndex = ctl.SelectedIndex;
        MoveItemDown(ctl, selIndex);
      }
      else
      {
        Logs.Dbg.Log("ComboBoxHelper", "MoveSelectedItemDown", "No control provided");
      }
    }

    /// <summary>
    /// Returns the currently selected enum value.
    /// This requires that the enum is the same className as the 
    /// currently selected item in the combo box.
    /// 
    /// This will return null if bad parameters are provided.
    /// </summary>
    /// <param name="ctl">The combo box that contains items that are
    /// supposed to be enums.</param>
    /// <param name="typeOfEnum">The typeof the the enum to retrieve
    /// the enums from.</param>
    /// <returns></returns>
    public static object GetSelectedEnumValueFrom(ComboBox ctl, Type typeOfEnum)
    {
      object objEnum = null;

      if (ctl != null)
      {
        if (typeOfEnum != null)
        {
          // The item text must match an enum name. Nothing is looked up when nothing is selected.
          string selected = GetSelectedItemTextString(ctl);
          if (!EmptyObject(selected))
          {
            objEnum = Common.Util.EnumHelper.GetValueFromName(typeOfEnum, selected);
          }
        }
        else
        {
          Logs.Dbg.Log("ComboBoxHelper", "GetSelectedEnumValueFrom", "No type of enum provided");
        }
      }
      else
      {
        Logs.Dbg.Log("ComboBoxHelper", "GetSelectedEnumValueFrom", "No control provided");
      }

      return objEnum;
    }

    /// <summary>
    /// Returns the currently selected enum value.
    /// This requires that the enum is the same className as the 
    /// currently selected item in the combo box.
    /// 
    /// This will return the passed default value if bad parameters 
    /// are provided.
    /// </summary>
    /// <param name="ctl">The combo box that contains items that are
    /// supposed to be enums.</param>
    /// <param name="typeOfEnum">The typeof the the enum to retrieve
    /// the enums from.</param>
    /// <returns></returns>
    public static object GetSelectedEnumValueFrom(ComboBox ctl, Type typeOfEnum, 
                                                                object defaultEnumValue)
    {
      // The default is returned whenever the lookup gives null.
      object result = defaultEnumValue;

      object temp = GetSelectedEnumValueFrom(ctl, typeOfEnum);
      if (temp != null)
      {
        result = temp;
      }
      else if (!TypeHelper.IsTypeOf(defaultEnumValue, typeOfEnum))
      {
        Logs.Dbg.Log("ComboBoxHelper", "GetSelectedEnumValueFrom", 
                                                          "The returned value was null and " +
                                                          "the default value [" +
                                                          defaultEnumValue.ToString() +
                                                          "] wasn't the correct type [" +
                                                          typeOfEnum.ToString() + "]");
      }

      return result; 
    }
    }
}
