using Common.Util;
using CommonWin.Controls.Standard;
using System;


namespace CommonWin.Controls
{
	/// <summary>
	/// Implements a button that opens a URL in the browser
	/// </summary>
	public class ExecuteUrlButton : ButtonBase
	{
		#region Constructors

		/// <summary>
		/// Basic constructor
		/// </summary>
		public ExecuteUrlButton()
		{
		}

		#endregion


		#region Attributes

		private string m_url;

		#endregion


        #region Attribute Methods

        /// <summary>
        /// Gets/Sets the url
        /// </summary>
        public string URL
        {
            get { return HelperClassBase.NewString(m_url); }
            set { m_url = HelperClassBase.NewString(value); }
        }

        #endregion


		#region Methods

		/// <summary>
		/// Called when the button gets clicked
		/// </summary>
		/// <param name="e"></param>
		protected override void OnClick(EventArgs e)
		{
			// Click handlers run before the URL is read, so a handler that changes URL changes
			// what gets opened.
			base.OnClick(e);

			// Execute the browser 
			bool result = ProcessHelper.ExecuteBrowserProcess(m_url);
			if (!result)
			{
				// A false result is only logged, with the URL included, and nothing is raised to
				// the caller.
				LoggingHelper.DoublyLogError(this, "OnClick", "Failed to display '" + m_url + "'");
			}
		}
        #endregion
    }
}
