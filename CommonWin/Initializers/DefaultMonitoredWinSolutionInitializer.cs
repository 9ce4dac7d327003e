/*
 * Builds a WinSolutionInitializer from a fixed list: an app-name config initializer followed by
 * normal, warning, error, debug and trace log initializers. All five log initializers share the
 * same monitor. GetInitializers is static because it runs while the base constructor's arguments
 * are evaluated, before the instance exists.
 */
using System.Windows.Forms;
using Common.Initializers;
using Common.Initializers.Logging;
using Common.Logging;
using Common.Logging.LogWriters;
using CommonWin.Initializers.Config;

namespace CommonWin.Initializers
{
    public class DefaultMonitoredWinSolutionInitializer : WinSolutionInitializer
    {
        public DefaultMonitoredWinSolutionInitializer(bool isInDesignMode, IMonitorInterface monitor) : base(isInDesignMode, GetInitializers(monitor))
        {
        }

        private static IInitializer[] GetInitializers(IMonitorInterface monitor)
        {
            // The base receives the initializers in this array order, with the app-name
            // initializer first and the five log initializers after it.
            IInitializer[] returnValue = new IInitializer[] 
            {
                new SetAppNameXmlFileConfigAdapterInitializer(),
                new AddMonitoredNormalLogInitializer(monitor),
                new AddMonitoredWarningLogInitializer(monitor),
                new AddMonitoredErrorLogInitializer(monitor),
                new AddMonitoredDebugLogInitializer(monitor),
                new AddMonitoredTraceLogInitializer(monitor)
            };
            return returnValue;
        }
    }
}
