/*
 * Passes a fixed list of five initializers, for normal, warning, error, debug and trace logs, to
 * the base solution initializer.
 */
using Common.Initializers;
using Common.Initializers.Logging;

namespace CommonWin.Initializers
{
	public class DefaultFileLoggingWinSolutionInitializer : WinSolutionInitializer
	{
		public DefaultFileLoggingWinSolutionInitializer(bool isInDesignMode) : base(isInDesignMode, INITIALIZERS)
		{
		}

		private static IInitializer[] INITIALIZERS;
		/// <summary>
		/// The static constructor fills the shared array before any instance constructor hands it
		/// to the base, so every instance receives the same initializer objects.
		/// </summary>
		static DefaultFileLoggingWinSolutionInitializer()
		{
			INITIALIZERS = new IInitializer[] 
				{
					new AddDefaultNormalLogInitializer(), 
					new AddDefaultWarningLogInitializer(),
					new AddDefaultErrorLogInitializer(),
					new AddDefaultDebugLogInitializer(),
					new AddDefaultTraceLogInitializer(),
				};
		}
	}
}
