/*
 * Windows solution initializer that passes a fixed list to the base. The list starts with the
 * application-named XML config setup and then sets up default logs for normal, warning, error,
 * debug and trace output.
 */
using Common.Initializers;
using Common.Initializers.Config;
using Common.Initializers.Logging;
using CommonWin.Initializers.Config;

namespace CommonWin.Initializers
{
    public class DefaultWinSolutionInitializer : WinSolutionInitializer
    {
        /// <summary>
        /// Because this field is static, every instance shares these same initializer objects.
        /// </summary>
        private static IInitializer[] INITIALIZERS = new IInitializer[]
        {
            new SetAppNameXmlFileConfigAdapterInitializer(),
            new AddDefaultNormalLogInitializer(),
            new AddDefaultWarningLogInitializer(),
            new AddDefaultErrorLogInitializer(),
            new AddDefaultDebugLogInitializer(),
            new AddDefaultTraceLogInitializer()
        };

        public DefaultWinSolutionInitializer(bool isInDesignMode) : base(isInDesignMode, INITIALIZERS)
        {
        }
    }
}
