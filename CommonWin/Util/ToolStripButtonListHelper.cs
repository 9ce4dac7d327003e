/*
 * Keeps the checked state of a toolbar's buttons consistent as buttons are added, inserted,
 * removed or selected. It works on the descriptor array that an IToolStripButtonList hands out
 * through GetButtonDescriptors and takes back through SetButtonDescriptors. Each change builds a
 * new array with ArrayHelper, stores it on the list, and then goes through MarkButtonAsCheckedAt,
 * which clears every other descriptor and leaves at most one checked. Lookups find a button by its
 * index in that array, by reference to its ToolStripButton or descriptor, or by its Tag, and
 * return -1 or null when nothing matches. Null arguments are written to the debug log and
 * otherwise ignored; none of them throws.
 */
using System;
using Common.Logging;
using Common.Util;
using CommonWin.Controls.Standard;
using System.Windows.Forms;
using CommonWin.Controls;
using CommonWin.Forms.MultiPaneForms.ChildForms;
using CommonWin.Forms.MultiPaneForms.MultiPaneSets;

namespace CommonWin.Util
{
	/// <summary>
	/// Summary description for ToolStripButtonListHelper.
	/// </summary>
	public class ToolStripButtonListHelper : HelperClassBase
	{
        /// <summary>
        /// Closes the on image clicked.
        /// </summary>
        /// <param name="buttonList">The button list.</param>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        public static void CloseOnImageClicked(IToolStripButtonList buttonList, ImageClickToolStripButton sender, EventArgs e) {
            // The button's Tag is handed to MultiPaneFormsHelper.CloseTagItem before the list is
            // checked, so a null buttonList still closes the tag and only skips removing the
            // button itself; a null sender does neither.
            if (sender != null) {
                MultiPaneFormsHelper.CloseTagItem(sender.Tag);
                if (buttonList != null) {
                    buttonList.Remove(sender);
                } else {
                    Logs.Dbg.Log("ToolStripButtonListHelper", "CloseOnImageClicked", "No buttonlist provided");
                }
            } else {
                Logs.Dbg.Log("ToolStripButtonListHelper", "CloseOnImageClicked", "No sender provided");
            }
        }

        /// <summary>
        /// Unchecks all buttons.
        /// </summary>
        /// <param name="buttonList">The button list.</param>
        public static void UnCheckAllButtons(IToolStripButtonList buttonList) {
            // Clears Checked on each non-null descriptor. A null descriptor array is skipped
            // without a log entry, while a null entry is logged with its index and the loop
            // carries on with the next one.
            if (buttonList != null) {
                ToolStripButtonDescriptionBase[] buttons = buttonList.GetButtonDescriptors();
                if (buttons != null) {
                    int ubound = buttons.Length;
                    for (int i = 0; i < ubound; i++)
                    {
                        ToolStripButtonDescriptionBase b = buttons[i];
                        if (b != null) {
                            b.Checked = false;
                        } else {
                            Logs.Dbg.Log("ToolStripButtonListHelper", "UnCheckAllButtons", "No descriptor at " + i);
                        }
                    }
                }
            } else {
                Logs.Dbg.Log("ToolStripButtonListHelper", "UnCheckAllButtons", "No buttonlist provided");
            }
        }

