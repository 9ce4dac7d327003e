/*
 * Abstract base for input spokes: derived classes supply opening, reading, closing and aborting.
 * The two conversion hooks do nothing by default and may be overridden.
 */
using System;
using Common.BaseClasses;
using Common.Converter.ValueLines;
using Common.Logging.Logs;

namespace Common.Converter.Spokes
{
	public abstract class ReadingSpoke : BaseClass, IReadingSpoke
	{
		public abstract bool OpenInput();
		public abstract bool OpenedInput();
		public abstract ValueLine Read();
		
		public abstract bool CloseInput(bool conversionSuccessful);
		public abstract void AbortInput();

		public ReadingSpoke() : base()
		{}

		public virtual void OnSuccessfulConversionInput()
		{}

		public virtual void OnFailedConversionInput()
		{}


	}
}
