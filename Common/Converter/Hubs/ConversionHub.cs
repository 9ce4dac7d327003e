/*
 * Moves ValueLines from a reading spoke to a writing spoke one line at a time, counting converted
 * and failed lines in ref counters supplied by the caller and telling listeners each new total.
 * ConvertNextLine does the work for a single line, and ConvertRemainder, ConvertAll and
 * ConvertLines loop over it. ConvertAll first aborts any spoke that is already open, then runs
 * ConvertRemainder, which closes both spokes with the final result. Each public method can clear
 * the counters before starting, and passes false to the methods it calls so the counts are not
 * cleared again.
 */
using System;
using Common.BaseClasses;
using Common.Logging.Logs;
using Common.Converter.ValueLines;
using Common.Converter.Spokes;

namespace Common.Converter.Hubs
{
	public class ConversionHub : BaseClass
	{
		private IReadingSpoke m_input = null;
		private IWritingSpoke m_output = null;

		/// <summary>
		/// Listeners registered through Add, notified in the order they were added.
		/// </summary>
		private System.Collections.ArrayList m_listeners = new System.Collections.ArrayList();

		public ConversionHub(IReadingSpoke input, IWritingSpoke output) : base()
		{
			SetInputSpoke(input);
			SetOutputSpoke(output);
		}		
				
		protected ConversionHub() : base()
		{}

		protected void SetInputSpoke(IReadingSpoke input)
		{
			Dbg.Log( input, this, "SetInputSpoke", "No input specified" );
			m_input = input;
		}
		
		protected void SetOutputSpoke(IWritingSpoke output)
		{    
			Dbg.Log( output, this, "SetOutputSpoke", "No output specified" );
			m_output = output;
		}
		
		/// <summary>
		/// Restarts conversion from scratch: a spoke that is already open is aborted first, so the
		/// next ConvertNextLine reopens it. Returns false without converting when either spoke is
		/// null.
		/// </summary>
		public virtual bool ConvertAll(ref int convertedRecordCount, ref int failedRecordCount, bool clearRecordCounts)
		{
			bool ok = false;
			if(clearRecordCounts)
			{
				convertedRecordCount = 0;
				failedRecordCount = 0;
			}

			Dbg.Log( m_input, this, "ConvertAll", "No input available" );
			if(m_input != null)
			{
				if(m_input.OpenedInput())
					m_input.AbortInput();

				Dbg.Log( m_output, this, "ConvertAll", "No output available" );
				if(m_output != null)
				{
					if(m_output.OpenedOutput())
						m_output.AbortOutput();

					ok = ConvertRemainder(ref convertedRecordCount, ref failedRecordCount, false);
				}
			}
			return ok;
		}

		/// <summary>
		/// Runs ConvertNextLine until a line fails or the input runs out, then closes output and
		/// input with the final result, even after a failure. End of input counts as success, so a
		/// fully converted source returns true.
		/// </summary>
		public bool ConvertRemainder(ref int convertedRecordCount, ref int failedRecordCount, bool clearRecordCounts)
		{
			bool ok = true;
			ValueLine currentLine = null;

			if(clearRecordCounts)
			{
				convertedRecordCount = 0;
				failedRecordCount = 0;
			}

			do
			{
				ok = ConvertNextLine( ref currentLine, ref convertedRecordCount, ref failedRecordCount, false );
			
			}while(ok && currentLine != null);

			Dbg.Log( m_output, this, "ConvertRemainder", "No output availble" );
			if(m_output != null)
				m_output.CloseOutput(ok);
			
			Dbg.Log( m_input, this, "ConvertRemainder", "No input available" );
			if(m_input != null)
				m_input.CloseInput(ok);
			
			return ok;
		}

