/*
 * Connects an IStringReader and an IStringWriter to the spoke contract. Read takes one string from
 * the reader and turns it into a ValueLine through the subclass's GetLineFrom. Write turns a
 * ValueLine into a string through GetStringFrom and passes it to the writer. Open, close, abort,
 * flush and reset calls are forwarded to whichever side they concern. When the reader or writer is
 * null, each method does nothing and returns false or null.
 */
using System;
using Common.Converter.ValueLines;
using Common.Logging.Logs;
using Common.Readers;
using Common.Util;
using Common.Writers;
using Common.Converter.Values;

namespace Common.Converter.Spokes
{
	/// <summary>
	/// Summary description for StringReadWriteSpoke.
	/// </summary>
	public abstract class StringReadWriteSpoke : ReadWriteSpoke
	{
		
		//--------------------------------------------------------------------------

		// Constructors
		// ------------
		public StringReadWriteSpoke(IStringReader input, IStringWriter output)
		{
			// Either side may be null, for example in a spoke used only for reading; every method
			// checks before using it.
			m_input			= input;
			m_output		= output;
		}

		//--------------------------------------------------------------------------

		// Methods
		// -------

		public override bool OpenInput()
		{
			bool ret = false;

			Dbg.Log(m_input, this, "OpenInput", "No input available");

			if (m_input != null)
			{
				ret = m_input.Open();
			}

			return ret;
		}
		public override bool OpenedInput()
		{
			bool ret = false;

			Dbg.Log(m_input, this, "OpenedInput", "No input available");
			if (m_input != null)
			{
				ret = m_input.Opened();
			}

			return ret;
		}
		public override ValueLine Read()
		{
			ValueLine ret = null;

			Dbg.Log(m_input, this, "Read", "No source available");
			if (m_input != null)
			{
				// A null string from the reader is passed on as a null ValueLine and is never
				// given to GetLineFrom.
				string line = m_input.Read();
				if (line != null)
				{
					ret = GetLineFrom(line);
				}
			}

			return ret;
		}
		public override bool CloseInput(bool conversionSuccessful)
		{
			bool ret = false;

			Dbg.Log(m_input, this, "CloseInput", "No input available");
			if (m_input != null)
			{
				// The result reports only whether the reader closed; the success or failure hook
				// below runs even when there is no reader or Close returned false.
				ret = m_input.Close();
			}

			// See if the caller wants to know about a successful conversion...
			if (conversionSuccessful == true)
			{
				// Which hook runs depends only on the caller's flag, not on the result of closing.
				OnSuccessfulConversionInput();
			}
			else
			{
				OnFailedConversionInput();
			}

			return ret;
		}
		public override void AbortInput()
		{
			Dbg.Log(m_input, this, "AbortInput", "No input available");
			if (m_input != null)
			{
				m_input.Abort();
			}
		}
		public override bool OpenOutput()
		{
			bool ret = false;

			Dbg.Log(m_output, this, "OpenOutput", "No input available");
			if (m_output != null)
			{
				ret = m_output.Open();
			}

			return ret;
		}
		public override bool OpenedOutput()
		{
			bool ret = false;

			Dbg.Log(m_output, this, "OpenedOutput", "No output available");
			if (m_output != null)
			{
				ret = m_output.Opened();
			}

			return ret;
		}
		public override bool Write(ValueLine line)
		{
			bool ret = false;
			Dbg.Log(line, this, "Write", "No line provided");
			if (line != null)
			{
				// Get the string from the ValueLine...
				string str = GetStringFrom(line);
				// When GetStringFrom returns null, nothing is written and Write returns false.
				Dbg.Log(str, this, "Write", "No string found in ValueLine");
				if (str != null)
				{
					// Write the message...
					Dbg.Log(m_output, this, "Write", "No output available");
					if (m_output != null)
					{
						// The writer's own result is returned, so a failed write reads as false.
						ret = m_output.Write(str);
					}
				}
			}

			return ret;
		}
		public override void FlushOutput()
		{
			Dbg.Log(m_output, this, "FlushOutput", "No output available");
			if (m_output != null)
			{
				m_output.Flush();
			}
		}

		public override bool CloseOutput(bool conversionSuccessful)
		{
			bool ret = false;

			Dbg.Log(m_output, this, "CloseOutput", "No input available");
			if (m_output != null)
			{
				// As with CloseInput, the hooks below run whatever the writer's Close returned.
				ret = m_output.Close();
			}

			// See if the caller wants to know about a successful conversion...
			if (conversionSuccessful == true)
			{
				OnSuccessfulConversionOutput();
			}
			else
			{
				OnFailedConversionOutput();
			}

			return ret;
		}

		public override void AbortOutput()
		{
			Dbg.Log(m_output, this, "AbortOutput", "No output available");
			if (m_output != null)
			{
				m_output.Abort();
			}
		}

		public override void ResetOutput()
		{
			Dbg.Log(m_output, this, "ResetOutput", "No input available");
			if (m_output != null)
			{
				// Forwarded only when an output exists; otherwise the call does nothing.
				m_output.ResetOutput();
			}
		}

		//--------------------------------------------------------------------

		// Members
		// -------

		private IStringReader		m_input		= null;
		/// <summary>
		/// The output side; it may be null, and then every output method does nothing and returns
		/// false.
		/// </summary>
		private IStringWriter		m_output		= null;

		//--------------------------------------------------------------------

		// Abstract Members
		// ----------------

		protected abstract string	GetStringFrom(ValueLine line);
	}
}
