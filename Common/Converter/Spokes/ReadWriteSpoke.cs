/*
 * Defines the contract of a spoke in a conversion: an input side that opens, reads one ValueLine
 * at a time and closes, and an output side that opens, writes, flushes, resets and closes. Both
 * close methods take a flag saying whether the conversion succeeded. The success and failure hooks
 * are empty virtual methods, so subclasses override only those they need. GetLineFrom turns one
 * raw text line into a ValueLine.
 */
using System;
using Common.BaseClasses;
using Common.Logging.Logs;
using Common.Util;
using Common.Converter.ValueLines;

namespace Common.Converter.Spokes
{
	/// <summary>
	/// Summary description for ReadWriteSpoke.
	/// </summary>
	public abstract class ReadWriteSpoke : BaseClass, IReadWriteSpoke
	{
		#region IReadWriteSpoke Members

		public abstract bool OpenInput();
		public abstract bool OpenedInput();
		public abstract ValueLine Read();
		public abstract bool CloseInput(bool conversionSuccessful);
		public abstract void AbortInput();
		public abstract bool OpenOutput();
		public abstract bool OpenedOutput();

		public abstract bool Write(ValueLine line);
		public abstract void FlushOutput();
		public abstract bool CloseOutput(bool conversionSuccessful);
		public abstract void AbortOutput();
		public abstract void ResetOutput();
		/// <summary>
		/// Empty by default, like the other three hooks, so a subclass that doesn't override it
		/// gets no notification.
		/// </summary>
		public virtual void OnSuccessfulConversionInput()
		{
		}

		public virtual void OnFailedConversionInput()
		{
		}

		public virtual void OnSuccessfulConversionOutput()
		{
		}

		public virtual void OnFailedConversionOutput()
		{
		}

		#endregion

		/// <summary>
		/// Subclasses parse one text line into a ValueLine here; the base does not check what is
		/// returned.
		/// </summary>
		protected abstract ValueLine GetLineFrom(string line);
	}
}
