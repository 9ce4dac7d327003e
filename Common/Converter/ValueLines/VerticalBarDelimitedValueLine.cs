/*
 * Two DelimitedValueLine variants that differ only in their field delimiter, "|" versus ",". Both
 * pass a double quote as the second delimiter. Each can be built empty, converted from another
 * ValueLine, or parsed from a string.
 */
using System;

using Common.Util;
using Common.Logging.Logs;
using Common.Exceptions;

namespace  Common.Converter.ValueLines {

	public class VerticalBarDelimitedValueLine : DelimitedValueLine {

		public VerticalBarDelimitedValueLine() : base(DELIMITER, DELIMITER2) {
		}
		public VerticalBarDelimitedValueLine(ValueLine line) : base(line, DELIMITER, DELIMITER2) {
		}

		/// <summary>
		/// Parsing from a string also passes "\n" to the base constructor along with both
		/// delimiters.
		/// </summary>
		public VerticalBarDelimitedValueLine(string csvString) : base(csvString, DELIMITER, DELIMITER2, "\n") {
		}

		private const string DELIMITER = "|";
		private const string DELIMITER2 = @"""";
	}

    public class CommaSeparatedValueLine : DelimitedValueLine {

		public CommaSeparatedValueLine() : base(DELIMITER, DELIMITER2) {
		}
		public CommaSeparatedValueLine(ValueLine line) : base(line, DELIMITER, DELIMITER2) {
		}
		public CommaSeparatedValueLine(string csvString) : base(csvString, DELIMITER, DELIMITER2, "\n") {
		}

		private const string DELIMITER = ","; 
		private const string DELIMITER2 = @"""";
    }
}
