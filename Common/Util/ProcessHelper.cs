#region Imports

using System;
using System.Diagnostics;
using System.Threading;
using Common.Logging;

#endregion

namespace Common.Util
{
	#region ProcessHelper Class

	/// <summary>
	/// Helper class for Process related functions
	/// </summary>
	public class ProcessHelper
	{
        #region Static Properties / Member Variable
		
        private const string IE_PATH_SUB_KEY = "SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\App Paths\\IEXPLORE.EXE";

		#endregion
		
		#region Static Public functions
        
        /// <summary>
		/// Executes a browser
		/// </summary>
		/// <param name="urlToDisplay">Url to show</param>
		/// <returns>True if shell succeeded, false otherwise</returns>
		public static bool ExecuteBrowserProcess(string urlToDisplay)
		{
			bool success = false;

			try
			{
				// The path is the unnamed default value of the App Paths key. If that value is
				// missing, the getter writes an empty string there and returns it, and the launch
				// below then reports false instead of throwing.
				string fullBrowserPathAndFilename = RegistryHelper.GetLocalMachineKeyData(IE_PATH_SUB_KEY, "", "");
				success = ExecuteProcess(fullBrowserPathAndFilename, urlToDisplay);
			}
			catch (Exception exception)
			{
				Logs.Dbg.LogExceptionError("ProcessHelper", "ExecuteProcess", exception);
			}

			return success;
		}

        /// <summary>
        /// Executes a process, and traps any exception that might happen
        /// </summary>
        /// <param name="processPathAndFilename">Full path and filename of process to execute</param>
        /// <param name="processArguments">Arguments to use with process</param>
        /// <returns>True if shell succeeded, false otherwise</returns>
        public static bool ExecuteProcess(string processPathAndFilename, string processArguments)
        {
			bool success = false;

			Exception e = null;
			// This overload never throws, and e is set only when it returns false, so logging on
			// false always has an exception to log.
			success = ExecuteProcess(processPathAndFilename, processArguments, ref e);
			if (!success)
			{
				Logs.Dbg.LogExceptionError("ProcessHelper", "ExecuteProcess", e);
			}

			return success;
        }

        /// <summary>
        /// Executes a process
        /// </summary>
        /// <param name="processPathAndFilename">Full path and filename of process to execute</param>
        /// <param name="processArguments">Arguments to use with process</param>
		/// <param name="e">Ref parameter, exception if the process doesn't run correctly, otherwise unchanged</param>
		/// <returns>True if shell succeeded, false otherwise</returns>
		public static bool ExecuteProcess(string processPathAndFilename, string processArguments, ref Exception e)
        {
			bool success = false;

			try
			{
				Process newProcess = new Process();
				newProcess.StartInfo.FileName = processPathAndFilename;
				newProcess.StartInfo.Arguments = processArguments;
				// True only means Start did not throw. The child is not waited for and its exit
				// code is never read.
				newProcess.Start();
				success = true;
			}
			catch (Exception exception)
			{
				e = exception;
			}

			return success;
        }

        /// <summary>
        /// Executes a process, and traps any exception that might happen
        /// </summary>
        /// <param name="processArguments">Process path and filename</param>
        public static void ExecuteProcess(string processArguments)
        {
			try
			{
				Process newProcess = new Process();
				// The argument is used as the file name, and no arguments are passed.
				newProcess.StartInfo.FileName = processArguments;
				newProcess.Start();
			}
			catch (Exception exception)
			{
				Logs.Dbg.LogExceptionError("ProcessHelper", "ExecuteProcess", exception);
			}
        }

        /// <summary>
        /// Returns the current running process
        /// </summary>
        /// <returns></returns>
        public static Process GetCurrentProcess()
        {
           Process currentProcess = Process.GetCurrentProcess();

           return currentProcess;
        }

        /// <summary>
        /// Suspends the current thread
        /// </summary>
        /// <param name="timeInMs"></param>
        public static void Sleep(int timeInMs)    // In milliseconds
        {
            // -1 waits forever; any other negative value makes Thread.Sleep throw.
            Thread.Sleep(timeInMs);
        }

		#endregion
	}

	#endregion
}