        /// <summary>
        /// Marks the button as checked at.
        /// </summary>
        /// <param name="buttonList">The button list.</param>
        /// <param name="position">The position.</param>
        public static void MarkButtonAsCheckedAt(IToolStripButtonList buttonList, int position) {
            if (buttonList != null) {
                ToolStripButtonDescriptionBase[] buttons = buttonList.GetButtonDescriptors();
                if (buttons != null) {
                    // Holds the descriptor found at position until the loop ends. It is checked
                    // only after every other descriptor has been cleared, so at most one ends up
                    // checked. Example: with four descriptors and position 2, indices 0, 1 and 3
                    // are set to false and index 2 to true; a position of -1 or 4 matches no index
                    // and so leaves every non-null descriptor unchecked.
                    ToolStripButtonDescriptionBase checkedButton = null;
                    int ubound = buttons.Length;
                    for (int i = 0; i < ubound; i++)
                    {
                        ToolStripButtonDescriptionBase b = buttons[i];
                        if (b != null) {
                            if (i == position) {
                                // The two tag types are tested one after the other because each
                                // exposes its own DontShowInNavigationControls flag; a Tag of any
                                // other type skips this step.
                                if (b.Tag != null) {
                                    if (b.Tag is ChildMultiPaneFormBase) {
                                        ChildMultiPaneFormBase mpf = (ChildMultiPaneFormBase)b.Tag;
                                        if (mpf.DontShowInNavigationControls) {
                                            b.Checked = false;
                                        }
                                    } else if (b.Tag is MultiPaneSetBase) {
                                        MultiPaneSetBase set = (MultiPaneSetBase)b.Tag;
                                        if (set.DontShowInNavigationControls) {
                                            b.Checked = false;
                                        }
                                    }
                                }
                                checkedButton = b;
                                // When the selected descriptor's Tag is a Control, it is brought
                                // to the front of its sibling controls, so selecting a button also
                                // raises whatever control it carries.
                                Object objTag = b.Tag;
                                if ((objTag != null) && (objTag is Control)) {
                                    ((Control)objTag).BringToFront();
                                }
                            } else {
                                b.Checked = false;
                            }
                        } else {
                            Logs.Dbg.Log("ToolStripButtonListHelper", "MarkButtonAsCheckedAt", "No descriptor at " + i);
                        }
                    }
                    // Stays null when position matched no non-null descriptor, in which case no
                    // descriptor is checked at all.
                    if (checkedButton != null) {
                        checkedButton.Checked = true;
                    }
                }
            } else {
                Logs.Dbg.Log("ToolStripButtonListHelper", "MarkButtonAsCheckedAt", "No buttonlist provided");
            }
        }

        /// <summary>
        /// Gets the position of checked button within.
        /// </summary>
        /// <param name="buttonList">The button list.</param>
        /// <returns></returns>
        public static int GetPositionOfCheckedButtonWithin(IToolStripButtonList buttonList) {
            // Reads Checked from the real ToolStripButton returned by GetActualButton, not from
            // the descriptor, and returns the first checked index. -1 means that no button is
            // checked, that the list or its array is null, or that no descriptor has an actual
            // button.
            int position = -1;
            if (buttonList != null) {
                ToolStripButtonDescriptionBase[] buttons = buttonList.GetButtonDescriptors();
                if (buttons != null) {
                    int ubound = buttons.Length;
                    for (int i = 0; i < ubound; i++)
                    {
                        ToolStripButtonDescriptionBase b = buttons[i];
                        if (b != null) {
                            // A descriptor whose actual button is null is passed over without a
                            // log entry, unlike a null descriptor.
                            ToolStripButton btn = b.GetActualButton();
                            if ((btn != null) && (btn.Checked)) {
                                position = i;
                                break;
                            }
                        } else {
                            Logs.Dbg.Log("ToolStripButtonListHelper", "GetPositionOfCheckedButtonWithin", "No descriptor at " + i);
                        }
                    }
                }
            } else {
                Logs.Dbg.Log("ToolStripButtonListHelper", "GetPositionOfCheckedButtonWithin", "No buttonlist provided");
            }
            return position;
        }

        /// <summary>
        /// Gets the position of button within.
        /// </summary>
        /// <param name="buttonList">The button list.</param>
        /// <param name="btn">The button.</param>
        /// <returns></returns>
        public static int GetPositionOfButtonWithin(IToolStripButtonList buttonList, ToolStripButton btn) {
            // Matches by reference against each descriptor's GetActualButton, so a different
            // ToolStripButton with the same text or Tag is not found. The result is the first
            // matching index, or -1 when the button is absent or an argument is null.
            int position = -1;
            if (buttonList != null) {
                if (btn != null) {
                    ToolStripButtonDescriptionBase[] buttons = buttonList.GetButtonDescriptors();
                    if (buttons != null) {
                        int ubound = buttons.Length;
                        for (int i = 0; i < ubound; i++)
                        {
                            ToolStripButtonDescriptionBase b = buttons[i];
                            if (b != null) {
                                if (btn == b.GetActualButton()) {
                                    position = i;
                                    break;
                                }
                            } else {
                                Logs.Dbg.Log("ToolStripButtonListHelper", "GetPositionOfButtonWithin", "No descriptor at " + i);
                            }
                        }
                    }
                } else {
                    Logs.Dbg.Log("ToolStripButtonListHelper", "GetPositionOfButtonWithin", "No button provided");
                }
            } else {
                Logs.Dbg.Log("ToolStripButtonListHelper", "GetPositionOfButtonWithin", "No buttonlist provided");
            }
            return position;
        }

