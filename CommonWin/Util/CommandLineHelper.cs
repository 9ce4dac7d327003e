using System;
using Common.Util;

namespace CommonWin.Util
{
	/// <summary>
	/// Reads the program's command line: the arguments after the program, of which
	/// switches start with '/' or '-' and may carry a qualifier after ':' ("/log:c:\x.log").
	/// </summary>
	public class CommandLineHelper : HelperClassBase
	{
		public static string[] GetCommandLineArguements()
		{
			string[] all = Environment.GetCommandLineArgs();
			// Element 0 of Environment.GetCommandLineArgs is the program itself, so it is dropped;
			// Math.Max keeps the size at 0 rather than -1 when the array is empty.
			string[] args = new string[Math.Max(all.Length - 1, 0)];
			if (args.Length > 0) Array.Copy(all, 1, args, 0, args.Length);
			return args;
		}

		public static int ArgCount()
		{
			return GetCommandLineArguements().Length;
		}

		public static string GetArgAt(int index)
		{
			string[] args = GetCommandLineArguements();
			return (index >= 0 && index < args.Length) ? args[index] : null;
		}

		public static bool HasArg(string arg)
		{
			return Array.IndexOf(GetCommandLineArguements(), arg) >= 0;
		}

		public static string[] GetSwitches()
		{
			// Stays null, not an empty array, when no argument is a switch.
			string[] switches = null;
			foreach (string arg in GetCommandLineArguements())
			{
				if (IsSwitch(arg))
				{
					int colon = arg.IndexOf(':');
					// Only the name is kept: "/log:c:\x.log" gives "log", and "-v" gives "v".
					switches = StringArrayHelper.Append(switches, (colon < 0) ? arg.Substring(1) : arg.Substring(1, colon - 1));
				}
			}
			return switches;
		}

		public static bool HasSwitch(string theSwitch)
		{
			return FindSwitch(theSwitch) != null;
		}

		/// <summary>
		/// The qualifier of the switch (after ':'), null when it has none or is not given.
		/// </summary>
		public static string GetSwitchQualifier(string theSwitch)
		{
			string arg = FindSwitch(theSwitch);
			int colon = (arg != null) ? arg.IndexOf(':') : -1;
			// Only the first ':' splits, so "/log:c:\x.log" gives "c:\x.log"; "/log:" gives an
			// empty string, not null.
			return (colon < 0) ? null : arg.Substring(colon + 1);
		}

		private static bool IsSwitch(string arg)
		{
			// A lone "/" or "-" is not a switch, so Substring(1) never runs past the end.
			return arg.Length > 1 && (arg[0] == '/' || arg[0] == '-');
		}

		private static string FindSwitch(string theSwitch)
		{
			if (EmptyString(theSwitch)) return null;
			// The name may be given with or without its leading '/' or '-'; matching ignores case,
			// and the first matching argument wins.
			string name = IsSwitch(theSwitch) ? theSwitch.Substring(1) : theSwitch;
			foreach (string arg in GetCommandLineArguements())
			{
				if (IsSwitch(arg))
				{
					int colon = arg.IndexOf(':');
					string argName = (colon < 0) ? arg.Substring(1) : arg.Substring(1, colon - 1);
					if (String.Compare(argName, name, true) == 0) return arg;
				}
			}
			return null;
		}
	}
}
