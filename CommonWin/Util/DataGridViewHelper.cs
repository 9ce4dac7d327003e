/*
 * Declares a helper class with no members beyond those HelperClassBase provides.
 */
namespace CommonWin.Util
{
    using System.Windows.Forms;

    using Common;
    using Common.Util;
    using Common.Logging;

    public class DataGridViewHelper : Common.Util.HelperClassBase
    {
    }
}
