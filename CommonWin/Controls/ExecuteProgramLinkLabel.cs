/*
 * A link label that launches a program when clicked. The program path and its parameters are set
 * through two properties, and a launch that fails is logged.
 */
#region Using Directives

using System;
using System.Windows.Forms;
using Common.Util;

#endregion // Using Directives

namespace CommonWin.Controls
{
	public class ExecuteProgramLinkLabel : Standard.LinkLabelBase
	{
		#region Constructors

		public ExecuteProgramLinkLabel() { }

        #endregion // Constructors

        #region Properties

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

        #endregion // Properties

		#region Overridden Methods

		protected override void OnClick(EventArgs e)
		{
			// The base click runs first, so Click subscribers are notified before the program is
			// started.
			base.OnClick (e);
			Exception ex = null;
			// ProcessHelper reports success as its return value and may hand back the failure
			// through ex, which is passed to the logger when the launch fails.
			bool b = ProcessHelper.ExecuteProcess(this.ProgramFilePath, this.ProgramParameters, ref ex);
			if(!b) LoggingHelper.DoublyLogExceptionError(this, "OnClick", ex);
		}
		#endregion // Overridden Methods

		private System.String m_programFilePath;
		private System.String m_programParameters;
	}
}
