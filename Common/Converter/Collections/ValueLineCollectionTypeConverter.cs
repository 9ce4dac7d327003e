/*
 * Converts value-line collections to and from their string form for the type-converter framework.
 * Formatting accepts any ValueLineCollection and uses that collection's own GetString. Parsing
 * always produces a CommaSeparatedValueLineCollection, so text is read back as comma-separated
 * whichever collection type wrote it.
 */
using System;
using Common.BaseClasses;
using Common.Util;
using Common.TypeConverters;
using Common.TypeConverters.BaseClasses;
using Common.Logging.Logs;
using Common.Exceptions;

namespace  Common.Converter.Collections {

	public class ValueLineCollectionTypeConverter : ToFromStringTypeConverterBase {
		public ValueLineCollectionTypeConverter() {
		}

		/// <summary>
		/// A null string is logged and yields null instead of an empty collection.
		/// </summary>
		protected override object ConvertFromStringRepresentation(string obj) {
			CommaSeparatedValueLineCollection ret = null;
			Dbg.Log(obj, this, "ConvertFromStringRepresentation", "No object provided");
			if (obj != null) {
				ret = new CommaSeparatedValueLineCollection(obj);
			}
			return ret;
		}

		/// <summary>
		/// Yields null, after logging, for a null object or one that is not a ValueLineCollection.
		/// </summary>
		protected override string ConvertToStringRepresentation(object obj) {
			string ret = null;
			Dbg.Log(obj, this, "ConvertToStringRepresentation", "No object provided");
			if (Dbg.VerifiedClassTypeAndNonNull(this, "ConvertToStringRepresentation", typeof(ValueLineCollection), obj, true)) {
				ValueLineCollection coll = (ValueLineCollection)obj;
                ret = coll.GetString();
			}
			return ret;
		}

	}
}
