using System;
using Common.Util;
using Common.Converter.ValueLines;

namespace  Common.Converter.Collections {

	/// <summary>
	/// A collection of value lines of one kind: lines added to it are converted to
	/// that kind, and a string of lines (one a record, ended by the EOR) is split into them.
	/// </summary>
	public abstract class NewValueLineCollectionBase : ValueLineCollection {

		protected NewValueLineCollectionBase() : base() {
		}

		protected NewValueLineCollectionBase(ValueLineCollection collection) : base() {
			Add(collection);
		}

		protected NewValueLineCollectionBase(ValueLineCollection collection, string eor) : base(eor) {
			Add(collection);
		}

		protected NewValueLineCollectionBase(string valueLines) : base() {
			Add(valueLines);
		}

		protected NewValueLineCollectionBase(string valueLines, string eor) : base(eor) {
			Add(valueLines);
		}

		protected NewValueLineCollectionBase(string[] valueLines) : base() {
			if (valueLines != null) {
				foreach (string s in valueLines) {
					// Each element is one record and is not split on the EOR. Null elements are
					// skipped.
					AddLine(s);
				}
			}
		}

		/// <summary>The line of this collection's kind that the string holds</summary>
		protected abstract ValueLine GetLineFromString(string s);

		/// <summary>The line of this collection's kind that holds the values of the given line</summary>
		protected abstract ValueLine ConvertType(ValueLine line);

		/// <summary>
		/// Every added line goes through ConvertType, so the collection only holds lines of its own
		/// kind.
		/// </summary>
		public override void Add(ValueLine val) {
			base.Add(ConvertType(val));
		}

		public override void Add(ValueLineCollection collection) {
			if (collection != null) {
				int count = collection.Count;
				for (int i = 0; i < count; i++) {
					ValueLine line = collection.GetValueLineAt(i);
					if (line != null) {
						Add(line);
					}
				}
			}
		}

		/// <summary>Adds each record of the string (records are ended by the EOR)</summary>
		public override void Add(string valueLines) {
			if (valueLines != null) {
				// Empty pieces are dropped, so repeated or trailing EORs add no blank records.
				// With EOR "|", "a|b||" adds two lines, a and b.
				string[] lines = valueLines.Split(new string[] { EOR() }, StringSplitOptions.RemoveEmptyEntries);
				foreach (string s in lines) {
					AddLine(s);
				}
			}
		}

		/// <summary>
		/// GetLineFromString already yields this kind, so base.Add is used directly and ConvertType
		/// is not run again.
		/// </summary>
		private void AddLine(string s) {
			if (s != null) {
				// Trailing CR and LF are cut, so records separated by line breaks don't carry them
				// when the EOR doesn't include them.
				base.Add(GetLineFromString(s.TrimEnd('\r', '\n')));
			}
		}
	}
}
