using Common.Logging.Logs;
using Common.Logging.LogFormatters;
using Common.Logging.LogWriters;

namespace Common.Initializers.Logging
{
	/// <summary>
	/// Summary description for AddDefaultDebugLogInitializer.
	/// </summary>
	public class AddDefaultDebugLogInitializer : AddFileLogInitializerBase
	{
		#region Constructors
		//-----------------------------------------------------
		// Only want this to be created with the path built and
		// stuff set.  Nothing to do for initialization though
		public AddDefaultDebugLogInitializer() : base(Dbg.GetInstance())
		{
		}
		#endregion

		#region Abstracts
		//-----------------------------------------------------
		const string LOG_FILENAME = "Debug.Log";
		/// <summary>
		/// Each call builds a new formatter and file writer. The root path and file name are joined
		/// with no separator added.
		/// </summary>
		protected override ILogFormatter GetNewFormatter()
		{
			// Just Return a Debug Log
			return new DomainUserNameLogNameDateTimeLogFormatter(new FileLogWriter(GetRootLogPath() + LOG_FILENAME));
		}
		#endregion
	}
}
