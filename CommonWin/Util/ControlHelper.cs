using System;
using System.Drawing;
using System.Windows.Forms;
using System.Diagnostics;
using CommonWin.Forms;
using Common.Util;
using Common.Logging;

namespace CommonWin.Util
{
	/// <summary>
	/// Static helpers for common Windows Forms control operations.
	/// </summary>
	public class ControlHelper : HelperClassBase
	{
		/// <summary>
		/// Returns the first parent of this control that is of the given type
		/// </summary>
		/// <param name="control"></param>
		/// <returns></returns>
		public static object GetParentOfControlImplementingType(Control control, Type typeOfParent)
		{
			object retVal = null;

			if (control!=null)
			{
				if (typeOfParent != null)
				{
					// The search starts at the parent, so the control itself is never returned
					// even when it matches the type. The result is null when no ancestor matches.
					for (Control ctl = control.Parent; (ctl != null); ctl = ctl.Parent)
					{
						if (TypeHelper.IsTypeOf(ctl, typeOfParent))
						{
							retVal = ctl;
							break;
						}
					}
				}
				else
				{
					Logs.Dbg.Log(
						"ControlHelper",
						"GetParentOfControlImplementingType",
						"No parent type provided"
						);

				}

			}
			else
			{
				Logs.Dbg.Log(
					"ControlHelper",
					"GetParentOfControlImplementingType",
					"No control provided"
					);

			}



			return retVal;
		}
		/// <summary>
		/// Returns the Form that class that this control is a member of
		/// </summary>
		/// <param name="control"></param>
		/// <returns></returns>
		public static Form GetParentForm(Control control)
		{
			// This is null when the control is null or no ancestor matches, because the helper
			// then returns null.
			Form retVal = (Form)GetParentOfControlImplementingType(control,typeof(Form));

			return retVal;
		}
		/// <summary>
		/// Returns the parent FormBase of the given control
		/// </summary>
		/// <param name="control"></param>
		/// <returns></returns>
		public static FormBase GetParentFormBase(Control control)
		{
			FormBase retVal = (FormBase)GetParentOfControlImplementingType(control,typeof(FormBase));

			return retVal;
		}
		public static string GetParentFormClassName(Control control)
		{
			// The result is never null. It falls back to "<Unknown Form>" when the control has no
			// Form ancestor.
			string retVal = "";

			Form frm = GetParentForm(control);

			if (frm != null)
			{
				retVal += ClassName(frm);
			}
			else
			{
				retVal += "<Unknown Form>";
			}

			return retVal;
	}

		public static string GetParentFormShortClassName(Control control)
		{
			string formName = GetParentFormClassName(control);
			return StringHelper.SubStringAfterLastInstanceOf(formName, ".");
		}


		public static string GetFormControlString(Control control)
		{
			string retVal = "";

			if (control != null)
			{
				// The format is "[FormClassName.ControlName]". A null control yields an empty
				// string, not brackets.
				retVal += "[" + GetParentFormClassName(control) + ".";

				string ctlName = control.Name;

				// An unnamed control still gets a readable entry, for example "[SomeForm.<Unknown
				// Control>]".
				if ((ctlName==null)||(ctlName==""))
				{
					ctlName = "<Unknown Control>";
				}

				retVal += ctlName + "]";
			}
			else
			{
				Logs.Dbg.Log(
					"ControlHelper",
					"GetFormControlString",
					"No Control provided"
					);


			}


			return retVal;
		}




		public static string GetShortFormControlString(Control control)
		{
			string retVal = "";

			if (control != null)
			{
				// This is the same format as GetFormControlString, built from
				// GetParentFormShortClassName instead of the full form class name.
				retVal += "[" + GetParentFormShortClassName(control) + ".";

				string ctlName = control.Name;

				if (EmptyString(ctlName))
				{
					ctlName = "<Unknown Control>";
				}

				retVal += ctlName + "]";
			}
			else
			{
				Logs.Dbg.Log(
					"ControlHelper",
					"GetFormControlString",
					"No Control provided"
					);

			}


			return retVal;
		}
		#region ProcessMnemonic

