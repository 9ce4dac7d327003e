/*
 * A link label that, when clicked anywhere on it, asks ProcessHelper to open the stored URL in a
 * browser, and logs an error naming the URL if that call reports failure.
 */
using System;
using System.Windows.Forms;
using Common.Logging;
using CommonWin.ColorSets;
using CommonWin.Controls.Standard;
using CommonWin.Util;

namespace CommonWin.Controls
{
    public class ExecuteUrlLinkLabel : LinkLabelBase
    {
        private string m_url = null;

        public ExecuteUrlLinkLabel()
        {

        }

        #region Public properties

        public string URL
        {
            get { return Common.Util.HelperClassBase.NewString(m_url); }
            set { m_url = Common.Util.HelperClassBase.NewString(value); }
        }

        #endregion Public properties

        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);

            // This runs after base.OnClick, so Click handlers fire before the browser launch. A
            // false result leads to the error log below.
            bool success = Common.Util.ProcessHelper.ExecuteBrowserProcess(m_url);

            if (!success) Common.Util.LoggingHelper.DoublyLogError(this, "OnClick", "Failed to display '" + m_url + "'");
        }

    }
}
