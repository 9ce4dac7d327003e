/*
 * Base for spokes that turn each ValueLine into text with the subclass's GetStringFrom and pass
 * that text to a StringWriterBase. Each output operation forwards to that writer. When no writer
 * was given, the operation does nothing, and the bool-returning ones return false. OpenOutput
 * resets the writer and then opens it, Write sends one line at a time, and CloseOutput closes the
 * writer and then runs the success or failure hook chosen by the caller's flag.
 */
using System;
using Common.Logging;
using Common.Writers;
using Common.BaseClasses;
using Common.Converter.ValueLines;

namespace Common.Converter.Spokes
{
    public abstract class StringWritingSpoke : WritingSpoke
    {
        // Data Members
        StringWriterBase m_output;

        // Constructors
        public StringWritingSpoke(StringWriterBase output)
        {
            Logs.Dbg.Log(output, this, "Constructor", "No output provided");
            m_output = output;
        }

        /// <summary>
        /// Leaves m_output null, so every operation below takes its no-writer path.
        /// </summary>
        protected StringWritingSpoke()
        {
        }

        // Operators
        public override bool OpenOutput()
        {
            bool success = false;
            
            if (m_output != null)
            {
                // The writer is reset before Open, so a writer left over from an earlier
                // conversion is reset before it is reopened.
                m_output.ResetOutput();
            }

            Logs.Dbg.Log(m_output, this, "OpenOutput", "No input available");
            if (m_output != null)
            {
                success = m_output.Open();
            }
            
            return success;
            }

        public override bool OpenedOutput()
        {
            bool opened = false;
            
            Logs.Dbg.Log(m_output, this, "OpenedOutput", "No output available");
            if (m_output != null)
            {
                opened = m_output.Opened();
            }

            return opened;
        }

        public override bool Write(ValueLine line)
        {
            bool success = false;

            Logs.Dbg.Log(line, this, "Write", "No line provided");
            if (line != null)
            {
                // A null result from GetStringFrom skips the line and makes Write return false
                // without touching the writer.
                string target = GetStringFrom(line);

                Logs.Dbg.Log(target, this, "Write", "No string found in ValueLine");
                if ( target != null ) {
                    Logs.Dbg.Log(m_output, this, "Write", "No output available");
                    if (m_output != null)
                    {
                        success = m_output.Write(target);
                    }
                }
            }

            return success;
        }

        protected abstract string GetStringFrom(ValueLine line);

        public override void FlushOutput()
        {
            Logs.Dbg.Log(m_output, this, "FlushOutput", "No output available");
            if (m_output != null)
            {
                m_output.Flush();
            }
        }

        public override bool CloseOutput(bool conversionSuccessful)
        {
            bool success = false;

            Logs.Dbg.Log(m_output, this, "CloseOutput", "No input available");
            if (m_output != null)
            {
                // The return value reflects only whether Close succeeded, not the conversion
                // outcome.
                success = m_output.Close();
            }

            // The hooks run even when there is no writer or Close fails, and the choice depends
            // only on conversionSuccessful.
            if (conversionSuccessful)
            {
                OnSuccessfulConversionOutput();
            } else {
                OnFailedConversionOutput();
            }
            return success;
        }

        public override void AbortOutput()
        {
            Logs.Dbg.Log(m_output, this, "AbortOutput", "No output available");
            if (m_output != null)
            {
                m_output.Abort();
            }
        }

        public override void ResetOutput()
        {
            Logs.Dbg.Log(m_output, this, "ResetOutput", "No input available");
            if (m_output != null)
            {
                m_output.ResetOutput();
            }
        }
    }
}