		/// <summary>
		/// Attempt to process a mnemonic
		/// </summary>
		/// <param name="control"></param>
		/// <param name="charCode"></param>
		/// <returns></returns>
		public static bool ProcessMnemonic(Control control, char shortCutKey, char charCode)
		{
			bool retVal = false;

			if (control != null)
			{
				// The comparison is case-sensitive, so 'a' does not match 'A'.
				if (shortCutKey == charCode)
				{
					
					// Control.ModifierKeys reads the live keyboard state, so focus moves only
					// while Alt is held down. It returns true only when the key matches, Alt is
					// down and focus was requested.
					if ((Control.ModifierKeys & Keys.Alt) != Keys.None)
					{
						control.Focus();
						retVal = true;
					}
				}
				else
				{
					retVal = false;
				}
			}
			else
			{
				Logs.Dbg.Log(
					"ControlHelper",
					"ProcessMnemonic",
					"No control provided"
					);
			}

			return retVal;
		}
		#endregion
		#region ResizeWidthToFitParentWidth

		/// <summary>
		/// Resize width of a child control to fit the given parent
		/// </summary>
		/// <param name="child"></param>
		public static void ResizeWidthToFitParentWidth(Control child)
		{
			if (child != null)
			{
				Control parent = child.Parent;
				if (parent!=null)
				{
					int cleft = child.Left + 12;

					Rectangle rectParent = parent.ClientRectangle;

					int cwidth = rectParent.Width - cleft - 1;

					child.Width = cwidth;
				}
				else
				{
					Logs.Dbg.Log(
						"ControlHelper",
						"ResizeWidthToFitParentWidth",
						"Control has no parent: " + child.Name
						);

				}
			}
			else
			{
				Logs.Dbg.Log(
					"ControlHelper",
					"ResizeWidthToFitParentWidth",
					"No control provided"
					);
			}
		}

		#endregion
		#region Cursor functions

		/// <summary>
		/// Set the displayed cursor
		/// </summary>
		/// <param name="ctl">The control to set the cursor to be shown when the mouse is over it</param>
		/// <param name="cursor"></param>
		/// <returns></returns>
		public static Cursor SetCursor(Control ctl, Cursor cursor)
		{
			Cursor retVal = null;

			if (ctl != null)
			{
				// The previous cursor is captured before the change so callers can restore it. A
				// null cursor leaves the control as it is but still returns its current cursor.
				retVal = ctl.Cursor;

				if (cursor != null)
				{
					ctl.Cursor = cursor;
				}
				else
				{
					Logs.Dbg.Log(
						"ControlHelper",
						"SetCursor",
						"No cursor provided"
						);
				}
			}
			else
			{
				Logs.Dbg.Log(
					"ControlHelper",
					"SetCursor",
					"No control provided"
					);
			}




			return retVal;
		}
		/// <summary>
		/// Set the display of the system wait cursor
		/// </summary>
		/// <param name="ctl">The control to set the cursor to be shown when the mouse is over it</param>
		/// <returns></returns>
		public static Cursor SetWaitCursor(Control ctl)
		{
			// Keep the returned cursor and pass it back to SetCursor to undo the wait cursor.
			return SetCursor(ctl, Cursors.WaitCursor);
		}
		#endregion
		#region Selection

