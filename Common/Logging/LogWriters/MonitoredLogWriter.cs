/*
 * Sends log entries to an IMonitorInterface object instead of formatting them itself. The
 * constructors store the monitor through SetOutput, Write hands each non-null LogData straight to
 * it, and Dump adds the monitor's short class name beneath the base writer's dump.
 */
using CSTH = Common.Util.StringHelper;
using CEUT = Common.Util.EnvironmentHelper;
using CBSE = Common.BaseClasses.BaseClass;
using CXDH = Common.Util.XmlDocumentHelper;
using CHCB = Common.Util.HelperClassBase;
using CLHE = Common.Util.LoggingHelper;
using CLOG = Common.Logging.Logs;

namespace Common.Logging.LogWriters
{
	/// <summary>
	/// Summary description for MonitoredLogWriter.
	/// </summary>
	public class MonitoredLogWriter : LogWriterBase
	{
		//--------------------------------------------
		// Members
		//--------------------------------------------
		private IMonitorInterface m_inter = null;

		//-----------------------
		// CTORs and DTORs
		//-----------------------
		//-------
		public MonitoredLogWriter(Common.Logging.LogFormatters.ILogFormatter parent, IMonitorInterface inter) : base(parent)
		{
			// The parent formatter goes to the base constructor, and the monitor is stored
			// afterwards.
			this.SetOutput(inter);
		}

		//-------
		public MonitoredLogWriter(IMonitorInterface inter)
		{
			this.SetOutput(inter);
		}

		//----------------
		protected void SetOutput(IMonitorInterface inter)
		{
			// A null monitor is still stored after the debug check, so Write then returns false
			// for every entry instead of throwing.
			CLOG.Dbg.Log(inter, this, "SetOutput", "No output object provideed");
			m_inter = inter;
		}
  
		//----------------
		public override bool Write(Common.Logging.LogDataObjects.LogData data)
		{
			bool success = false;
			// True only means the entry was passed to the monitor, not that the monitor handled
			// it; a null entry or a null monitor gives false with nothing written.
			if(data != null && m_inter != null)
			{
				m_inter.Write(data);
				success = true;
			}
			return success;
		}
  
		//----------------
		public override string Dump(Common.BaseClasses.Indentation indenter, string prefix)
		{
			// Do not dump the parent here as it is normally the calling
			// object.
			string dump = base.Dump(indenter, prefix);
			// Indent and UnIndent must stay paired so that lines dumped after this one keep the
			// caller's indentation.
			indenter.Indent();

			dump += CLHE.Dump(indenter, CHCB.ShortClassName(m_inter), "Monitor Interface");
			indenter.UnIndent();

			return dump;
		}
  
	}// END CLASS MonitoredLogWriter
}
