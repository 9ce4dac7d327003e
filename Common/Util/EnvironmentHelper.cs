/*
 * Wraps System.Environment in static methods and adds a few composed forms, such as domain/user
 * and machine:domain/user strings and the tick count as a TimeSpan. The domain and user names are
 * read once and kept in static fields for the life of the process.
 */
using System;

namespace Common.Util
{
	/// <summary>
	/// Summary description for EnvironmentHelper.
	/// </summary>
	public class EnvironmentHelper : HelperClassBase
	{
		#region Command Line
		public static string CommandLine()
		{
			return Environment.CommandLine;
		}
		#endregion CommandLine

		#region Current Directory
		public static string CurrentDirectory()
		{
			return Environment.CurrentDirectory;
		}
		public static string CurrentDirectoryWithTrailingSlash()
		{
			return DirectoryHelper.WithTrailingSlash( Environment.CurrentDirectory );
		}
		public static string CurrentDirectoryWithoutTrailingSlash()
		{
			return DirectoryHelper.WithoutTrailingSlash( Environment.CurrentDirectory );
		}
		#endregion Current Directory

		#region Exit Code
		public static void SetExitCode( int exitCode )
		{
			// Environment.ExitCode is the code the process reports when it ends without an
			// explicit exit value.
			Environment.ExitCode = exitCode;
		}
		public static int ExitCode()
		{
			return Environment.ExitCode;
		}
		#endregion ExitCode

		#region MachineName
		public static string MachineName()
		{
			return Environment.MachineName;
		}
		#endregion MachineName

		#region OS Version
		public static OperatingSystem OSOperatingSystem()
		{
			return Environment.OSVersion;
		}
		public static PlatformID OSPlatformID()
		{
			return EnvironmentHelper.OSOperatingSystem().Platform;
		}
		public static Version OSVersion()
		{
			return EnvironmentHelper.OSOperatingSystem().Version;
		}
		#endregion OS Version

		#region System Directory
		public static string SystemDirectory()
		{
			return Environment.SystemDirectory;
		}
		#endregion System Directory

		#region Tick Count
		public static int TickCount()
		{
			// The count is in milliseconds since the system started, not since this program
			// started; the int turns negative after about 24.9 days.
			return Environment.TickCount;
		}
		public static TimeSpan ProgramTimeSpan()
		{
			// For example, a count of 90000 becomes 1 minute 30 seconds, and a count that has
			// turned negative gives a negative span.
			return TimeSpan.FromMilliseconds( EnvironmentHelper.TickCount() );
		}
		#endregion Tick Count

		#region User...
		public static string DomainAndUserName()
		{
			// A forward slash joins the parts, so domain "D" and user "u" give "D/u".
			return EnvironmentHelper.UserDomainName() + "/" + EnvironmentHelper.UserName();
		}
		public static string MachineAndDomainAndUserName()
		{
			// The machine name goes in front with a colon, for example "M:D/u".
			return EnvironmentHelper.MachineName() + ":" + EnvironmentHelper.DomainAndUserName();
		}
		private static string m_userDomainName;
		public static string UserDomainName()
		{
			// The name is cached after the first read, so a later change to the environment is not
			// seen.
			if ( m_userDomainName == null )
				m_userDomainName = Environment.UserDomainName;

			return m_userDomainName;
		}
		private static string m_userName;
		public static string UserName()
		{
			// The user name is cached the same way as the domain name.
			if ( m_userName == null )
				m_userName = Environment.UserName;

			return m_userName;
		}
		#endregion User...
	}
}