		#region GetSelectedIndex
		/// <summary>
		/// Get selected index of given control
		/// </summary>
		/// <param name="control"></param>
		/// <returns></returns>
		public static int GetSelectedIndex(Control control)
		{
			// The result is -1 for a null control, a CheckBox, a TextBox or any unlisted type.
			int retVal = -1;
			if (control != null)
			{
				if (control is ListBox)
				{
					ListBox lb = (ListBox)control;
					retVal = lb.SelectedIndex;
				}
				else if (control is ComboBox)
				{
					ComboBox cb = (ComboBox)control;
					retVal = cb.SelectedIndex;
				}
				else if (control is DataGrid)
				{
					DataGrid dg = (DataGrid)control;
					// For a DataGrid the "index" is the row of the current cell.
					retVal = dg.CurrentCell.RowNumber;
				}
				else if (control is CheckBox)
				{
				}
				else if (control is TextBox)
				{
				}
				else
				{
					Logs.Dbg.Log(
						"ControlHelper",
						"GetSelectedIndex",
						control.Name + " is an unknown type of control. It's a(n) " + ControlHelper.ShortClassName(control)
						);

				}
			}
			return retVal;
		}
		#endregion
		#endregion
		#region  SetDataSource (controls)
		/// <summary>
		/// Set the data source for this control
		/// </summary>
		/// <param name="control"></param>
		/// <param name="dataSource"></param>
		/// <returns></returns>
		public static bool SetDataSource(Control control, Object dataSource)
		{
			// Returns true only for ListBox, ComboBox and DataGrid. Other types are left untouched
			// and return false.
			bool retVal = false;

			if (control != null)
			{
				if (control is TextBox)
				{
					// sorry... this is for displaying only
				}
				else if (control is ListBox)
				{
					ListBox lb = (ListBox)control;
					lb.DataSource = dataSource;
					retVal = true;
				}
				else if (control is ComboBox)
				{
					ComboBox cb = (ComboBox)control;
					cb.DataSource = dataSource;
					retVal = true;
				}
				else if (control is DataGrid)
				{
					DataGrid dg = (DataGrid)control;
					dg.DataSource = dataSource;
					retVal = true;
				}
				else if (control is CheckBox)
				{
				}
				else if (control is RadioButton)
				{

				}
				else
				{
					Logs.Dbg.Log(
						"ControlHelper",
						"SetDataSource",
						control.Name + " is an unknown type of control. It's a " + ControlHelper.ShortClassName(control)
						);
				}
			}
			else
			{
				Logs.Dbg.Log(
					"ControlHelper",
					"SetDataSource",
					"No control provided"
					);

			}




			return retVal;
		}
		#endregion
		#region Get/SetItemString
		/// <summary>
		/// Check to see if the given string is in the list
		/// </summary>
		/// <param name="control"></param>
		/// <param name="itemString"></param>
		/// <returns></returns>
		public static bool ItemStringExists(Control control, string itemString)
		{
			// Only ListBox and ComboBox are searched. Any other type returns false.
			bool retVal = false;

			if (control is ListBox)
			{
				ListBox lb = (ListBox)control;
				retVal = ListBoxHelper.ItemStringExists(lb, itemString);
			}
			else if (control is ComboBox)
			{
				ComboBox cb = (ComboBox)control;
				retVal = ComboBoxHelper.ItemStringExists(cb, itemString);
			}
			else
			{
				Logs.Dbg.Log(
					"ControlHelper",
					"ItemStringExists",
					control.Name + " is an unknown type of control. It's a " + ControlHelper.ShortClassName(control)
					);
			}

			return retVal;
		}

		#endregion
		#region CorrectSelectedIndex
		/// <summary>
		/// Make sure selected index is within correctable range
		/// </summary>
		/// <param name="control"></param>
		/// <param name="index"></param>
		public static void CorrectSelectedIndex(Control control, int index)
		{
			if (control != null)
			{
				// The index is clamped into [-1, Count-1]. With 3 items, 7 becomes 2 and -5
				// becomes -1. An empty list always ends at -1, which clears the selection.
				if (index < -1)
				{
					index = -1;
				}
				if (control is ListBox)
				{
					ListBox lb = (ListBox)control;
					// This is the item count, not the last valid index. That is why the clamp
					// below subtracts one.
					int lastIndex = lb.Items.Count;
					if (index >= lastIndex)
					{
						index = lastIndex - 1;
					}
					lb.SelectedIndex = index;
				}
				else if (control is ComboBox)
				{
					ComboBox cb = (ComboBox)control;
					int lastIndex = cb.Items.Count;
					if (index >= lastIndex)
					{
						index = lastIndex - 1;
					}
					cb.SelectedIndex = index;
				}
				else if (control is CheckBox)
				{
				}
				else if (control is TextBox)
				{
				}
				else
				{
					Logs.Dbg.Log(
						"ControlHelper",
						"CorrectSelectedIndex",
						control.Name + " is an unknown type of control. It's a " + ControlHelper.ShortClassName(control)
						);
				}
			}
			else
			{
				Logs.Dbg.Log(
					"ControlHelper",
					"CorrectSelectedIndex",
					"No control provided"
					);
			}



		}
		#endregion
		#region  GetBestControlName
	
