/*
 * Builds the formatter for the Lg instance given to the base initializer: it reads the
 * LgLogFilePath application setting and, if EmptyObject does not reject it, wraps a
 * HierarchyByDateFileLogWriter on that path using the stored category and extension.
 */
using System;

using Common.Initializers.Logging;
using Common.Logging.LogFormatters;
using Common.Logging.LogWriters;
using Common.Logging.Logs;
using Common.Util;

using CommonWin.Util;
using CommonData.Util;

namespace CommonWin.Initializers.Logging
{
	public class AddAppSettingsHierarchyByDateNormalLogInitializer : AddFileLogInitializerBase
	{
		private const string LOG_FILEPATH = "LgLogFilePath";

		private SplitPathCategory m_category;
		private String m_extension;

		public AddAppSettingsHierarchyByDateNormalLogInitializer(SplitPathCategory category, String fileExtension)
			: base(Lg.GetInstance())
		{
			m_category = category;
			m_extension = NewString(fileExtension);
		}

		protected override ILogFormatter GetNewFormatter()
		{
			ILogFormatter rslt = null;

			String logFilePath = ApplicationSettingsHelper.GetAppSettingsPropertyString(LOG_FILEPATH);
			// With no usable path, GetNewFormatter returns null.
			if (!EmptyObject(logFilePath))
			{
				rslt = new DomainUserNameLogNameDateTimeLogFormatter( new HierarchyByDateFileLogWriter(logFilePath, m_extension, m_category));
			}

			return rslt;
		}
	}
}
