using System.Diagnostics;

namespace Common.Logging.LogWriters
{
	/// <summary>
	/// Log writer that registers listeners with System.Diagnostics.Debug.Listeners 
	/// (the default constructor adds a DefaultTraceListener)
	/// </summary>
	public class DbgLogWriter : LogWriterBase
	{
		//
		// Constructor(s)
		public DbgLogWriter()
		{
			//
			// Assume if you created me you want autoflushing by default
			Debug.AutoFlush = true ;
			// Debug.Listeners and Debug.AutoFlush are process-wide. Each instance built this way
			// adds one more listener, and every Debug line goes to all of them.
			Add(new DefaultTraceListener()) ;
		}

		/// <summary>
		/// Adds no listener and relies on those already registered.
		/// </summary>
		public DbgLogWriter(LogFormatters.ILogFormatter parent) : base(parent)
		{
			//
			// Assume if you created me you want autoflushing by default
			Debug.AutoFlush = true ;
		}

		public DbgLogWriter(TraceListener listener)
		{
			//
			// Assume if you created me you want autoflushing by default
			Debug.AutoFlush = true ;
			Add(listener);
		}

		//
		// ILogWriter methods

		public override bool Write(LogDataObjects.LogData data)
		{
			// Debug.WriteLine is compiled in only when DEBUG is defined, yet this still returns
			// true.
			Debug.WriteLine(data.MessageFromFormatter) ;
			return true ;
		}

		public override void ResetOutput()
		{
		}

		//
		// Dbg methods
		public void Add(System.Diagnostics.TraceListener listener)
		{
			if (listener != null)
			{
				Debug.Listeners.Add(listener) ;
			}
		}
	}
}