		public static string GetBestControlName(Control ctl)
		{
			string retVal = "<null Control>";
			if (ctl != null)
			{
				// The name is trimmed first, so a name of only spaces counts as empty.
				retVal = ctl.Name;
				if (retVal != null)
				{
					retVal = retVal.Trim();
				}
				if (EmptyString(retVal))
				{
					// An unnamed control falls back to its short class name plus its text, for
					// example TextBox["abc"]. A null control gives "<null Control>".
					retVal = ShortClassName(ctl) + "[\"" + ctl.Text + "\"]";
				}
			}

			return retVal;
		}
		#endregion
		#region GetSelectedItemString
		/// <summary>
		/// Get the currently selected string
		/// </summary>
		/// <param name="control"></param>
		/// <returns></returns>
		public static string GetSelectedItemString(Control control)
		{
			string retVal = null;
			if (control!=null)
			{
				// The index is checked first, so nothing is read when there is no selection. The
				// result stays null for no selection or an unsupported type.
				int index = GetSelectedIndex(control);
				if (index > -1)
				{
					if (control is ListBox)
					{
						ListBox lb = (ListBox)control;
						retVal = ListBoxHelper.GetSelectedItemTextString(lb);
					}
					else if (control is ComboBox)
					{
						ComboBox cb = (ComboBox)control;
						retVal = ComboBoxHelper.GetSelectedItemTextString(cb);
					}
					else
					{
						Logs.Dbg.Log(
							"ControlHelper",
							"GetSelectedItemString",
							control.Name + " is an unknown type of control. It's a " + ControlHelper.ShortClassName(control)
							);
					}
				}
			}
			else
			{
				Logs.Dbg.Log(
					"ControlHelper",
					"GetSelectedItemString",
					"No control provided"
					);


			}

			return retVal;
		}
		#endregion

		#region SetEnabled
		/// <summary>
		/// Set enabled state for given control
		/// </summary>
		/// <param name="control"></param>
		public static bool SetEnabled(Control control, bool enabled)
		{
			bool retVal = false;

			if (control!=null)
			{
				if (control is TextBox)
				{
					TextBox tb = (TextBox)control;
					// The previous Enabled value is returned so callers can restore it.
					// Unsupported or null controls return false, which cannot be told apart from
					// "was disabled".
					retVal = tb.Enabled;
					tb.Enabled = enabled;
				}
				else if (control is ListBox)
				{
					ListBox lb = (ListBox)control;
					retVal = lb.Enabled;
					lb.Enabled = enabled;
				}
				else if (control is ComboBox)
				{
					ComboBox cb = (ComboBox)control;
					retVal = cb.Enabled;
					cb.Enabled = enabled;
				}
				else if (control is CheckBox)
				{
					CheckBox cb = (CheckBox)control;
					retVal = cb.Enabled;
					cb.Enabled = enabled;
				}
				else if (control is RadioButton)
				{
					RadioButton rb = (RadioButton)control;
					retVal = rb.Enabled;
					rb.Enabled = enabled;
				}
				else if (control is DataGrid)
				{
					DataGrid dg = (DataGrid)control;
					retVal = dg.Enabled;
					dg.Enabled = enabled;
				}
				else
				{
					Logs.Dbg.Log(
						"ControlHelper",
						"SetEnabled",
						control.Name + " is an unknown type of control. It's a " + ControlHelper.ShortClassName(control)
						);
				}
			}
			else
			{
				Logs.Dbg.Log(
					"ControlHelper",
					"SetEnable",
					"No control provided"
					);
			}




			return retVal;
		}
		#endregion

		#region ClearControl
		/// <summary>
		/// Clear Controls
		/// </summary>
		/// <param name="control"></param>
		public static void ClearControl(Control control)
		{
			if (control != null)
			{
				if (control is TextBox)
				{
					TextBox tb = (TextBox)control;
					tb.Text = "";
				}
				else if (control is ListBox)
				{
					ListBox lb = (ListBox)control;
					// The items are removed and the selection index is reset, leaving the list
					// empty with nothing selected.
					lb.Items.Clear();
					lb.SelectedIndex = -1;
				}
				else if (control is ComboBox)
				{
					ComboBox cb = (ComboBox)control;
					cb.Items.Clear();
					cb.SelectedIndex = -1;
				}
				else if (control is DataGrid)
				{

				}
				else if (control is CheckBox)
				{
					CheckBox cb = (CheckBox)control;
					cb.Checked = false;

				}
				else if (control is RadioButton)
				{
					RadioButton rb = (RadioButton)control;
					rb.Checked = false;

				}
				else
				{
					Logs.Dbg.Log(
						"ControlHelper",
						"ClearControl",
						control.Name + " is an unknown type of control. It's a " + ControlHelper.ShortClassName(control)
						);

				}
			}
			else
			{
				Logs.Dbg.Log(
					"ControlHelper",
					"ClearControl",
					"No control provided"
					);


			}

		}
		#endregion
		#region  ItemCount
		public static int ItemCount(Control control)
		{
			// The result is 0 for a null control or a type other than ListBox or ComboBox.
			int retVal = 0;
			if (control != null)
			{
				if (control is ListBox)
				{
					ListBox lb = (ListBox)control;
					retVal = lb.Items.Count;
				}
				else if (control is ComboBox)
				{
					ComboBox cb = (ComboBox)control;
					retVal = cb.Items.Count;
				}
				else
				{
					Logs.Dbg.Log(
						"ControlHelper",
						"ItemCount",
						control.Name + " is an unknown type of control. It's a " + ControlHelper.ShortClassName(control)
						);
				}
			}
			else
			{
				Logs.Dbg.Log(
					"ControlHelper",
					"ItemCount",
					"No control provided"
					);

			}




			return retVal;
		}
		#endregion
		#region Center
		/// <summary>
		/// Center given control on given parent vertically
		/// </summary>
		/// <param name="parent"></param>
		/// <param name="childControl"></param>
		public static void CenterVertically(Control parent, Control childControl)
		{
			// A single control is wrapped in a one-element array, so both overloads share the same
			// logic.
			CenterVertically(parent, new Control[] { childControl });
		}

