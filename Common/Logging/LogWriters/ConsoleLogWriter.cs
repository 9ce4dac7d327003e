/*
 * Writes formatted log entries to the console and reports success on every call. It never signals
 * a failure back to the logging pipeline.
 */
namespace Common.Logging.LogWriters {
    using System;

    using Common.BaseClasses;
    using Common.Logging.LogDataObjects;
    using Common.Logging.LogFormatters;

    public class ConsoleLogWriter : LogWriterBase {
        public ConsoleLogWriter() : base() {
        }

        public ConsoleLogWriter(ILogFormatter parent) : base(parent) {
        }

        public override bool Write(LogData data) {
            Console.WriteLine(data.MessageFromFormatter);

            return true;
        }

        /// <summary>
        /// WriteLine of Environment.NewLine emits two line breaks, so the console shows one blank
        /// line.
        /// </summary>
        public override bool WriteNL() {
            Console.WriteLine(Environment.NewLine);

            return true;
        }
        /// <summary>
        /// Severity is ignored, and every blank line looks the same on the console.
        /// </summary>
        public override bool WriteNL(Logs.Severity severity) {
            return WriteNL();
        }
    }
}
