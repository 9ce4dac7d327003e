/*
 * Makes every line in the collection a CommaSeparatedValueLine: the base hands each record string
 * to GetLineFromString, and each added line is rebuilt through ConvertType.
 */
using System;
using Common.Converter.ValueLines;

namespace  Common.Converter.Collections {

	public class CommaSeparatedValueLineCollection : NewValueLineCollectionBase {

		public CommaSeparatedValueLineCollection() : base() {
		}

		public CommaSeparatedValueLineCollection(ValueLineCollection collection)
			: base(collection) {
		}

		public CommaSeparatedValueLineCollection(string valueLines) : base(valueLines) {
		}

		protected override ValueLine GetLineFromString(string s) {
			return new CommaSeparatedValueLine(s);
		}

		protected override ValueLine ConvertType(ValueLine line) {
			ValueLine ret = null;
			// A null line is returned as null, not wrapped.
			if (line != null) {
				ret = new CommaSeparatedValueLine(line);
			}
			return ret;
		}
	}
}