		public static void CenterVertically(Control parent, Control[] childControls)
		{
			if (parent != null)
			{
				// First pass: find the top-most and bottom-most controls, whose extent forms the
				// group's bounding box.
				if (!EmptyArray(childControls))
				{
					int count = childControls.Length;
					if (count > 0)
					{
						// find topmost control
						Control topControl = childControls[0];
						Control bottomControl = childControls[0];
						for (int i = 0; i < count; i++)
						{
							Control ctl = childControls[i];
							if (ctl != null)
							{
								if (ctl.Top < topControl.Top)
								{
									topControl = ctl;
								}
								if (ctl.Bottom > bottomControl.Bottom)
								{
									bottomControl = ctl;
								}
							}
							else
							{
								Logs.Dbg.Log(
									"ControlHelper",
									"CenterVertically",
									"No control at " + i
									);

							}
						}
						if (topControl != null)
						{
							if (bottomControl != null)
							{
								// determine height of bounding group
								int groupHeight = bottomControl.Bottom - topControl.Top;

								// ... determine the top of the group to center group
								int top1 = (parent.Height - groupHeight)/2;

								// necessary top shift
								int shiftTop1 = top1 - topControl.Top;

								// now shift all controls down by shiftTop
								for (int i = 0; i < count; i++)
								{
									Control ctl = childControls[i];
									if (ctl != null)
									{
										ctl.Top = ctl.Top + shiftTop1;
									}
								}
							}
						}
					}
				}
				else
				{
					Logs.Dbg.Log(
						"ControlHelper",
						"CenterVertically",
						"No child controls provided"
						);
				}
			}
			else
			{
				Logs.Dbg.Log(
					"ControlHelper",
					"CenterVertically",
					"No parent control provided"
					);
			}
		}
		public static void CenterHorizontally(Control parent, Control childControl)
		{
			CenterHorizontally(parent, new Control[] { childControl });
		}
		public static void CenterHorizontally(Control parent, Control[] childControls)
		{
			if (parent!=null)
			{
				if (!EmptyArray(childControls))
				{
					int count = childControls.Length;
					if (count > 0)
					{
						for (int i = 0; i < count; i++)
						{
							Control ctl = childControls[i];
							if (ctl != null)
							{
								// Each control is centered on its own, not as a group, so relative
								// horizontal spacing is lost. With parent width 300 and control
								// width 100, Left becomes 100.
								int left1 = (parent.Width - ctl.Width)/2;
								ctl.Left = left1;
							}
							else
							{
								Logs.Dbg.Log(
									"ControlHelper",
									"CenterHorizontally",
									"No control at " + i
									);
							}
						}
					}
				}
				else
				{
					Logs.Dbg.Log(
						"ControlHelper",
						"CenterHorizontally",
						"No child controls provided"
						);
				}
			}
			else
			{
				Logs.Dbg.Log(
					"ControlHelper",
					"CenterHorizontally",
					"No parent control provided"
					);
			}
		}

