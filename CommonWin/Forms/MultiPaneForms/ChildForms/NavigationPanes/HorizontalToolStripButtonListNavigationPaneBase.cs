/*
 * Turns each navigated item passed to InsertSelectionControlAt into a button of the horizontal
 * ToolStripButtonList that GetDominantToolStripButtonList returns. The button's title and image
 * come from the item, and the button also carries the item itself. The second constructor only
 * records the auto-load type.
 */
using Common.Logging;
using CommonWin.Controls;

namespace CommonWin.Forms.MultiPaneForms.ChildForms.NavigationPanes
    {
    /// <summary>
    /// Navigation pane showing its navigated items as buttons of a horizontal ToolStripButtonList.
    /// </summary>
    public class HorizontalToolStripButtonListNavigationPaneBase : HorizontalToolStripButtonListChildMultiPaneFormBase
        {
        public HorizontalToolStripButtonListNavigationPaneBase()
            {
            }

        public HorizontalToolStripButtonListNavigationPaneBase(NavigationPaneAutoLoadType autoLoadType)
            {
            AutoLoadType = autoLoadType;
            }

        /// <summary>
        /// Adds a button for the navigated item to the dominant ToolStripButtonList.
        /// </summary>
        protected override void InsertSelectionControlAt(object node, int index, IMultiPaneEntity navigatedItem)
            {
            // A null item or a missing button list goes to the debug log, and the null checks
            // below then skip the insert.
            Logs.Dbg.Log(navigatedItem, this, "InsertSelectionControlAt", "No navigated item provided");
            if (navigatedItem != null)
                {
                HorizontalToolStripButtonList htbl = GetDominantToolStripButtonList();
                Logs.Dbg.Log(htbl, this, "InsertSelectionControlAt", "No ToolStripButtonList found");
                if (htbl != null)
                    {
                    HorizontalToolStripButtonDescription des = new HorizontalToolStripButtonDescription(this,
                        navigatedItem.GetTitle(), navigatedItem.GetImageKey(), navigatedItem);
                    // A negative index appends the button at the end; any other index inserts it
                    // at that position, so index 0 puts it first.
                    if (index < 0)
                        htbl.Add(des);
                    else
                        htbl.Insert(des, index);
                    }
                }
            }
        }
    }
