/*
 * Reads text line by line, or all at once, from a StreamReader held by the object. Read and
 * ReadToEnd try to open first when the reader isn't open. Open calls the OnAboutToOpenStream hook,
 * and the hook's result becomes the opened state. Subclasses supply the stream either through the
 * constructor or by calling SetReader, for example from that hook. Exceptions while opening,
 * reading or closing are logged and turned into false or null.
 */
using System;
using System.IO;
using Common.BaseClasses;
using Common.Logging.Logs;

namespace Common.Readers
{
	/// <summary>
	/// Summary description for StreamStringReaderBase.
	/// </summary>
	public abstract class StreamStringReaderBase : StringReaderBase
	{
		/// <summary>
		/// The reader can be given here or set later through SetReader; until then every read
		/// returns null.
		/// </summary>
		protected StreamStringReaderBase(StreamReader reader)
		{
			SetReader(reader);
		}
		protected StreamStringReaderBase()
		{
		}

		protected void SetReader(StreamReader reader)
		{
			Dbg.Log(reader, this, "SetReader", "No reader provided");
			// Null is accepted and stored, and the reads then return null.
			m_reader = reader;
		}
		protected StreamReader GetReader()
		{
			return m_reader;
		}
		public override string Read()
		{
			string ret = null;
			// The result of the open attempt is ignored; the read goes ahead and returns null if
			// there is no reader.
			if (!Opened())
			{
				// Just try to open it.
				Open();
			}

			try
			{
				Dbg.Log(m_reader, this, "Read", "No StreamReader available");
				if (m_reader != null)
				{
					// StreamReader.ReadLine returns null at the end of the stream, so null here
					// means either end of data, no reader or a logged exception.
					ret = m_reader.ReadLine();
				}
			}
			catch (Exception ex)
			{
				Dbg.LogExceptionError(this, "Read", ex);
			}

			return ret;
		}

		public virtual string ReadToEnd()
		{
			string ret = null;
			if (!Opened())
			{
				// Just try to open it.
				Open();
			}

			try
			{
				Dbg.Log(m_reader, this, "Read", "No StreamReader available");
				if (m_reader != null)
				{
					// Reads everything left from the current position, so lines already taken by
					// Read are not included.
					ret = m_reader.ReadToEnd();
				}
			}
			catch (Exception ex)
			{
				Dbg.LogExceptionError(this, "Read", ex);
			}

			return ret;
		}
		public override bool Open()
		{
			bool ret = false;
			// Opening twice returns true without calling the hook again.
			if (this.Opened() == true)
			{
				// We're already open, silly
				ret = true;
			}
			else
			{
				try
				{
					// The default hook returns true, so a reader given to the constructor opens
					// without extra work.
					ret = OnAboutToOpenStream();
				}
				catch (Exception ex)
				{
					Dbg.LogExceptionError(this, "Open", ex);
				}
				
				// When the hook throws, ret is still false, so the reader is marked as not opened.
				SetOpened(ret);
			}

			return ret;
		}

		public override bool Close()
		{
			bool ret		= false;

			try
			{
				if (m_reader != null)
				{
					// A missing reader still counts as a successful close.
					m_reader.Close();
				}

				// If StreamReader.Close throws, this line is skipped, so the reader is not marked
				// closed and Close returns false.
				SetClosed();
				ret = true;
			}
			catch (Exception ex)
			{
				Dbg.LogExceptionError(this, "Close", ex);
			}

			return ret;
		}

		protected virtual bool OnAboutToOpenStream()
		{
			// Subclasses override this to create or check the stream; returning false leaves the
			// reader unopened.
			return true;
		}

		//--------------------------------------------------------------------

		// Members
		// -------
		private StreamReader		m_reader = null;
		//--------------------------------------------------------------------		
	}
}
