/*
 * Declares an abstract writer whose subclasses write one ValueLine and return a bool.
 */
using System.Windows.Forms;
using Common.Converter.ValueLines;
using Common.Util;
using Common.Logging;

namespace Common.Writers {
	public abstract class ValueLineWriterBase : WriterBase, IValueLineWriter {

		public abstract bool Write(ValueLine lin);
		
	}
}
