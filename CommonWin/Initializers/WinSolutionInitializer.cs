/*
 * Extends SolutionInitializer with a design-mode flag and static wrappers that pass straight
 * through to CommandLineHelper. The public constructors set the flag before any logging is
 * configured. InitializeLogging then takes one of two paths: design mode sends debug output to a
 * window, while normal mode calls IntializeNormalLogging. That method is empty here so subclasses
 * can override it.
 */
using Common.Logging;
using Common.Logging.LogFormatters;
using Common.Logging.LogWriters;
using Common.Util;
using Common.Initializers;
using Common.BaseClasses;

using CommonWin.Logging.LogWriters;

namespace CommonWin.Initializers
{ 
	public class WinSolutionInitializer : SolutionInitializer
	{
		/// <summary>
		/// The flag is static, so the most recent SetDesignMode call on any instance decides the
		/// logging path for all of them.
		/// </summary>
		private static bool m_isInDesignMode = false;

		public WinSolutionInitializer( bool isInDesignMode ) : base()
		{
			SetDesignMode( isInDesignMode );
		}

		public WinSolutionInitializer( bool isInDesignMode, IInitializer initializer ) : base( initializer )
		{
			SetDesignMode( isInDesignMode );
		}

		public WinSolutionInitializer( bool isInDesignMode, IInitializer[] initializers ) : base( initializers )
		{
			SetDesignMode( isInDesignMode );
		}

		/// <summary>
		/// This constructor does not touch the flag, so it keeps whatever value was set last, or
		/// false if nothing has set it.
		/// </summary>
		protected WinSolutionInitializer() : base()
		{

		}

		public static string[] GetCommandLineArguments()
		{
			return CommonWin.Util.CommandLineHelper.GetCommandLineArguements();
		}

		public static int GetCommandLineArgumentCount()
		{
			return CommonWin.Util.CommandLineHelper.ArgCount();
		}

		public static string GetCommandLineArgumentAt( int index )
		{
			return CommonWin.Util.CommandLineHelper.GetArgAt( index );
		}

		public static bool HasCommandLineArgument( string arg )
		{
			return CommonWin.Util.CommandLineHelper.HasArg( arg );
		}

		public static bool HasCommandLineSwitch( string theSwitch )
		{
			return CommonWin.Util.CommandLineHelper.HasSwitch( theSwitch );
		}

		public static string[] GetCommandLineSwitches()
		{
			return CommonWin.Util.CommandLineHelper.GetSwitches();
		}

		public static string GetCommandLineSwitchQualifier( string theSwitch )
		{
			return CommonWin.Util.CommandLineHelper.GetSwitchQualifier( theSwitch );
		}

		public override string Dump( Indentation indenter, string prefix )
		{
			// The result is the base dump unchanged; this class adds no text of its own.
			string ret = base.Dump( indenter, prefix );

			indenter.Indent();
			indenter.UnIndent();

			return ret;
		}

		protected override void InitializeLogging()
		{
			if ( m_isInDesignMode )
			{
				InitializeDesignModeLogging();
			}
			else
			{
				IntializeNormalLogging();
			}
		}

		protected virtual void InitializeDesignModeLogging()
		{
			// A SimpleLogFormatter over a WindowLogWriter is added to Logs.Dbg only, so warning
			// output gets no extra writer in design mode.
			Logs.Dbg.AddFormatter( new SimpleLogFormatter( new WindowLogWriter() ) );
		}

		protected virtual void IntializeNormalLogging()
		{
		}

		public void SetDesignMode( bool isInDesignMode )
		{
			m_isInDesignMode = isInDesignMode;
		}
	}
}
