namespace CommonWin.Initializers
{
  using Common.Util;
  using Common.Network;
  using Common.Logging;
  using Common.Initializers;
  using Common.Logging.Excp;
  using Common.Logging.Data;
  using Common.Logging.Criteria;
  using Common.Logging.LogFormatters;
  using Common.Logging.LogWriters;

    public class ApplicationSettingsWinSolutionInitializer : WinSolutionInitializer
    {
        private const string LG_LOG_FILEPATH = "LgLogFilePath";
        private const string WRN_LOG_FILEPATH = "WrnLogFilePath";
        private const string ERR_LOG_FILEPATH = "ErrLogFilePath";
        private const string DBG_LOG_FILEPATH = "DbgLogFilePath";
        private const string TRC_LOG_FILEPATH = "TrcLogFilePath";

    public ApplicationSettingsWinSolutionInitializer(bool isInDesignMode) : 
                                                                       base(isInDesignMode)
    {
    }

    protected override void IntializeNormalLogging()
    {
      string newLgFilePath = CommonWin.Util.ApplicationSettingsHelper.GetAppSettingsPropertyString(LG_LOG_FILEPATH);
      if (!EmptyObject(newLgFilePath))
      {
        Logs.Lg.AddFormatter(new DomainUserNameLogNameDateTimeLogFormatter(
                  new HierarchyByDateFileLogWriter(newLgFilePath, "Log", SplitPathCategory.Application)));
      }

      string newWrnFilePath = CommonWin.Util.ApplicationSettingsHelper.GetAppSettingsPropertyString(WRN_LOG_FILEPATH);
      if (!EmptyObject(newWrnFilePath))
      {
        Logs.Wrn.AddFormatter(new DomainUserNameLogNameDateTimeLogFormatter(
                  new HierarchyByDateFileLogWriter(newWrnFilePath, "Log", SplitPathCategory.Application)));
      }

      string newErrFilePath = CommonWin.Util.ApplicationSettingsHelper.GetAppSettingsPropertyString(ERR_LOG_FILEPATH);
      if (!EmptyObject(newErrFilePath))
      {
        Logs.Err.AddFormatter(new DomainUserNameLogNameDateTimeLogFormatter(
                     new HierarchyByDateFileLogWriter(newErrFilePath,
                               "Log", SplitPathCategory.Application)));
      }

      string newDbgFilePath = CommonWin.Util.ApplicationSettingsHelper.GetAppSettingsPropertyString(DBG_LOG_FILEPATH);
      if (!EmptyObject(newDbgFilePath))
      {
        Logs.Dbg.AddFormatter(new DomainUserNameLogNameDateTimeLogFormatter(
              new HierarchyByDateFileLogWriter(newDbgFilePath,
                                  "Log", SplitPathCategory.Application)));
      }

      string newTrcFilePath = CommonWin.Util.ApplicationSettingsHelper.GetAppSettingsPropertyString(TRC_LOG_FILEPATH);
      if (!EmptyObject(newTrcFilePath))
      {
        Logs.Trc.AddFormatter(new DomainUserNameLogNameDateTimeLogFormatter(
                   new HierarchyByDateFileLogWriter(newTrcFilePath,
                                   "Log", SplitPathCategory.Application)));
      }
    }
    }
}
