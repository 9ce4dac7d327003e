/*
 * Supplies the formatter that the file-log initializer base attaches to the error log. It reads
 * the ErrLogFilePath setting and, if that is non-empty, wraps a date-hierarchy file writer using
 * the split category and extension given to the constructor.
 */
namespace CommonWin.Initializers.Logging
{
  using Common.Util;
  using Common.Logging;
  using Common.Initializers.Logging;
  using Common.Logging.LogFormatters;
  using Common.Logging.LogWriters;

    public class AddAppSettingsHierarchyByDateErrorLogInitializer : AddFileLogInitializerBase
    {
        private const string LOG_FILEPATH = "ErrLogFilePath";

        private SplitPathCategory m_category;
        private string m_extension;

    /// <summary>
    /// Passing Logs.Err.GetInstance() to the base ties this initializer to the error log.
    /// </summary>
    public AddAppSettingsHierarchyByDateErrorLogInitializer(SplitPathCategory category, 
                                                                              string fileExtension) : 
                                                                           base(Logs.Err.GetInstance())
    {
      m_category = category;
      m_extension = NewString(fileExtension);
    }

    protected override ILogFormatter GetNewFormatter()
    {
      // Stays null when the setting is empty, so no formatter is returned.
      ILogFormatter formatter = null;

      string newFile = CommonData.Util.ApplicationSettingsHelper.GetAppSettingsPropertyString(LOG_FILEPATH);
      if (!EmptyObject(newFile))
      {
        formatter = new DomainUserNameLogNameDateTimeLogFormatter(
                                                         new HierarchyByDateFileLogWriter(newFile,
                                                                                      m_extension,
                                                                                        m_category));
      }

      return formatter;
    }
    }
}
