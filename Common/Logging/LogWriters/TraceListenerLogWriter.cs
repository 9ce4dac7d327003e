/*
 * Sends each formatted log entry to a System.Diagnostics TraceListener as one line. The listener
 * is given at construction or later through SetListener, and Write reads it back through
 * GetListener, so replacing it redirects every later entry.
 */
using System.Diagnostics;
using Common.Logging.LogFormatters;
using Common.Logging.LogDataObjects;
using Common.BaseClasses;
using Common.Util;

namespace Common.Logging.LogWriters
{
	/// <summary>
	/// A log writer that writes formatted messages to a TraceListener.
	/// </summary>
	public class TraceListenerLogWriter : LogWriterBase
	{
		/// <summary>
		/// May be null, in which case Write drops entries without writing anything.
		/// </summary>
		private TraceListener m_listener = null;

		private TraceListenerLogWriter() : base()
		{
		}

		#region Initialization Methods

		public TraceListenerLogWriter( TraceListener listener ) : base()
		{
			this.SetListener( listener );
		}

		public TraceListenerLogWriter( ILogFormatter parent, TraceListener listener ) : base( parent )
		{
			this.SetListener( listener );
		}

		public void SetListener( TraceListener listener )
		{
			m_listener = listener;
		}

		protected TraceListener GetListener()
		{
			return m_listener;
		}

		#endregion

		#region Extended Implementation Methods

		/// <summary>
		/// Writes the formatter's output text, not the raw data, and returns true even when data or
		/// the listener is null and nothing was written.
		/// </summary>
		public override bool Write( LogData data )
		{
			if ( data != null )
			{
				TraceListener listener = this.GetListener();
				if ( listener != null )
				{
					listener.WriteLine( data.MessageFromFormatter );
				}
			}
			return true;
		}

		public override void ResetOutput()
		{
			// there is no notion of this for a TraceListener;
		}

		#endregion

		#region Diagnostic Methods

		public override string Dump( Indentation indenter, string prefix )
		{
			string buffer = base.Dump( indenter, prefix );
			indenter.Indent();				
			buffer += LoggingHelper.Dump( indenter, m_listener, "Trace Listener" );
			indenter.UnIndent();
			return buffer;
		}
		#endregion
	}
}
