/*
 * A string read/write spoke for tab-delimited text. Incoming strings are parsed into tab-delimited
 * value lines, and outgoing value lines of any kind are rewrapped as tab-delimited before being
 * turned back into strings. The conversion success and failure callbacks deliberately do nothing.
 */
namespace Common.Converter.Spokes {
    using Common.BaseClasses;
    using Common.Logging;
    using Common.Readers;
    using Common.Converter.ValueLines;
    using Common.Writers;
    using Common.Util;

    public class TabDelimitedReadWriteSpoke : StringReadWriteSpoke
    {
        public TabDelimitedReadWriteSpoke(IStringReader input, IStringWriter output) : base(input, output)
		{
		}

		override protected ValueLine GetLineFrom(string line)
		{
			return new TabDelimitedValueLine(line);
		}

		/// <summary>
		/// Any ValueLine, including one read by a spoke for another format, is rewrapped as
		/// tab-delimited so the output always uses tabs.
		/// </summary>
		override protected string GetStringFrom(ValueLine line)
		{
			TabDelimitedValueLine vbdelimited = new TabDelimitedValueLine(line);

            return vbdelimited.GetString();
		}

        public override void OnSuccessfulConversionInput() {
        }

        public override void OnFailedConversionInput() {
        }
    }
}