        /// <summary>
        /// Gets the descriptor from button.
        /// </summary>
        /// <param name="buttonList">The button list.</param>
        /// <param name="btn">The button.</param>
        /// <returns></returns>
        public static ToolStripButtonDescriptionBase GetDescriptorFromButton(IToolStripButtonList buttonList, ToolStripButton btn) {
            // Runs the same reference search as the ToolStripButton overload of
            // GetPositionOfButtonWithin, but returns the matching descriptor itself instead of its
            // index, or null when none matches.
            ToolStripButtonDescriptionBase des = null;
            if (buttonList != null) {
                if (btn != null) {
                    ToolStripButtonDescriptionBase[] buttons = buttonList.GetButtonDescriptors();
                    if (buttons != null) {
                        int ubound = buttons.Length;
                        for (int i = 0; i < ubound; i++)
                        {
                            ToolStripButtonDescriptionBase b = buttons[i];
                            if (b != null) {
                                if (btn == b.GetActualButton()) {
                                    des = b;
                                    break;
                                }
                            } else {
                                Logs.Dbg.Log("ToolStripButtonListHelper", "GetDescriptorFromButton", "No descriptor at " + i);
                            }
                        }
                    }
                } else {
                    Logs.Dbg.Log("ToolStripButtonListHelper", "GetDescriptorFromButton", "No button provided");
                }
            } else {
                Logs.Dbg.Log("ToolStripButtonListHelper", "GetDescriptorFromButton", "No buttonlist provided");
            }
            return des;
        }

        /// <summary>
        /// Gets the button from a descriptor.
        /// </summary>
        /// <param name="descriptor">The descriptor.</param>
        /// <returns></returns>
        public static ToolStripButton GetButtonFrom(ToolStripButtonDescriptionBase descriptor) {
            // Returns null both for a null descriptor and for a descriptor with no actual button;
            // only the first case is logged.
            ToolStripButton btn = null;
            if (descriptor != null) {
                btn = descriptor.GetActualButton();
            } else {
                Logs.Dbg.Log("ToolStripButtonListHelper", "GetButtonFrom", "No descriptor provided");
            }
            return btn;
        }

        /// <summary>
        /// Marks the button as checked.
        /// </summary>
        /// <param name="buttonList">The button list.</param>
        /// <param name="button">The button.</param>
        public static void MarkButtonAsChecked(IToolStripButtonList buttonList, ToolStripButtonDescriptionBase button) {
            // Resolves the descriptor to its index first, because MarkButtonAsCheckedAt works by
            // position. A descriptor that is not in the list is ignored without a log entry and
            // leaves the current checked state as it was.
            if (buttonList != null) {
                if (button != null) {
                    int position = GetPositionOfButtonWithin(buttonList, button);
                    if (position >= 0) {
                        MarkButtonAsCheckedAt(buttonList, position);
                    }
                } else {
                    Logs.Dbg.Log("ToolStripButtonListHelper", "MarkButtonAsChecked", "No button provided");
                }
            } else {
                Logs.Dbg.Log("ToolStripButtonListHelper", "MarkButtonAsChecked", "No buttonlist provided");
            }
        }

