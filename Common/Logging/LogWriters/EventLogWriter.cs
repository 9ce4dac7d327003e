/*
 * Writes formatted log messages to a Windows event log under a named source. The constructor
 * stores the log name and then sets the source. Setting the source disposes any earlier EventLog,
 * registers the source under that log name if it isn't registered yet, and opens a new EventLog
 * bound to it. Write records an entry as Error when the owning log is named like the Err log and
 * as Information otherwise. With no open EventLog it reports to the fallback log and returns
 * false.
 */
using System;
using System.Diagnostics;

using Common.Logging.LogDataObjects;

namespace Common.Logging.LogWriters
{
	public class EventLogWriter : LogWriterBase
	{
		private string m_eventLogSource = null;
		private string m_eventLogName = null;

		private EventLog m_eventLog = null;

		public EventLogWriter(string eventLogSource, string eventLogName)
		{
			// The name must be set first, because SetEventLogSource only opens an EventLog when
			// m_eventLogName is already non-null.
			SetEventLogName(eventLogName);
			SetEventLogSource(eventLogSource);
		}

		~EventLogWriter()
		{
			if (m_eventLog != null)
			{
				m_eventLog.Dispose();
				m_eventLog = null;
			}
		}

		protected void SetEventLogSource(string source)
		{
			// Disposing before replacing keeps at most one EventLog held here; if the new source
			// or the stored name is null, m_eventLog stays null and Write writes nothing.
			if (m_eventLog != null)
			{
				m_eventLog.Dispose();
				m_eventLog = null;
			}
	
			m_eventLogSource = NewString(source);

			Logs.Dbg.Log(m_eventLogSource, this, "SetEventLogSource", "No source name provided");

			if (m_eventLogSource != null)
			{
				Logs.Dbg.Log(m_eventLogName, this, "SetEventLogSource", "No log name available");

				if (m_eventLogName != null)
				{
					if (!EventLog.SourceExists(m_eventLogSource))
					{
						EventLog.CreateEventSource(m_eventLogSource, m_eventLogName);
					}

					m_eventLog = new EventLog();
					m_eventLog.Source = m_eventLogSource;
				}
			}
		}

		protected string GetEventLogSource()
		{
			return NewString(m_eventLogSource);
		}

		protected void SetEventLogName(string name)
		{
			Logs.Dbg.Log(name, this, "SetEventLogName", "No name provided");

			m_eventLogName = NewString(name);
		}

		protected string GetEventLogName()
		{
			return NewString(m_eventLogName);
		}

		public override bool Write(LogData data)
		{
			bool result_written = false;

			if (m_eventLog != null)
			{
				EventLogEntryType log_entry_type = EventLogEntryType.Information;

				string parent_log_name = GetParentLogName();

				if (parent_log_name != null && parent_log_name.CompareTo(Logs.Err.NAME) == 0)
				{
					log_entry_type = EventLogEntryType.Error;
				}

				m_eventLog.WriteEntry(data.MessageFromFormatter, log_entry_type);
				result_written = true;
			}
			else
			{
				Logging.Logs.FallbackLog.Log(this, "Write", "No event log available");
			}

			return result_written;
		}

		public override string  Dump(BaseClasses.Indentation indenter, string prefix)
		{
			string dump_string = base.Dump (indenter, prefix);
		
			indenter.Indent();
			{
			}
			indenter.UnIndent();

			return dump_string;
		}
	}
}
