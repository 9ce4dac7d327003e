using System.Collections.Generic;
using System.Reflection;
using Common.Config;
using Common.Config.Adapters;
using Common.Initializers;
using Common.Logging.LogFormatters;
using Common.Logging.Logs;
using CommonWin.Forms;
using CommonWin.Util;

namespace Tests.CommonWin
{
	// The process-wide state the CommonWin jobs change: the logs' formatters, the one-time solution
	// initialization, FormBase's initializer, the configuration adapter and the product name. Taken before a test, put back after it.
	class WinTestState
	{
		/// <summary>
		/// Data is included so its formatters are snapshotted too. Position matters, because
		/// m_formatters is indexed by the same order.
		/// </summary>
		static readonly LogBase[] AllLogs = { Lg.GetInstance(), Wrn.GetInstance(), Err.GetInstance(), Dbg.GetInstance(), Trc.GetInstance(), Data.GetInstance() };
		readonly List<ILogFormatter>[] m_formatters = new List<ILogFormatter>[AllLogs.Length];
		/// <summary>
		/// Field initializers run on construction, so these hold the adapter and product name from
		/// before the test.
		/// </summary>
		readonly IConfigurationAdapter m_config = Configuration.GetInterface();
		readonly string m_productName = ApplicationHelper.ProductName();

		public WinTestState()
		{
			for (int i = 0; i < AllLogs.Length; i++)
				m_formatters[i] = Formatters(AllLogs[i]);
			// Clearing the one-time flag lets a test's solution initializer run even after an
			// earlier test ran one. Restore sets it to true, not to its earlier value.
			SetInitialized(false);
		}

		static List<ILogFormatter> Formatters(LogBase log)
		{
			List<ILogFormatter> list = new List<ILogFormatter>();
			for (int i = 0; i < log.NumOfFormatters(); i++)
				list.Add(log.GetFormatterAt(i));
			return list;
		}

		// Formatters added to a log since the state was taken.
		public List<ILogFormatter> Added(LogBase log)
		{
			List<ILogFormatter> added = Formatters(log);
			// Formatters present at the snapshot are dropped by equality. A log missing from
			// AllLogs gives index -1, and the array access throws.
			added.RemoveAll(m_formatters[System.Array.IndexOf(AllLogs, log)].Contains);
			return added;
		}

		static void SetInitialized(bool done)
		{
			typeof(SolutionInitializer).GetField("m_solutionInitializationHasAlreadyOccurred", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, done);
			// FormBase's initializer is set to null both when the state is taken and on Restore.
			typeof(FormBase).GetField("m_initializer", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
		}

		public void Restore()
		{
			foreach (LogBase log in AllLogs)
				foreach (ILogFormatter formatter in Added(log))
					log.Remove(formatter);
			SetInitialized(true);
			Configuration.SetInterface(m_config);
			ApplicationHelper.SetProductName(m_productName);
		}
	}
}

namespace Tests.CommonWin
{
	static class WindowsTestSetup
	{
		// An exception in a window's event handler fails the test that caused it, instead of
		// opening Windows Forms' exception dialog, which nobody closes.
		[System.Runtime.CompilerServices.ModuleInitializer]
		internal static void ThrowWindowExceptions()
		{
			System.Windows.Forms.Application.SetUnhandledExceptionMode(System.Windows.Forms.UnhandledExceptionMode.ThrowException);
		}
	}
}

namespace System.Runtime.CompilerServices
{
	// Not in .NET Framework 4.8; the compiler needs only its name.
	[AttributeUsage(AttributeTargets.Method)]
	sealed class ModuleInitializerAttribute : Attribute { }
}