        /// <summary>
        /// Marks the button as checked.
        /// </summary>
        /// <param name="buttonList">The button list.</param>
        /// <param name="button">The button.</param>
        public static void MarkButtonAsChecked(IToolStripButtonList buttonList, ToolStripButton button) {
            // Follows the same path as the descriptor overload, but the index is found by matching
            // the underlying ToolStripButton by reference.
            if (buttonList != null) {
                if (button != null) {
                    int position = GetPositionOfButtonWithin(buttonList, button);
                    if (position >= 0) {
                        MarkButtonAsCheckedAt(buttonList, position);
                    }
                } else {
                    Logs.Dbg.Log("ToolStripButtonListHelper", "MarkButtonAsChecked", "No button provided");
                }
            } else {
                Logs.Dbg.Log("ToolStripButtonListHelper", "MarkButtonAsChecked", "No buttonlist provided");
            }
        }

        /// <summary>
        /// Gets the position of button within.
        /// </summary>
        /// <param name="buttonList">The button list.</param>
        /// <param name="btn">The button.</param>
        /// <returns></returns>
        public static int GetPositionOfButtonWithin(IToolStripButtonList buttonList, ToolStripButtonDescriptionBase btn) {
            // Compares descriptors by reference, not by their buttons. AddButton and InsertButton
            // reach it through MarkButtonAsChecked, and the descriptor overload of RemoveButton
            // calls it directly.
            int position = -1;
            if (buttonList != null) {
                if (btn != null) {
                    ToolStripButtonDescriptionBase[] buttons = buttonList.GetButtonDescriptors();
                    if (buttons != null) {
                        int ubound = buttons.Length;
                        for (int i = 0; i < ubound; i++)
                        {
                            ToolStripButtonDescriptionBase b = buttons[i];
                            if (b != null) {
                                if (btn == b) {
                                    position = i;
                                    break;
                                }
                            } else {
                                Logs.Dbg.Log("ToolStripButtonListHelper", "GetPositionOfButtonWithin", "No descriptor at " + i);
                            }
                        }
                    }
                } else {
                    Logs.Dbg.Log("ToolStripButtonListHelper", "GetPositionOfButtonWithin", "No button provided");
                }
            } else {
                Logs.Dbg.Log("ToolStripButtonListHelper", "GetPositionOfButtonWithin", "No buttonlist provided");
            }
            return position;
        }

        /// <summary>
        /// Adds the button.
        /// </summary>
        /// <param name="buttonList">The button list.</param>
        /// <param name="button">The button.</param>
        public static void AddButton(IToolStripButtonList buttonList, ToolStripButtonDescriptionBase button) {
            if (buttonList != null) {
                if (button != null) {
                    ToolStripButtonDescriptionBase[] buttons = buttonList.GetButtonDescriptors();
                    // The element type passed to ArrayHelper follows the list's concrete type: a
                    // HorizontalToolStripButtonList gets a HorizontalToolStripButtonDescription
                    // array, and any other list gets a VerticalToolStripButtonDescription array.
                    if (buttonList is HorizontalToolStripButtonList) {
                        buttons = (HorizontalToolStripButtonDescription[])ArrayHelper.Append(buttons, button,typeof(HorizontalToolStripButtonDescription));
                    } else {
                        buttons = (VerticalToolStripButtonDescription[])ArrayHelper.Append(buttons, button,typeof(VerticalToolStripButtonDescription));
                    }
                    // The new array must be stored before the check step, because
                    // MarkButtonAsChecked reads the descriptors back from the list; in the other
                    // order the new descriptor would not be found and nothing would change.
                    buttonList.SetButtonDescriptors(buttons);
                    // The appended descriptor then becomes the checked one, and all others are
                    // cleared.
                    MarkButtonAsChecked(buttonList, button);
                } else {
                    Logs.Dbg.Log("ToolStripButtonListHelper", "AddButton", "No button provided");
                }
            } else {
                Logs.Dbg.Log("ToolStripButtonListHelper", "AddButton", "No buttonlist provided");
            }
        }

