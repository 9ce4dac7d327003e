using Common.Logging.Logs;
using Common.Util;
namespace Common.Initializers.Logging
{
	/// <summary>
	/// Summary description for AddFileLogInitializerBase.
	/// </summary>
	public abstract class AddFileLogInitializerBase : AddLogFormatterInitializerBase
	{
		//--------------------------------------------------------------------

		// Constructors
		// ------------
		public AddFileLogInitializerBase(LogBase log):base(log)
		{
		}
		//--------------------------------------------------------------------

		// Methods
		// -------
		protected string GetRootLogPath()
		{
			// Figure out where on the local drive to store the logging information.  Default
			// to the directory where the exe is running.
			string path = EnvironmentHelper.CurrentDirectory();

			// Be sure the path always ends with a '\'...
			if (!StringHelper.EndingMatches(path, "" + System.IO.Path.DirectorySeparatorChar))
			{
				// Adding the separator makes "/app" become "/app/Logs/" rather than "/appLogs/".
				path += System.IO.Path.DirectorySeparatorChar;
			}

			// And then add the 'Logs' directory...
			path += ROOT_FILEPATH;

			// Always ends with a separator, so callers can append a file name directly.
			return path;
		}

		//--------------------------------------------------------------------

		// Members
		// -------

		private static readonly string		ROOT_FILEPATH	= "Logs" + System.IO.Path.DirectorySeparatorChar;
	}
}