		/// <summary>
		/// Possible outcomes: if Read returns null at end of input, the result is true and no
		/// counter changes. A line that Write accepts raises the converted count. A line that is
		/// read but not written, an input that will not open, or a null spoke each raise the failed
		/// count and return false. Input is opened lazily, and output is opened only once there is
		/// a line to write.
		/// </summary>
		public bool ConvertNextLine(
			ref ValueLine convertedLine, ref int convertedRecordCount, ref int failedRecordCount, bool clearRecordCounts)
		{
			bool ok = false;
			if(clearRecordCounts)
			{
				convertedRecordCount = 0;
				failedRecordCount = 0;
			}

			Dbg.Log(m_input, this, "ConvertNextLine", "No input available");
			if(m_input != null)
			{
				Dbg.Log(m_output, this, "ConvertNextLine", "No output available");
				if(m_output != null)
				{
					if(!m_input.OpenedInput())
						m_input.OpenInput();

					if(m_input.OpenedInput())
					{
						ok = true;
						convertedLine = m_input.Read();
					
						if(convertedLine != null)
						{
							if(!m_output.OpenedOutput())
								m_output.OpenOutput();

							// Reset so that a line counts as failed unless the output is open and
							// Write accepts it.
							ok = false;
							if(m_output.OpenedOutput())
							{
								ok = m_output.Write( convertedLine );
								Dbg.Log(!ok, this, "ConvertNextLine", "Failed to convert line:");
								Dbg.Indent(!ok);
								Dbg.LogDump(!ok, convertedLine);
								Dbg.UnIndent(!ok);
							}

							Trc.Log(false, this, "ConvertNextLine", "ValueLine Read:");
							Trc.Indent(false);
							Trc.LogDump(false, convertedLine);
							Trc.UnIndent(false);
						}
					}
				}
			}

			// Counters are incremented before notifying, so listeners get the running total; for
			// example, the third converted line passes 3.
			if(ok && convertedLine != null)
			{
				NotifyListenersOfConvertedRecord( ++convertedRecordCount );
			}
			else if(!ok)
			{
				NotifyListenersOfFailedRecordConversion( ++failedRecordCount );
			}

			return ok;
		}

		/// <summary>
		/// Converts at most lineCount lines, stopping at the first failure or at end of input; a
		/// lineCount of zero or less returns true at once. Unlike ConvertRemainder, it does not
		/// close either spoke.
		/// </summary>
		public bool ConvertLines(
			int lineCount, ref int convertedRecordCount, ref int failedRecordCount, bool clearRecordCounts)
		{
			bool ok = true;
			if(clearRecordCounts)
			{
				convertedRecordCount = 0;
				failedRecordCount = 0;
			}
			for(int i = 0; i < lineCount; i++)
			{
				// Reset on each pass so that a null from Read is seen as end of input, not as a
				// line left over from the previous pass.
				ValueLine convertedLine = null;
				ok = ConvertNextLine( ref convertedLine, ref convertedRecordCount, ref failedRecordCount, false );
				if(!ok || convertedLine == null)
					break;			
			}
			return ok;
		}

		/// <summary>
		/// Null listeners are ignored; the same listener added twice is notified twice.
		/// </summary>
		public void Add( IConversionHubListener listener )
		{
			Dbg.Log( listener, this, "Add", "No listener provided" );
			if(listener != null)
				m_listeners.Add( listener );
		}

		protected void NotifyListenersOfConvertedRecord( int totalConverted )
		{
			if(m_listeners != null)
			{
				int count = m_listeners.Count;
				for(int i = 0; i < count; i++)
				{
					IConversionHubListener listener= (IConversionHubListener)(m_listeners[i]);
					Dbg.Log(listener, this, "NotifyListenersOfConvertedRecord", "No listener at " + i);
					if(listener != null)
						listener.OnConvertedLine( totalConverted );
				}
			}
		}
	
		protected void NotifyListenersOfFailedRecordConversion( int totalFailed )
		{
			if(m_listeners != null)
			{
				int count = m_listeners.Count;
				for(int i = 0; i < count; i++)
				{
					IConversionHubListener listener= (IConversionHubListener)(m_listeners[i]);
					Dbg.Log(listener, this, "NotifyListenersOfFailedRecordConversion", "No listener at " + i);
					if(listener != null)
						listener.OnFailedToConvertLine( totalFailed );
				}
			}
		}

	}
}
