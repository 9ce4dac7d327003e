/*
 * The reading end of a conversion. It pulls text lines from a StringReaderBase and turns each one
 * into a ValueLine through the subclass's GetLineFrom. The calls are expected in this order:
 * OpenInput, then Read repeatedly until it returns null, then CloseInput with the outcome, or
 * AbortInput instead. When no reader was supplied, every step logs and then does nothing,
 * returning false or null.
 */
using System;

using Common.BaseClasses;
using Common.Exceptions;
using Common.Converter.Collections;
using Common.Converter.ValueLines;
using Common.Logging.Logs;
using Common.Readers;

namespace Common.Converter.Spokes {
	public abstract class StringReadingSpoke : ReadingSpoke {
        /// <summary>
        /// Called only with non-null strings, so implementations do not need a null check.
        /// </summary>
        protected abstract ValueLine GetLineFrom(string line);

        /// <summary>
        /// A null reader is logged but still stored, and every later operation then degrades to its
        /// no-reader result.
        /// </summary>
        public StringReadingSpoke(StringReaderBase input) {
            Dbg.Log(input, this, "Constructor", "No input source provided");
            m_input = input;
        }

        public override bool OpenInput() {
            bool ret = false;
            Dbg.Log(m_input, this, "OpenInput", "No input available");
            if (m_input != null) {
                ret = m_input.Open();
            }
            return ret;
        }

        public override bool OpenedInput() {
            bool ret = false;
            Dbg.Log(m_input, this, "OpenedInput", "No input available");
            if (m_input != null) {
                ret = m_input.Opened();
            }
            return ret;
        }


        /// <summary>
        /// A null from the reader means the input is used up. It is returned as null without
        /// calling GetLineFrom.
        /// </summary>
        public override ValueLine Read() {
            ValueLine ret = null;
            Dbg.Log(m_input, this, "Read", "No source available");
            if (m_input != null) {
                string line = m_input.Read();
                if (line != null) {
                    ret = GetLineFrom(line);
                }
            }
            return ret;
        }


        /// <summary>
        /// The success or failure hook runs even when there is no reader or closing fails. The
        /// return value reflects only the close.
        /// </summary>
        public override bool CloseInput(bool conversionSuccessful) {
            bool ret = false;
            Dbg.Log(m_input, this, "CloseInput", "No input available");
            if (m_input != null) {
                ret = m_input.Close();
            }
            if (conversionSuccessful) {
                OnSuccessfulConversionInput();
            } else {
                OnFailedConversionInput();
            }
            return ret;
        }

        /// <summary>
        /// Unlike CloseInput, this path runs neither the success hook nor the failure hook.
        /// </summary>
        public override void AbortInput() {
            Dbg.Log(m_input, this, "AbortInput", "No input available");
            if (m_input != null) {
                m_input.Abort();
            }
        }

        private StringReaderBase m_input;
	}
}
