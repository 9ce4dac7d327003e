/*
 * Button that launches an external program with the configured path and parameters each time it is
 * clicked, after the base click handling has run. When ProcessHelper reports that the launch
 * failed, the exception it returned through the ref argument is logged as an error.
 */
using System;
using System.Windows.Forms;
using CommonWin.Controls.Standard;
using Common.Util;
using Common.Exceptions;

namespace CommonWin.Controls
{
    public class ExecuteProgramButton : CommonWin.Controls.Standard.ButtonBase
    {
        private string m_programFilePath;
        private string m_programParameters;

        public ExecuteProgramButton() : base()
        {
        }

        public string ProgramFilePath
        {
            get { return HelperClassBase.NewString(m_programFilePath); }
            set { m_programFilePath = HelperClassBase.NewString(value); }
        }

        public string ProgramParameters
        {
            get { return HelperClassBase.NewString(m_programParameters); }
            set { m_programParameters = HelperClassBase.NewString(value); }
        }

        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);

            Exception ex = null;
            // ex stays null unless ProcessHelper sets it, and it is read only when executed is
            // false.
            bool executed = ProcessHelper.ExecuteProcess(ProgramFilePath, ProgramParameters, ref ex);

            if (!executed)
            {
                LoggingHelper.DoublyLogExceptionError(this, "OnClick", ex);
            }
        }
    }
}