        /// <summary>
        /// Removes the button.
        /// </summary>
        /// <param name="buttonList">The button list.</param>
        /// <param name="button">The button.</param>
        public static void RemoveButton(IToolStripButtonList buttonList, ToolStripButton button) {
            if (buttonList != null) {
                if (button != null) {
                    // Converts the ToolStripButton to its descriptor. If the button is not in the
                    // list, the descriptor is null, and the other overload logs "No button
                    // provided" and changes nothing.
                    ToolStripButtonDescriptionBase des = GetDescriptorFromButton(buttonList, button);
                    RemoveButton(buttonList, des);
                } else {
                    Logs.Dbg.Log("ToolStripButtonListHelper", "RemoveButton", "No button provided");
                }
            } else {
                Logs.Dbg.Log("ToolStripButtonListHelper", "RemoveButton", "No buttonlist provided");
            }
        }

        /// <summary>
        /// Removes the button.
        /// </summary>
        /// <param name="buttonList">The button list.</param>
        /// <param name="button">The button.</param>
        public static void RemoveButton(IToolStripButtonList buttonList, ToolStripButtonDescriptionBase button) {
            if (buttonList != null) {
                if (button != null) {
                    // Both positions are taken before the array changes, because removal shifts
                    // the later indices and the removed descriptor can no longer be found
                    // afterwards.
                    int checkedPosition = GetPositionOfCheckedButtonWithin(buttonList);
                    int removedPosition = GetPositionOfButtonWithin(buttonList, button);
                    ToolStripButtonDescriptionBase[] buttons = buttonList.GetButtonDescriptors();
                    if (buttonList is HorizontalToolStripButtonList) {
                        buttons = (HorizontalToolStripButtonDescription[])ArrayHelper.RemoveElement(buttons, button,typeof(HorizontalToolStripButtonDescription));
                    } else {
                        buttons = (VerticalToolStripButtonDescription[])ArrayHelper.RemoveElement(buttons, button,typeof(VerticalToolStripButtonDescription));
                    }
                    buttonList.SetButtonDescriptors(buttons);
                    // Keeps the same button checked when one before it goes away. Example: with
                    // five buttons, checked at 3, removing index 1 gives a checked index of 2,
                    // which is the same descriptor in the shorter array. Removing the checked
                    // button itself keeps index 3, which now holds the button that followed it.
                    if ((removedPosition >= 0) && (removedPosition < checkedPosition)) {
                        checkedPosition--;
                    }
                    // If the adjusted index falls off the end, the last remaining button is
                    // checked instead. That happens when nothing was checked (-1) or when the last
                    // of five buttons (index 4) was checked and removed, leaving indices 0 to 3.
                    // When no buttons remain, nothing is checked.
                    if ((checkedPosition >= 0) && (checkedPosition < buttons.Length)) {
                        MarkButtonAsCheckedAt(buttonList, checkedPosition);
                    } else {
                        if (buttons.Length > 0) {
                            checkedPosition = buttons.Length - 1;
                            MarkButtonAsCheckedAt(buttonList, checkedPosition);
                        }
                    }
                } else {
                    Logs.Dbg.Log("ToolStripButtonListHelper", "RemoveButton", "No button provided");
                }
            } else {
                Logs.Dbg.Log("ToolStripButtonListHelper", "RemoveButton", "No buttonlist provided");
            }
        }

        /// <summary>
        /// Inserts the button.
        /// </summary>
        /// <param name="buttonList">The button list.</param>
        /// <param name="button">The button.</param>
        /// <param name="position">The position.</param>
        public static void InsertButton(IToolStripButtonList buttonList, ToolStripButtonDescriptionBase button, int position) {
            if (buttonList != null) {
                if (button != null) {
                    ToolStripButtonDescriptionBase[] buttons = buttonList.GetButtonDescriptors();
                    if (buttonList is HorizontalToolStripButtonList) {
                        // InsertElementAt takes the element type before the element, the reverse
                        // of the argument order that Append uses in AddButton.
                        buttons = (HorizontalToolStripButtonDescription[])ArrayHelper.InsertElementAt(buttons,typeof(HorizontalToolStripButtonDescription),button, position);
                    } else {
                        buttons = (VerticalToolStripButtonDescription[])ArrayHelper.InsertElementAt(buttons,typeof(VerticalToolStripButtonDescription), button, position);
                    }
                    buttonList.SetButtonDescriptors(buttons);
                    // As in AddButton, the inserted descriptor is checked only after the new array
                    // is stored on the list, and it becomes the selected button.
                    MarkButtonAsChecked(buttonList, button);
                } else {
                    Logs.Dbg.Log("ToolStripButtonListHelper", "InsertButton", "No button provided");
                }
            } else {
                Logs.Dbg.Log("ToolStripButtonListHelper", "InsertButton", "No buttonlist provided");
            }
        }

