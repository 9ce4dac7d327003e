/*
 * Abstract log writer over a Stream that subclasses supply through CreateStream. Each string write
 * opens the stream if needed, writes the message as ASCII bytes, flushes and closes it, so the
 * stream is held only for the length of one write. Write failures go to the fallback log and the
 * writer is aborted. SetStream owns the stream it holds and disposes any previous one before
 * replacing it.
 */
using System;
using System.IO;
using System.Text;

using Common.Util;
using Common.BaseClasses;
using Common.Logging.LogFormatters;
using Common.Logging.LogDataObjects;
using Common.Logging.Logs;
using Common.Writers;

namespace Common.Logging.LogWriters
{
	/// <summary>
	/// Summary description for StreamLogWriter.
	/// </summary>
	public abstract class StreamLogWriter : LogWriterBase, IStringWriter
	{
		#region Fields
		Stream m_stream = null;
		#endregion

		#region Constructors
		//-----------------------------------------------------
		protected StreamLogWriter()
		{
		}
		//-----------------------------------------------------
		public StreamLogWriter(ILogFormatter parent) : base(parent)
		{
		}
		//-----------------------------------------------------
		~StreamLogWriter()
		{
			// The finalizer calls Close so a stream still held when the object is collected gets
			// closed and disposed.
			Close();
		}
		#endregion

		#region Abstract Functions
		protected abstract bool CreateStream();
		#endregion

		#region Gets/Sets
		//-----------------------------------------------------
		protected void SetStream(Stream stream)
		{
			// Replacing the stream always disposes the old one first, so subclasses must not keep
			// using a stream after handing it over.
			if (m_stream != null)
			{
				m_stream.Dispose();
				m_stream = null;
			}
			m_stream = stream;
		}
		#endregion

		#region Functionality
		//-----------------------------------------------------
		public override bool Open()
		{
			bool ret = true;
			// Closing first means reopening never leaves the earlier stream undisposed.
			Close();
			ret = CreateStream();
			if (ret)
			{
				SetOpened();
			}
			else
			{
				// When CreateStream fails, any partly set stream is cleared and the writer stays
				// unopened.
				SetStream(null);
			}
			return ret;
		}

		//-----------------------------------------------------
		public override bool Write(LogData data)
		{
			return Write(data.MessageFromFormatter);
		}

		//-----------------------------------------------------
		public virtual bool Write(string msg)
		{
			bool ret = true;

			// A null message writes nothing and still returns true.
			if (msg != null)
			{
				if (!Opened())
				{
					ret = Open();
				}

				if (ret) 
				{
					ret = false;
					// Characters outside ASCII are encoded as '?'.
					ASCIIEncoding encoder = new ASCIIEncoding();
					Byte[] bytes = encoder.GetBytes(msg);

					try
					{
						m_stream.Write(bytes, 0, msg.Length);
						Flush();
						// A successful write returns Close's result, so the stream is shut after
						// every message.
						ret = Close();
					}
					catch(Exception e)
					{
						Common.Logging.Logs.FallbackLog.LogExceptionError(e);
						// Any exception is logged to the fallback log and Abort is called; the
						// method then returns false.
						Abort();
					}
				}
			}
			return ret;
		}

		//-----------------------------------------------------
		public override void Flush()
		{
			base.Flush();
			if (m_stream != null)
			{
				try
				{
					// Flush errors are swallowed so that flushing never throws to the caller.
					m_stream.Flush();
				}
				catch{}
			}
		}

		//-----------------------------------------------------
		public override bool Close()
		{
			bool ret = base.Close();

			if (m_stream != null)
			{
				// After closing, the reference is cleared so Close can be called repeatedly and
				// the finalizer's Close does nothing further.
				m_stream.Close();
				m_stream.Dispose();
				m_stream = null;
			}

			return ret;
		}
		#endregion

		#region Debugging
		//-----------------------------------------------------
		public override string Dump(Indentation indenter, string prefix)
		{
			string strDump = base.Dump(indenter, prefix);

			indenter.Indent();
				strDump += LoggingHelper.Dump(indenter, m_stream, "Stream");
			indenter.UnIndent();

			return strDump;
		}
		#endregion
	}
}
