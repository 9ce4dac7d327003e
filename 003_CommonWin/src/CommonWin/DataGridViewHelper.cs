namespace CommonWin.Util
{
    using System.Windows.Forms;

    using Common;
    using Common.Util;
    using Common.Logging;
    using Common.Logging.Excp;

    public class DataGridViewHelper : Common.Util.HelperClassBase
    {
    }
}
