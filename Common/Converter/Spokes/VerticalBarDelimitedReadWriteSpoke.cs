/*
 * The vertical-bar counterpart of the tab-delimited spoke. Each input string is parsed as a
 * vertical-bar-delimited value line. Before writing, any ValueLine is rewrapped as
 * vertical-bar-delimited, so data read in another format is emitted with bars. Both conversion
 * notification hooks are empty overrides.
 */
namespace Common.Converter.Spokes {
    using Common.BaseClasses;
    using Common.Logging;
    using Common.Readers;
    using Common.Converter.ValueLines;
    using Common.Writers;
    using Common.Util;

    public class VerticalBarDelimitedReadWriteSpoke : StringReadWriteSpoke {
        public VerticalBarDelimitedReadWriteSpoke(IStringReader input, IStringWriter output)
            : base(input, output) {
        }

        protected override ValueLine GetLineFrom(string line) {
            return new VerticalBarDelimitedValueLine(line);
        }

        /// <summary>
        /// Wrapping the incoming line converts lines that came from other delimited formats into
        /// this one before GetString formats them.
        /// </summary>
        protected override string GetStringFrom(ValueLine line) {
            VerticalBarDelimitedValueLine vbdelimited = new VerticalBarDelimitedValueLine(line);

            return vbdelimited.GetString();
        }

        public override void OnSuccessfulConversionInput() {
        }

        public override void OnFailedConversionInput() {
        }
    }
}
