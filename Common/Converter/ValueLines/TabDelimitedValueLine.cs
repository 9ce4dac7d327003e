/*
 * Specialises DelimitedValueLine for tab-separated text, passing a tab and a double quote as its
 * two delimiters, and also a newline when parsing a string.
 */
using Common.Logging;
using Common.Converter.Values;

namespace Common.Converter.ValueLines {
	/// <summary>
	/// Summary description for TabDelimitedValueLine.
	/// </summary>
	public class TabDelimitedValueLine : DelimitedValueLine {
		private const string DELIMITER = "\t";
		private const string DELIMITER2 = "\"";
		
		public TabDelimitedValueLine() : base(DELIMITER, DELIMITER2) {
		}
		public TabDelimitedValueLine(ValueLine line) : base (line, DELIMITER, DELIMITER2) {
		}
		public TabDelimitedValueLine(string csvString) : base(csvString, DELIMITER, DELIMITER2, "\n") {
		}
	}
}
