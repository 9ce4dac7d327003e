/*
 * Formats log entries and fans them out to a list of writers. Write formats the LogData once, in
 * place, into MessageFromFormatter, then passes that same object to each registered writer in the
 * order they were added. Subclasses build a prefix and chain to their base FormatData, so
 * UserNameLogNameDateTimeLogFormatter produces "<date> <time>: [<log name>] <user> " followed by
 * the calling-method description and the current indent. Each writer gets this formatter as its
 * parent when it is added.
 */
using System;
using System.Collections;
using Common.BaseClasses;
using Common.Logging.LogDataObjects;
using Common.Logging.Logs;
using Common.Logging.LogWriters;
using Common.Util;

namespace Common.Logging.LogFormatters
{
	/// <summary>
	/// Summary description for LogFormatterBase.
	/// </summary>
	public abstract class LogFormatterBase : BaseClass, ILogFormatter
	{
		#region Constructors
		public LogFormatterBase()
		{
		}
		/// <summary>
		/// A null writer is skipped, leaving the writer list empty.
		/// </summary>
		public LogFormatterBase(ILogWriter inter)
		{
			if ( inter != null )
			{
				Add(inter);
			}
		}
		public LogFormatterBase(LogBase parentLog, ILogWriter inter)
		{
			if ( inter != null )
			{
				Add(inter);
			}
			SetParent(parentLog);
		}
		#endregion

		#region Setter/Getters/Accessors/Constructors
		public void SetParent(LogFormatterCollectionWriter parentLog)
		{
			m_parentLog = parentLog;
		}
		public LogFormatterCollectionWriter GetParent()
		{
			return (m_parentLog);
		}
		#endregion
		#region Helpers

		/// <summary>
		/// Joins prefix, CallingMethodDescription and the current indent string, and passes that
		/// with the original message to StringHelper.PrefixLinesWith. Trailing whitespace is then
		/// trimmed. Any exception is reported to OutputWindowLogWriter instead of propagating.
		/// </summary>
		public virtual void FormatData(LogData data, string prefix)
		{
			try
			{
				// Format the message.
				string msg = data.OriginalMessage;

				string fullPrefix = prefix + data.CallingMethodDescription + IndentString();

				data.MessageFromFormatter = StringHelper.PrefixLinesWith(msg, fullPrefix);

				if ( data.MessageFromFormatter != null)
				{
					data.MessageFromFormatter = data.MessageFromFormatter.TrimEnd();
				}
			}
			catch(Exception ex)
			{
				OutputWindowLogWriter.Write("LogFormatterBase.FormatData: " + ex.Message);
			}
			return;
		}

		/// <summary>
		/// Returns false for null data, or when any writer returns false or throws. A failing
		/// writer does not stop later ones: with three writers where the second throws, the third
		/// still receives the entry and the result is false. A formatting failure is logged but
		/// does not make the result false.
		/// </summary>
		public virtual bool Write(LogData data)
		{
			bool didIt = false;

			if(data != null)
			{
				didIt = true;

				try
				{
					FormatData(data, "");
				}
				catch( Exception ex )
				{
					FallbackLog.LogExceptionError(this, "Write (FormatData)", ex);
				}

				int num = NumOfInterfaces();
				for(int i=0; i<num; i++)
				{
					ILogWriter itf = GetInterfaceAt(i);
					if(itf != null)
					{
						try
						{
							bool myRetVal = itf.Write(data);
							if(!myRetVal)
							{
								didIt = false;
							}
						}
						catch( Exception ex )
						{
							didIt = false;
							FallbackLog.LogExceptionError(this, "Write (Writing " + ShortClassName(itf) + ")", ex);
						}
					}
				}
			}
			else
			{
				FallbackLog.Log(this, "Write", "No data provided");
			}
			return (didIt);
		}


		/// <summary>
		/// Also makes this formatter the writer's parent. No duplicate check is made, so a writer
		/// added twice receives every entry twice.
		/// </summary>
		public void Add(ILogWriter lif)
		{
			if(lif != null)
			{
				if(m_list != null)
				{
					m_list.Add(lif);
					lif.SetParent(this);
				}
			}
		}
		protected int NumOfInterfaces()
		{
			int num = 0;
			if(m_list != null)
			{
				num = m_list.Count;
			}
			return (num);
		}
		/// <summary>
		/// An index at or past the count returns null instead of throwing.
		/// </summary>
		protected ILogWriter GetInterfaceAt(int i)
		{
			ILogWriter itf = null;
			if(i<NumOfInterfaces())
			{
				itf = (ILogWriter)m_list[i];
			}
			return (itf);
		}

