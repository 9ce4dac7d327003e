/*
 * Static helpers for closing, listing, locating and navigating to the parts of a multi-pane
 * window: child pane forms, multi-pane sets, panels and user controls. Objects arrive untyped,
 * such as a control's Tag, and are dispatched by runtime type checks in a fixed order. Navigation
 * makes the owning child pane dominant and either pushes a form onto FormsNavigationManager or
 * shows the control on top, and the ancestor walks let a nested control find the child or parent
 * multi-pane form holding it. Missing input is written to the debug log.
 */
using System.Windows.Forms;
using CommonWin.Forms.MultiPaneForms.ChildForms;
using CommonWin.Forms.MultiPaneForms.ParentForms;
using CommonWin.Controls.Standard;
using CommonWin.Forms.MultiPaneForms.MultiPaneSets;
using CommonWin.Navigation;
using Common.Logging;
using Common.Util;

namespace CommonWin.Util
    {
    /// <summary>
    /// Summary description for MultiPaneFormsHelper.
    /// </summary>
    public class MultiPaneFormsHelper : HelperClassBase
        {
        public static void CloseTagItem(object tagValue)
            {
            // Checks run in order and the first match returns; a child pane is hidden, closed and
            // disposed, a set removes itself from its parent, and panels are hidden and disposed.
            if (tagValue is ChildMultiPaneFormBase)
                {
                ChildMultiPaneFormBase frm = (ChildMultiPaneFormBase)tagValue;
                frm.Visible = false;
                frm.Close();
                frm.Dispose();
                return;
                }
            if (tagValue is MultiPaneSetBase)
                {
                MultiPaneSetBase cont = (MultiPaneSetBase)tagValue;
                cont.RemoveFromParent();
                return;
                }
            if (tagValue is PanelBase)
                {
                PanelBase pnl = (PanelBase)tagValue;
                pnl.Visible = false;
                pnl.Dispose();
                return;
                }
            if (tagValue is Panel)
                {
                Panel pnl = (Panel)tagValue;
                pnl.Visible = false;
                pnl.Dispose();
                return;
                }

            // Reached for null and for any unlisted type; nothing is closed in that case.
            Logs.Dbg.Log("MultiPaneFormsHelper", "CloseTagItem", "Unknown tag value type: " + ShortClassName(tagValue));
            }

        public static ChildMultiPaneFormBase[] GetChildPanesFrom(ParentMultiPaneFormBase parentForm)
            {
            // Stays null, not an empty array, when there is no MDI parent or no child is a
            // ChildMultiPaneFormBase, so callers must check for null.
            ChildMultiPaneFormBase[] children = null;

            if (parentForm != null && parentForm.IsMdiContainer)
                {
                Form[] theChildren = parentForm.MdiChildren;
                if (theChildren != null)
                    {
                    foreach (Form fm in theChildren)
                        {
                        // MDI children of other form types are skipped, and matches keep the
                        // MdiChildren order.
                        if (fm is ChildMultiPaneFormBase)
                            children = (ChildMultiPaneFormBase[])Common.Util.ArrayHelper.Append(children, fm, typeof(ChildMultiPaneFormBase));
                        }
                    }
                }
            else
                Logs.Dbg.Log("FormHelper", "GetChildPanesFrom", "No parent form provided (or parent isn't an MDI parent form)");

            return children;
            }

        public static string[] GetChildPaneTitlesFrom(ParentMultiPaneFormBase parentForm)
            {
            string[] titles = null;

            // A non-MDI parent form is logged inside GetChildPanesFrom and here just yields null.
            if (parentForm != null)
                {
                ChildMultiPaneFormBase[] children = GetChildPanesFrom(parentForm);
                if (children != null)
                    {
                    string newTitle;
                    foreach (ChildMultiPaneFormBase fm in children)
                        {
                        newTitle = fm.Text;
                        // Titles line up one-to-one with the panes returned by GetChildPanesFrom,
                        // so a title's index identifies its pane.
                        titles = Common.Util.StringArrayHelper.Append(titles, newTitle);
                        }
                    }
                }
            else
                Logs.Dbg.Log("FormHelper", "GetChildPaneTitlesFrom", "No parent form provided");

            return titles;
            }

        public static void NavigateToTagItem(object tagItem)
            {
            if (tagItem != null)
                {
                // A non-null tag that matches none of the four types is ignored without a log
                // entry.
                if (tagItem is ChildMultiPaneFormBase)
                    {
                    ChildMultiPaneFormBase multiPaneForm = (ChildMultiPaneFormBase)tagItem;
                    multiPaneForm.SetMultiPaneDominance(true);
                    FormsNavigationManager.Push(multiPaneForm);
                    }
                else if (tagItem is MultiPaneSetBase)
                    {
                    MultiPaneSetBase multiPaneSet = (MultiPaneSetBase)tagItem;
                    multiPaneSet.SetMultiPaneDominance(true);
                    // For a set, the set is made dominant but the form pushed is its dominant
                    // pane, not the set itself.
                    FormsNavigationManager.Push(multiPaneSet.DominantPane());
                    }   
                else if (tagItem is Panel)
                    {
                    Panel pnl = (Panel)tagItem;
                    // Controls are not pushed for navigation; instead their nearest enclosing
                    // child pane form, if any, becomes dominant and the control is shown above its
                    // siblings.
                    ChildMultiPaneFormBase parent = MultiPaneFormsHelper.GetMultiPaneFormParent(pnl);
                    if (parent != null)
                        parent.SetMultiPaneDominance(true);
                    pnl.Show();
                    pnl.BringToFront();
                    }
                else if (tagItem is UserControl)
                    {
                    UserControl ctl = (UserControl)tagItem;
                    ChildMultiPaneFormBase parent = MultiPaneFormsHelper.GetMultiPaneFormParent(ctl);
                    if (parent != null)
                        parent.SetMultiPaneDominance(true);
                    ctl.Show();
                    ctl.BringToFront();
                    }
                }
            else
                Logs.Dbg.Log("MultiPaneFormsHelper", "NavigateToTagItem", "No tag item provided");
            }

        public static ChildMultiPaneFormBase GetMultiPaneFormParent(Control ctl)
            {
            ChildMultiPaneFormBase parent = null;
            if (ctl != null)
                {
                // The walk starts at the parent, so a ChildMultiPaneFormBase passed in yields its
                // enclosing one rather than itself; the nearest match up the chain wins, and null
                // means no ancestor matched.
                for (Control c = ctl.Parent; c != null; c = c.Parent)
                    {
                    if (c is ChildMultiPaneFormBase)
                        {
                        parent = (ChildMultiPaneFormBase)c;
                        break;
                        }
                    }
                }
            return parent;
            } // end of GetMultiPaneFormParent()

        public static ParentMultiPaneFormBase GetParentMultiPaneFormFor(Control ctl)
            {
            ParentMultiPaneFormBase parent = null;
            if (ctl != null)
                {
                // Same upward walk as GetMultiPaneFormParent, stopping at the nearest
                // ParentMultiPaneFormBase.
                for (Control c = ctl.Parent; c != null; c = c.Parent)
                    {
                    if (c is ParentMultiPaneFormBase)
                        {
                        parent = (ParentMultiPaneFormBase)c;
                        break;
                        }
                    }
                }
            return parent;
            } // end of GetParentMultiPaneFormFor()
        } // end of class MultiPaneFormsHelper
    } // end of namespace CommonWin.Util
