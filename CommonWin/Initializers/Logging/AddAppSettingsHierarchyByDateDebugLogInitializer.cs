/*
 * Attaches a file log to the debug log instance. The base path is read from the "DbgLogFilePath"
 * application setting. The formatter wraps a writer that builds a by-date file hierarchy, using
 * the extension and split category passed to the constructor.
 */
#region Using Directives


using Common.Util;
using Common.Logging.Logs;
using Common.Initializers.Logging;
using Common.Logging.LogWriters;
using Common.Logging.LogFormatters;
using CommonWin.Util;
using CommonData.Util;

#endregion // Using Directives

namespace CommonWin.Initializers.Logging
{
	public class AddAppSettingsHierarchyByDateDebugLogInitializer : AddFileLogInitializerBase
	{
		#region Constants

		private const string LOG_FILEPATH = "DbgLogFilePath";

		#endregion // Constants

		#region Constructors

		/// <summary>
		/// The debug log singleton from Dbg.GetInstance is the log this initializer adds to.
		/// </summary>
		public AddAppSettingsHierarchyByDateDebugLogInitializer(SplitPathCategory category, string fileExtension) : base(Dbg.GetInstance())
		{
			m_category = category;
			m_extension = base.NewString(fileExtension);
		}

		#endregion // Constructors

		#region Overridden Methods

		protected override ILogFormatter GetNewFormatter()
		{
			ILogFormatter formatter = null;
			// If the setting is missing or empty, null is returned and no file writer is built.
			string s = ApplicationSettingsHelper.GetAppSettingsPropertyString(LOG_FILEPATH);
			if(!base.EmptyObject(s))
			{
				formatter = new DomainUserNameLogNameDateTimeLogFormatter(new HierarchyByDateFileLogWriter(s, m_extension, m_category));
			}
			return formatter;
		}
		#endregion // Overridden Methods

		#region Attributes

		private SplitPathCategory m_category;
		private string m_extension;

		#endregion // Attributes
	}
}
