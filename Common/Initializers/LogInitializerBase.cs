/*
 * Adds one formatter to a given log during initialization. Initialize runs the base initialization
 * first and, only if that succeeds, asks GetNewFormatter for a formatter and adds it to the log.
 * The default GetNewFormatter reports that it is not implemented and returns null, so nothing is
 * added unless a subclass overrides it.
 */
using Common.Logging.Logs;
using Common.Util;
using Common.Initializers;
using Common.Logging.LogFormatters;
namespace Common.Initializers
{
	/// <summary>
	/// Summary description for LogInitializerBase.
	/// </summary>
	public abstract class LogInitializerBase : InitializerBase
	{
		//--------------------------------------------------------------------

		// Constructors
		// ------------

		/// <summary>
		/// Constructor
		/// </summary>
		public LogInitializerBase(LogBase log)
		{
			Dbg.Log(log, this, "Constructor", "No log provided");

			// A null log is kept as given; AddFormatter then adds nothing.
			m_log = log;
		}
		//--------------------------------------------------------------------

		// Methods
		// -------
		public override bool Initialize()
		{
			// The base result is returned unchanged; when it is false, no formatter is created.
			bool ret = base.Initialize();

			// If it worked...
			if (ret == true)
			{
				// Create a new instance of the formatter
				ILogFormatter format = GetNewFormatter();
				// A null formatter, which the default GetNewFormatter returns, is not added.
				Dbg.Log(format, this, "Initialize", "No formatter available");
				if (format != null)
				{
					// Add it to the log...
					AddFormatter(format);
				}
			}

			return ret;
		}
		protected virtual ILogFormatter GetNewFormatter()
		{
			// Returns null after reporting itself as not implemented, so a subclass must override
			// this for Initialize to add anything.
			Dbg.LogNotImplemented(this, "GetNewFormatter");
			return null;
		}
		protected void AddFormatter(ILogFormatter formatter)
		{
			Dbg.Log(m_log, this, "AddFormatter", "No log available");
			// With no log, the formatter is dropped and nothing is reported to the caller.
			if (m_log != null)
			{
				m_log.Add(formatter);
			}
		}

		//------------------------------------------------------------------------

		//Members
		//-------
		private LogBase m_log;
	}
}