		/// <summary>
		/// Center a set of controls on the same line on the given parent 
		/// </summary>
		/// <param name="parent"></param>
		/// <param name="childControls"></param>
		public static void CenterSingleLineControlsHorizontally(Control parent, Control[] childControls)
		{
			if (parent!=null)
			{
				if (!EmptyArray(childControls))
				{
					int count = childControls.Length;
					if (count > 0)
					{
						// find left-most and right-most
						

						Control leftCtl = childControls[0];
						Control rightCtl = childControls[0];
						for (int i = 0; i < count; i++)
						{
							Control ctl = childControls[i];
							if (ctl != null)
							{
								if (ctl.Left < leftCtl.Left)
								{
									leftCtl = ctl;
								}
								if (ctl.Right > rightCtl.Right)
								{
									rightCtl = ctl;
								}
							}
							else
							{
								Logs.Dbg.Log(
									"ControlHelper",
									"CenterSingleLineControlsHorizontally",
									"No control at " + i
									);

							}
						}
						if (rightCtl != null)
						{
							if (leftCtl != null)
							{
								// determine width of bounding group
								int groupWidth = rightCtl.Right - leftCtl.Left;

								// ... determine the left of the group to center group
								int left1 = (parent.Width - groupWidth)/2;

								// necessary left shift
								int shiftLeft1 = left1 - leftCtl.Left;

								// now shift all controls sideways by shiftLeft1
								for (int i = 0; i < count; i++)
								{
									Control ctl = childControls[i];
									if (ctl != null)
									{
										ctl.Left = ctl.Left + shiftLeft1;
									}
								}
							}
						}
					}
				}
				else
				{
					Logs.Dbg.Log(
						"ControlHelper",
						"CenterSingleLineControlsHorizontally",
						"No child controls provided"
						);
				}
			}
			else
			{
				Logs.Dbg.Log(
					"ControlHelper",
					"CenterSingleLineControlsHorizontally",
					"No parent control provided"
					);
			}
		}
		#endregion


		#region GetWidthFromChildControls / GetHeightFromChildControls
		/// <summary>
		/// Determine the width to use based upon the child controls of the given control
		/// </summary>
		/// <param name="ctl"></param>
		/// <returns></returns>
		public static int GetWidthFromChildControls(Control ctl)
		{
			return GetWidthFromChildControls(ctl, 0);
		}
		/// <summary>
		/// Determine the width to use based upon the child controls of the given control
		/// </summary>
		/// <param name="ctl"></param>
		/// <returns></returns>
		public static int GetWidthFromChildControls(Control ctl, int minValue)
		{
			// minValue is the floor: the result is the larger of minValue and the greatest Right
			// of the direct children. Nested children are not inspected. For example, Right edges
			// of 80 and 150 with minValue 100 give 150.
			int retVal = minValue;
			if (ctl != null)
			{
				int count = ctl.Controls.Count;
				for (int i = 0; i < count; i++)
				{
					Control ctl2 = ctl.Controls[i];
					if (ctl2 != null)
					{
						int xWidth = ctl2.Right;
						if (xWidth > retVal)
						{
							retVal = xWidth;
						}
					}
					else
					{
						Logs.Dbg.Log(
							"ControlHelper",
							"GetWidthFromChildControls",
							"No child control at " + i
							);
					}
				}
				
			}
			else
			{
				Logs.Dbg.Log(
					"ControlHelper",
					"GetWidthFromChildControls",
					"No parent control provided"
					);
			}
			return retVal;
		}

		/// <summary>
		/// Determine the height to use based upon the child controls of the given control
		/// </summary>
		/// <param name="ctl"></param>
		/// <returns></returns>
		public static int GetHeightFromChildControls(Control ctl, int minValue)
		{
			// minValue is the floor: the result is the larger of minValue and the greatest Bottom
			// of the direct children.
			int retVal = minValue;
			if (ctl != null)
			{
				int count = ctl.Controls.Count;

				for (int i = 0; i < count; i++)
				{
					Control ctl2 = ctl.Controls[i];
					if (ctl2 != null)
					{
						int xHeight = ctl2.Bottom;
						if (xHeight > retVal)
						{
							retVal = xHeight;
						}
					}
					else
					{
						Logs.Dbg.Log(
							"ControlHelper",
							"GetHeightFromChildControls",
							"No child control at " + i
							);
					}
		
				}
			}
			else
			{
				Logs.Dbg.Log(
					"ControlHelper",
					"GetHeightFromChildControls",
					"No parent control provided"
					);
			}
			return retVal;
		}
		
		/// <summary>
		/// Determine the height to use based upon the children of the given control
		/// </summary>
		/// <param name="ctl"></param>
		/// <returns></returns>
		public static int GetHeightFromChildControls(Control ctl)
		{
			return GetHeightFromChildControls(ctl,0);
		}
		#endregion




