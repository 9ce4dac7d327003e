/*
 * Reads five application settings, one per log (Lg, Wrn, Err, Dbg and Trc). For each setting
 * holding a non-empty path, it adds a formatter to the matching log, wrapping a
 * HierarchyByDateFileLogWriter split by year, month and day. This runs as the override of the base
 * initializer's normal-logging step.
 */
namespace CommonWin.Initializers
{
  using Common.Util;
  using Common.Logging;
  using Common.Initializers;
  using Common.Logging.LogFormatters;
  using Common.Logging.LogWriters;

    public class ApplicationSettingsWinSolutionInitializer : WinSolutionInitializer
    {
        /// <summary>
        /// These constants are the keys looked up in application settings, not file paths; the
        /// setting's value is the path.
        /// </summary>
        private const string LG_LOG_FILEPATH = "LgLogFilePath";
        private const string WRN_LOG_FILEPATH = "WrnLogFilePath";
        private const string ERR_LOG_FILEPATH = "ErrLogFilePath";
        private const string DBG_LOG_FILEPATH = "DbgLogFilePath";
        private const string TRC_LOG_FILEPATH = "TrcLogFilePath";

    /// <summary>
    /// The design-mode flag is passed straight to the base initializer.
    /// </summary>
    public ApplicationSettingsWinSolutionInitializer(bool isInDesignMode) : 
                                                                       base(isInDesignMode)
    {
    }

    /// <summary>
    /// Each log is set up on its own, so an empty or missing setting leaves only that log without a
    /// file writer and the rest still get theirs.
    /// </summary>
    protected override void IntializeNormalLogging()
    {
      string newLgFilePath = CommonData.Util.ApplicationSettingsHelper.GetAppSettingsPropertyString(LG_LOG_FILEPATH);
      if (!EmptyObject(newLgFilePath))
      {
        // The second writer argument is the file extension, fixed here to "Log" for every log,
        // with the same day-level split.
        Logs.Lg.AddFormatter(new DomainUserNameLogNameDateTimeLogFormatter(
                  new HierarchyByDateFileLogWriter(newLgFilePath, "Log", SplitPathCategory.BY_YEAR_AND_MONTH_AND_DAY)));
      }

      string newWrnFilePath = CommonData.Util.ApplicationSettingsHelper.GetAppSettingsPropertyString(WRN_LOG_FILEPATH);
      if (!EmptyObject(newWrnFilePath))
      {
        Logs.Wrn.AddFormatter(new DomainUserNameLogNameDateTimeLogFormatter(
                  new HierarchyByDateFileLogWriter(newWrnFilePath, "Log", SplitPathCategory.BY_YEAR_AND_MONTH_AND_DAY)));
      }

      string newErrFilePath = CommonData.Util.ApplicationSettingsHelper.GetAppSettingsPropertyString(ERR_LOG_FILEPATH);
      if (!EmptyObject(newErrFilePath))
      {
        Logs.Err.AddFormatter(new DomainUserNameLogNameDateTimeLogFormatter(
                     new HierarchyByDateFileLogWriter(newErrFilePath,
                               "Log", SplitPathCategory.BY_YEAR_AND_MONTH_AND_DAY)));
      }

      string newDbgFilePath = CommonData.Util.ApplicationSettingsHelper.GetAppSettingsPropertyString(DBG_LOG_FILEPATH);
      if (!EmptyObject(newDbgFilePath))
      {
        Logs.Dbg.AddFormatter(new DomainUserNameLogNameDateTimeLogFormatter(
              new HierarchyByDateFileLogWriter(newDbgFilePath,
                                  "Log", SplitPathCategory.BY_YEAR_AND_MONTH_AND_DAY)));
      }

      string newTrcFilePath = CommonData.Util.ApplicationSettingsHelper.GetAppSettingsPropertyString(TRC_LOG_FILEPATH);
      if (!EmptyObject(newTrcFilePath))
      {
        Logs.Trc.AddFormatter(new DomainUserNameLogNameDateTimeLogFormatter(
                   new HierarchyByDateFileLogWriter(newTrcFilePath,
                                   "Log", SplitPathCategory.BY_YEAR_AND_MONTH_AND_DAY)));
      }
    }
    }
}