        /// <summary>
        /// Marks the button with tag value as checked.
        /// </summary>
        /// <param name="buttonList">The button list.</param>
        /// <param name="tagValue">The tag value.</param>
        public static void MarkButtonWithTagValueAsChecked(IToolStripButtonList buttonList, Object tagValue) {
            if (buttonList != null) {
                if (tagValue != null) {
                    // A tag that no button carries clears every check instead of keeping the old
                    // selection, so no stale button stays checked.
                    int pos = GetPositionOfButtonWithTagValue(buttonList, tagValue);
                    if (pos >= 0) {
                        MarkButtonAsCheckedAt(buttonList, pos);
                    } else {
                        UnCheckAllButtons(buttonList);
                    }
                } else {
                    Logs.Dbg.Log("ToolStripButtonListHelper", "MarkButtonWithTagValueAsChecked", "No tag value provided");
                }
            } else {
                Logs.Dbg.Log("ToolStripButtonListHelper", "MarkButtonWithTagValueAsChecked", "No buttonlist provided");
            }
        }

        /// <summary>
        /// Gets the position of button with tag value.
        /// </summary>
        /// <param name="buttonList">The button list.</param>
        /// <param name="tagValue">The tag value.</param>
        /// <returns></returns>
        public static int GetPositionOfButtonWithTagValue(IToolStripButtonList buttonList, Object tagValue) {
            int position = -1;
            if (buttonList != null) {
                if (tagValue != null) {
                    ToolStripButtonDescriptionBase[] buttons = buttonList.GetButtonDescriptors();
                    if (buttons != null) {
                        int ubound = buttons.Length;
                        for (int i = 0; i < ubound; i++)
                        {
                            ToolStripButtonDescriptionBase b = buttons[i];
                            if (b != null) {
                                ToolStripButton btn = b.GetActualButton();
                                // Compares the Tag of the real ToolStripButton with == on object,
                                // which is reference equality. A boxed number or a separate but
                                // equal string instance therefore never matches. The descriptor's
                                // own Tag is not consulted here.
                                if ((btn != null) && (btn.Tag == tagValue)) {
                                    position = i;
                                    break;
                                }
                            } else {
                                Logs.Dbg.Log("ToolStripButtonListHelper", "GetPositionOfButtonWithTagValue", "No descriptor at " + i);
                            }
                        }
                    }
                } else {
                    Logs.Dbg.Log("ToolStripButtonListHelper", "GetPositionOfButtonWithTagValue", "No tag value provided");
                }
            } else {
                Logs.Dbg.Log("ToolStripButtonListHelper", "GetPositionOfButtonWithTagValue", "No buttonlist provided");
            }
            return position;
        }

        /// <summary>
        /// Gets the checked descriptor.
        /// </summary>
        /// <param name="buttonList">The button list.</param>
        /// <returns></returns>
        public static ToolStripButtonDescriptionBase GetCheckedDescriptor(IToolStripButtonList buttonList) {
            // Reads the descriptor's Checked flag, unlike GetPositionOfCheckedButtonWithin, which
            // reads the ToolStripButton's. It returns the first checked descriptor found, or null.
            ToolStripButtonDescriptionBase checkedDescriptor = null;
            if (buttonList != null) {
                ToolStripButtonDescriptionBase[] buttons = buttonList.GetButtonDescriptors();
                if (buttons != null) {
                    int ubound = buttons.Length;
                    for (int i = 0; i < ubound; i++)
                    {
                        ToolStripButtonDescriptionBase b = buttons[i];
                        if (b != null) {
                            if (b.Checked) {
                                checkedDescriptor = b;
                                break;
                            }
                        } else {
                            Logs.Dbg.Log("ToolStripButtonListHelper", "GetCheckedDescriptor", "No descriptor at " + i);
                        }
                    }
                }
            } else {
                Logs.Dbg.Log("ToolStripButtonListHelper", "GetCheckedDescriptor", "No button list provided");
            }
            return checkedDescriptor;
        }

