/*
 * Fixes a delimited value line to a comma as its delimiter, a tilde as its second delimiter and a
 * pipe as its end-of-record string, passing the same three to every constructor.
 */
using Common.Collections;
using Common.Util;
using Common.BaseClasses;

namespace Common.Converter.ValueLines
{
	public class XmlAttributeValueLine : DelimitedValueLine
	{
		private const string DELIMITER = ",";
		private const string DELIMITER2 = "~";
		private const string EOR_STRING = "|";

		public XmlAttributeValueLine() : base(DELIMITER, DELIMITER2, EOR_STRING)
		{}

		public XmlAttributeValueLine(ValueLine line) : base(line, DELIMITER, DELIMITER2, EOR_STRING)
		{}

		public XmlAttributeValueLine(string csvString) : base(csvString, DELIMITER, DELIMITER2, EOR_STRING)
		{}
	}
}
