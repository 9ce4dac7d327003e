/*
 * Base for value lines parsed from text; the string constructor calls the derived LoadFromString
 * before any derived constructor body runs.
 */
namespace Common.Converter.ValueLines {
	/// <summary>
	/// Summary description for StringConvertableValueLine.
	/// </summary>
	public abstract class StringConvertableValueLine : ValueLine {
		public StringConvertableValueLine(string line) {
			LoadFromString(line);
		}
		public StringConvertableValueLine(ValueLine line) : base(line) {
		}
		public StringConvertableValueLine() : base() {
		}

		protected abstract void LoadFromString(string line);
	}
}