		#region GetEdgeForPosition
		/// <summary>
		/// Determine which (if any) of the edges the mouse is on
		/// </summary>
		/// <param name="point">Mouse position</param>
		/// <param name="gap">Size of area on either side of edge which is still considered "on the edge"</param>
		/// <returns></returns>
		public static ControlEdge GetEdgeForPosition(Control ctl, Point point, Size gap)
		{
			ControlEdge retVal = ControlEdge.None;
			if (ctl!=null)
			{
				// top
				int yedge = ctl.ClientRectangle.Top;
				// The band is inclusive on both sides, so it is 2*gap.Height+1 pixels tall.
				if ((point.Y >= yedge-gap.Height) && (point.Y <= yedge+gap.Height))
				{
					retVal = ControlEdge.Top;
				}
				else
				{
					// left
					int xedge = ctl.ClientRectangle.Left;
					if ((point.X >= xedge-gap.Width) && (point.X <= xedge+gap.Width))
					{
						retVal = ControlEdge.Left;
					}
					else
					{
						// right
						xedge = ctl.ClientRectangle.Right;
						if ((point.X >= xedge-gap.Width) && (point.X <= xedge+gap.Width))
						{
							retVal = ControlEdge.Right;
						}
						else
						{
							// bottom
							yedge = ctl.ClientRectangle.Bottom;
							if ((point.Y >= yedge-gap.Height) && (point.Y <= yedge+gap.Height))
							{
								retVal = ControlEdge.Bottom;
							}
						}
					}
				}
			}
			else
			{
				Logs.Dbg.Log(
					"ControlHelper",
					"GetEdgeForPosition",
					"No control provided"
					);
			}
			return retVal;
		}
		#endregion
		#region VisualModes

		/// <summary>
		/// update the given control to the visual mode of the given parent
		/// </summary>
		/// <param name="parent"></param>
		/// <param name="ctl"></param>
		public static void OnVisualModeOfParentChanged(FormBase parent, IVisualModeUser ctl)
		{
			// A null parent does nothing and logs nothing.
			if (parent != null)
			{
				if (ctl!=null)
				{
					// The parent decides the mode for each child, so different children of one
					// form may get different modes.
					VisualMode vm = parent.OnGetVisualMode(ctl);

					ctl.SetVisualMode(vm);
				}
				else
				{
					Logs.Dbg.Log(
						"ControlHelper",
						"OnVisualModeOfParentChanged",
						"Child control not provided"
						);
				}
			}
		}
		#endregion

		#region OnControlCreated()

		/// <summary>
		/// Process data that is the same for every control OnControlCreate;
		/// </summary>
		/// <param name="ctl"></param>
		public static void OnControlCreated(IControlBase ctl)
		{
			if (ctl != null)
			{
				// The visual mode is applied before the colors, so for any property both steps
				// set, the color set value is the one that stays.
				ctl.OnVisualModeOfParentChanged();
				SetControlColors(ctl);
			}
			else
			{
				Logs.Dbg.Log(
					"ControlHelper",
					"OnControlCreated",
					"No control provided"
					);

			}

		}

		#endregion
		#region  SetControlColors
		/// <summary>
		/// Set the colors of this control according to the current colorset type
		/// </summary>
		public static void SetControlColors(IControlBase ctl)
		{
			if (ctl != null)
			{
				CommonWin.ColorSets.ColorSetType ct = ctl.GetColorSetType();
				// The Default color set type leaves the control's colors untouched.
				if (ct != CommonWin.ColorSets.ColorSetType.Default)
				{
					CommonWin.ColorSets.ControlColorSet set = CommonWin.ColorSets.ControlColorSets.GetColorSetFor(ct);
				
					if (set != null)
					{
						SetControlColors(ctl, set);
					}
					else
					{
						Logs.Dbg.Log(
							"ControlHelper",
							"SetControlColors",
							"No color set found for '" + ct.ToString() + "'"
							);
					}
				}
			}
			else
			{
				Logs.Dbg.Log(
					"ControlHelper",
					"SetControlColors",
					"No control provided"
					);

			}

		}
		/// <summary>
		/// Set the color for the given control with the info from the given color set
		/// </summary>
		/// <param name="ctl"></param>
		/// <param name="colorSet"></param>
		public static void SetControlColors(IControlBase ctl, CommonWin.ColorSets.ControlColorSet colorSet)
		{
			if (ctl != null)
			{
				if (colorSet != null)
				{
					Common.Collections.NameValuePair[] pv = colorSet.PropertyValuesToSet;
					if (pv != null)
					{
						// Properties are set by name in array order. If a name appears twice, the
						// later value is the one that stays.
						foreach(Common.Collections.NameValuePair prop in pv)
						{
							PropertyHelper.SetPropertyValue(ctl, prop.Name, prop.Val);
						}
					}
				}
				else
				{
					Logs.Dbg.Log(
						"ControlHelper",
						"SetControlColors",
						"No color set provided"
						);

				}
			}
			else
			{
				Logs.Dbg.Log(
					"ControlHelper",
					"SetControlColors",
					"No control provided"
					);
			}


		}
		#endregion