		/// <summary>
		/// Changes the shared Indentation, so every later FormatData call picks up the new depth
		/// through IndentString.
		/// </summary>
		public IndentationIndex Indent()
		{
			IndentationIndex idx = new IndentationIndex(m_indent);
			if(m_indent != null)
			{
				idx = m_indent.Indent();
			}
			return (idx);
		}
		public IndentationIndex UnIndent()
		{
			IndentationIndex idx = new IndentationIndex(m_indent);
			if(m_indent != null)
			{
				idx = m_indent.UnIndent();
			}
			return (idx);
		}
		protected string IndentString()
		{
			string str = null;
			if(m_indent != null)
			{
				str = m_indent.IndentString();
			}
			return (str);
		}
		public void ResetOutputs()
		{
			int num = NumOfInterfaces();
			for(int i=0; i<num; i++)
			{
				ILogWriter itf = GetInterfaceAt(i);
				if(itf != null)
				{
					itf.ResetOutput();
				}
			}
		}
		public void Flush()
		{
			int num = NumOfInterfaces();
			for(int i=0; i<num; i++)
			{
				ILogWriter itf = GetInterfaceAt(i);
				if(itf != null)
				{
					itf.Flush(); 
				}
			}
		}
		public virtual bool WriteNL()
		{
			return (WriteNL(Severity.NORMAL));
		}
		/// <summary>
		/// Gives the same all-or-false result as Write, but exceptions from writers are not caught
		/// here and reach the caller.
		/// </summary>
		public virtual bool WriteNL(Severity severity)
		{
			bool didIt = true;
			int num = NumOfInterfaces();
			for(int i=0; i<num; i++)
			{
				ILogWriter itf = GetInterfaceAt(i);
				if(itf != null)
				{
					bool myRetVal = itf.WriteNL(severity);
					if(!myRetVal)
					{
						didIt = false;
					}
				}
			}
			return (didIt);
		}
		#endregion

		#region Logging
        public override string Dump(Indentation indenter, string prefix)
        {
            string message = base.Dump(indenter, prefix);
            indenter.Indent();
            message += LoggingHelper.Dump(indenter, m_list, "Adapters");
            indenter.UnIndent();
            return message;
        }
		#endregion

		private LogFormatterCollectionWriter m_parentLog;
		private Indentation m_indent = new Indentation();
		/// <summary>
		/// Holds ILogWriter instances in insertion order, which is also the order in which entries
		/// are written.
		/// </summary>
		private ArrayList m_list = new ArrayList();
	}

	/// <summary>
	/// Summary description for SimpleDateTimeLogFormatter.
	/// </summary>
	public class SimpleDateTimeLogFormatter : LogFormatterBase
	{
		public SimpleDateTimeLogFormatter()
		{
		}
		public SimpleDateTimeLogFormatter(ILogWriter inter) : base(inter)
		{
		}
		public SimpleDateTimeLogFormatter(LogBase parentLog, ILogWriter inter) : base(parentLog, inter)
		{
		}



		/// <summary>
		/// Puts "&lt;short date&gt; &lt;short time&gt;: " in front of any prefix from subclasses,
		/// so the timestamp comes first on the line.
		/// </summary>
		public override void FormatData(LogData data, string prefix)
		{
			// create the prefix
			DateTime dateTime = data.DateTimeCalled;

			// Create the prefix
			string date = dateTime.ToShortDateString();
			string time = dateTime.ToShortTimeString();

			base.FormatData( data, date + " " + time + ": " + prefix );

			return;
		}
	}

	/// <summary>
	/// Summary description for LogNameDateTimeLogFormatter.
	/// </summary>
	public class LogNameDateTimeLogFormatter : SimpleDateTimeLogFormatter
	{
		public LogNameDateTimeLogFormatter()
		{
		}
		public LogNameDateTimeLogFormatter(LogBase parentLog, ILogWriter inter) : base(parentLog, inter)
		{
		}
		public LogNameDateTimeLogFormatter(ILogWriter inter) : base(inter)
		{
		}

		/// <summary>
		/// Uses the parent's Name() in brackets, or "Unknown Log" when there is no parent or Name()
		/// returns null.
		/// </summary>
		public override void FormatData(LogData data, string prefix)
		{
			string levelName = "Unknown Log";
			LogFormatterCollectionWriter parent = GetParent();
			if(parent != null)
			{
				string parentName = parent.Name();
				if(parentName != null)
				{
					levelName = parentName;
				}
			}

			base.FormatData(data, "[" + levelName + "] " + prefix);
			return;
		}
	}
	/// <summary>
	/// Summary description for UserNameLogNameDateTimeLogFormatter.
	/// </summary>
	public class UserNameLogNameDateTimeLogFormatter : LogNameDateTimeLogFormatter
	{
		public UserNameLogNameDateTimeLogFormatter()
		{
		}
		public UserNameLogNameDateTimeLogFormatter(LogBase parentLog, ILogWriter inter) : base(parentLog, inter)
		{
		}
		public UserNameLogNameDateTimeLogFormatter(ILogWriter inter) : base(inter)
		{
		}

		/// <summary>
		/// Puts the user name in front of the incoming prefix; once the base classes add theirs, it
		/// ends up right after the bracketed log name.
		/// </summary>
		public override void FormatData(LogData data, string prefix)
		{
			base.FormatData(data, EnvironmentHelper.UserName() + " " + prefix);
			return;
		}
	}
	/// <summary>
	/// Summary description for LogNameLogFormatter.
	/// </summary>
	public class LogNameLogFormatter : LogFormatterBase
	{
		public LogNameLogFormatter()
		{
		}
		public LogNameLogFormatter(LogBase parentLog, ILogWriter inter) : base(parentLog, inter)
		{
		}
		public LogNameLogFormatter(ILogWriter inter) : base(inter)
		{
		}

		/// <summary>
		/// Adds the same bracketed log name as LogNameDateTimeLogFormatter, but with no timestamp.
		/// </summary>
		public override void FormatData(LogData data, string prefix)
		{
			string levelName = "Unknown Log";
			LogFormatterCollectionWriter parent = GetParent();
			if(parent != null)
			{
				string parentName = parent.Name();
				if(parentName != null)
				{
					levelName = parentName;
				}
			}

			base.FormatData(data, "[" + levelName + "] " + prefix);
			return;
		}
	}
}
