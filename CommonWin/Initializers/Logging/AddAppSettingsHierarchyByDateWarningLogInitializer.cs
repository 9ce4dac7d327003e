using Common.Util;
using Common.Logging;
using Common.Logging.LogFormatters;
using Common.Logging.LogWriters;
using Common.Initializers.Logging;

using CommonWin.Util;
using CommonData.Util;


namespace CommonWin.Initializers.Logging
{
	/// <summary>
	/// Initializes and/or adds to our debug log so it logs to a file by user name
	/// with creation date/time, line number, object and method as our initialization.
	/// </summary>
	public class AddAppSettingsHierarchyByDateWarningLogInitializer : AddFileLogInitializerBase
	{
		/// <summary>
		/// Key for the warning log, the same one ApplicationSettingsWinSolutionInitializer reads.
		/// This class feeds Logs.Wrn.
		/// </summary>
		private const string LOG_FILEPATH			= "WrnLogFilePath";

		private SplitPathCategory	m_category;
		private string				m_extension;


		/// <summary>
		/// Sets the application defaults for the specified hierarchy and file extension.
		/// Note, date/time will also be used to have a hierarchy of information in the log
		/// file location.
		/// </summary>
		/// <param name="category">Category of path to split into directories.</param>
		/// <param name="fileExtension">Extension of the log file (for example, ".log").</param>
		/// <example>
		/// <code>
		/// AddAppSettingsHierarchyByDateWarningLogInitializer ini = new AddAppSettingsHierarchyByDateWarningLogInitializer
		/// (
		///		SplitPathCategory.Application,
		///		".log"
		/// );
		/// </code>
		/// </example>
		public AddAppSettingsHierarchyByDateWarningLogInitializer( SplitPathCategory category, string fileExtension )
			: base( Logs.Wrn.GetInstance() )
		{
			// Category and extension are fixed at construction. Only the path comes from the
			// settings, read each time a formatter is made.
			m_category	= category;
			m_extension	= NewString( fileExtension );
		}


		/// <summary>
		/// Return the formatter to use for logging.
		/// </summary>
		/// <returns><see cref="ILogFormatter"/> to use.</returns>
		protected override ILogFormatter GetNewFormatter()
		{
			ILogFormatter returnValue = null;

			// check for our enabler
			string logFilePath = ApplicationSettingsHelper.GetAppSettingsPropertyString( LOG_FILEPATH );

			// An empty setting yields null, so the warning log gets no file writer from this
			// class.
			if ( !EmptyObject( logFilePath ) )
			{
				// our identifier is there so setting up logging
				returnValue = new DomainUserNameLogNameDateTimeLogFormatter
				(
					new HierarchyByDateFileLogWriter
					(
						logFilePath,
						m_extension,
						m_category
					)
				);
			}

			return returnValue;
		}
	}
}