		#region GetWrappersFrom()
		/// <summary>
		/// Convert the given array of controls to wrapped controls
		/// </summary>
		/// <param name="controls"></param>
		/// <returns></returns>
		public static CommonWin.BaseClasses.ToStringControlWrapper[] GetWrappersFrom(Control[] controls)
		{
			// Null input and an empty array both return null, never an empty array.
			CommonWin.BaseClasses.ToStringControlWrapper[] retVal = null;

			if (controls != null)
			{
				foreach(Control ctl in controls)
				{
					// One wrapper is created per element, including null elements.
					CommonWin.BaseClasses.ToStringControlWrapper wrap = new CommonWin.BaseClasses.ToStringControlWrapper(ctl);
					retVal = (CommonWin.BaseClasses.ToStringControlWrapper[])ArrayHelper.Append(retVal, wrap, typeof(CommonWin.BaseClasses.ToStringControlWrapper));
				}
			}
			return retVal;
		}

		#endregion
		#region GetControlsFrom()
		/// <summary>
		/// Convert back from a wrapper[]
		/// </summary>
		/// <param name="wrappers"></param>
		/// <returns></returns>
		public static Control[] GetControlsFrom(CommonWin.BaseClasses.ToStringControlWrapper[] wrappers)
		{
			// Null input and an empty array both return null.
			Control[] retVal = null;
			if (wrappers != null)
			{
				foreach(CommonWin.BaseClasses.ToStringControlWrapper stx in wrappers)
				{
					Control ctl = stx.TheControl;
					retVal = (Control[])ArrayHelper.Append(retVal, ctl, typeof(Control));
				}
			}
			return retVal;
		}

		#endregion

		#region GetUltimateParent()


		/// <summary>
		/// Get the control that's causing the given control to be drawn.
		/// 
		/// Assumes that the screen location is some added multiple of other position information.
		/// 
		/// </summary>
		/// <param name="ofControl"></param>
		/// <returns></returns>		
		public static Control GetUltimateParent(Control ofControl)
		{
			int left1 = 0;
			int top1 = 0;
			return GetUltimateParent(ofControl, out left1, out top1);
		}
		/// <summary>
		/// Get the control that's causing the given control to be drawn.
		/// 
		/// Assumes that the screen location is some added multiple of other position information.
		/// 
		/// Does not include the top/left coordinates ofControl.
		/// 
		/// </summary>
		/// <param name="ofControl"></param>
		/// <returns></returns>

		public static Control GetUltimateParent(Control ofControl, out int leftOffsetOfImmediateParentFromUltimateParent, out int topOffsetOfImmediateParentFromUltimateParent)
		{
			Control retVal = null;
			leftOffsetOfImmediateParentFromUltimateParent = 0;
			topOffsetOfImmediateParentFromUltimateParent = 0;

			if (ofControl != null)
			{
				// The walk starts at the parent, so ofControl's own Left and Top are never added.
				retVal = ofControl.Parent;

				// The offsets of each intermediate ancestor are summed, but not those of the
				// top-most ancestor itself. For example, a panel at (10,20) inside a group box at
				// (5,5) on a form returns the form with offsets 15 and 25. A control with no
				// parent returns null, and both offsets stay 0.
				while (retVal != null && retVal.Parent != null)
				{
					leftOffsetOfImmediateParentFromUltimateParent += retVal.Left;
					topOffsetOfImmediateParentFromUltimateParent+= retVal.Top;

					retVal = retVal.Parent;
				}

			}
			else
			{
				Logs.Dbg.Log(
					"ControlHelper",
					"GetUltimateParent",
					"No control provided"
					);

			}



			return retVal;
		}

		#endregion

	}
}