        /// <summary>
        /// Gets the descriptors with tags of type.
        /// </summary>
        /// <param name="buttonList">The button list.</param>
        /// <param name="typeToLookFor">The type to look for.</param>
        /// <returns></returns>
        public static ToolStripButtonDescriptionBase[] GetDescriptorsWithTagsOfType(IToolStripButtonList buttonList, Type typeToLookFor) {
            // Starts null and is replaced by the array that ArrayHelper.Append returns on each
            // match, so when no tag matches, or an argument is null, the caller gets null rather
            // than an empty array.
            ToolStripButtonDescriptionBase[] buttonsFound = null;
            if (buttonList != null) {
                if (typeToLookFor != null) {
                    ToolStripButtonDescriptionBase[] buttons = buttonList.GetButtonDescriptors();
                    if (buttons != null) {
                        int ubound = buttons.Length;
                        for (int i = 0; i < ubound; i++)
                        {
                            ToolStripButtonDescriptionBase b = buttons[i];
                            if (b != null) {
                                // Tests the descriptor's Tag, not the ToolStripButton's, with
                                // TypeHelper.IsTypeOf; descriptors without a Tag are skipped.
                                if ((b.Tag != null) && (TypeHelper.IsTypeOf(b.Tag,typeToLookFor))) {
                                    buttonsFound = (ToolStripButtonDescriptionBase[])ArrayHelper.Append(buttonsFound,b,typeof(ToolStripButtonDescriptionBase));
                                }
                            } else {
                                Logs.Dbg.Log("ToolStripButtonListHelper", "GetDescriptorsWithTagsOfType", "No descriptor at " + i);
                            }
                        }
                    }
                } else {
                    Logs.Dbg.Log("ToolStripButtonListHelper", "GetDescriptorsWithTagsOfType", "No type provided");
                }
            } else {
                Logs.Dbg.Log("ToolStripButtonListHelper", "GetButtonsWithTagsOfType", "No button list provided");
            }
            return buttonsFound;
        }

        /// <summary>
        /// Gets the tag values of type.
        /// </summary>
        /// <param name="buttonList">The button list.</param>
        /// <param name="typeToLookFor">The type to look for.</param>
        /// <returns></returns>
        public static Object[] GetTagValuesOfType(IToolStripButtonList buttonList, Type typeToLookFor) {
            // Runs the same scan as GetDescriptorsWithTagsOfType, but collects the Tag objects
            // themselves in list order. It returns null when nothing matches or an argument is
            // null.
            Object[] ojsFound = null;
            if (buttonList != null) {
                if (typeToLookFor != null) {
                    ToolStripButtonDescriptionBase[] buttons = buttonList.GetButtonDescriptors();
                    if (buttons != null) {
                        int ubound = buttons.Length;
                        for (int i = 0; i < ubound; i++)
                        {
                            ToolStripButtonDescriptionBase b = buttons[i];
                            if (b != null) {
                                if ((b.Tag != null) && (TypeHelper.IsTypeOf(b.Tag,typeToLookFor))) {
                                    ojsFound = (Object[])ArrayHelper.Append(ojsFound, b.Tag,typeof(Object));
                                }
                            } else {
                                Logs.Dbg.Log("ToolStripButtonListHelper", "GetTagValuesOfType", "No descriptor at " + i);
                            }
                        }
                    }
                } else {
                    Logs.Dbg.Log("ToolStripButtonListHelper", "GetTagValuesOfType", "No type provided");
                }
            } else {
                Logs.Dbg.Log("ToolStripButtonListHelper", "GetTagValuesOfType", "No button list provided");
            }
            return ojsFound;
        }
    }
}
