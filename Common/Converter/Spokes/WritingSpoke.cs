/*
 * Abstract base for outputs that receive ValueLines: derived classes implement opening, writing
 * each line, flushing, and closing, aborting or resetting the output. The two conversion callbacks
 * do nothing unless overridden.
 */
using System;
using Common.BaseClasses;
using Common.Logging;
using Common.Converter.ValueLines;

namespace Common.Converter.Spokes {
	/// <summary>
	/// Summary description for WritingSpoke.
	/// </summary>
	public abstract class WritingSpoke : BaseClass, IWritingSpoke {
		public WritingSpoke() {
		}

		public abstract bool 	OpenOutput();
		public abstract bool 	OpenedOutput();
		public abstract bool 	Write(ValueLine line);
		public abstract void 	FlushOutput();
		public abstract bool 	CloseOutput(bool conversionSuccessful);
		public abstract void	AbortOutput();
		public abstract void	ResetOutput();
		
		public virtual void OnSuccessfulConversionOutput() { }
		public virtual void OnFailedConversionOutput() { }
	}
}
