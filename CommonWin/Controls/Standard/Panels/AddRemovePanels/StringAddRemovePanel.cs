/*
 * Add/remove panel for strings that either passes the given default items to the base or uses the
 * base's parameterless constructor.
 */
using Common.Util;

namespace CommonWin.Controls.Standard.Panels.AddRemovePanels
{
    public class StringAddRemovePanel : AddRemovePanelBase
    {
        public StringAddRemovePanel(string[] defaultItems) : base(defaultItems)
        {
        }

        public StringAddRemovePanel()
        {
        }
    }
}
