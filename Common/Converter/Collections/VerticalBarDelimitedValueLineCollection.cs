/*
 * A value-line collection whose lines are vertical-bar delimited. Its overrides give the base
 * collection a parser for raw strings and a converter that rebuilds lines coming from other
 * collections as VerticalBarDelimitedValueLine. Collections of this same type are added through
 * AddWithoutConversion, because their lines already have the right form.
 */
using System;
using Common.BaseClasses;
using Common.Util;
using Common.Logging.Logs;
using Common.Exceptions;
using Common.Converter.ValueLines;

namespace  Common.Converter.Collections {

	public class VerticalBarDelimitedValueLineCollection : NewValueLineCollectionBase {

		public VerticalBarDelimitedValueLineCollection() : base() {
		}

		/// <summary>
		/// Copies by adding the other collection's lines as they are, without passing each through
		/// ConvertType.
		/// </summary>
		public VerticalBarDelimitedValueLineCollection(VerticalBarDelimitedValueLineCollection collection) {
			AddWithoutConversion(collection);
		}

		public VerticalBarDelimitedValueLineCollection(ValueLineCollection collection)
			: base(collection) {
		}

		public VerticalBarDelimitedValueLineCollection(string valueLines) : base(valueLines) {
		}

		public VerticalBarDelimitedValueLineCollection(string[] valueLines) : base(valueLines) {
		}

		protected override ValueLine GetLineFromString(string s) {
			VerticalBarDelimitedValueLine ret = new VerticalBarDelimitedValueLine(s);
			return ret;
		}


		public void Add(VerticalBarDelimitedValueLineCollection collection) {
			AddWithoutConversion(collection);
		}

		/// <summary>
		/// A null line yields null; any other line is rebuilt with the vertical-bar delimiter.
		/// </summary>
		protected override ValueLine ConvertType(ValueLine line) {
			ValueLine ret = null;
			if (line != null) {
				ret = new VerticalBarDelimitedValueLine(line);
			}
			return ret;
		}
   }

}
