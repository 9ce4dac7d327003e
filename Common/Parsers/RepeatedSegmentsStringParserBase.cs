/*
 * Base for parsers that cut a source string into repeated segments and turn each segment into
 * result objects. DoParsing runs a fixed pipeline: the source must be a non-null String, then
 * pre-parsing replacements run, then GetPhrases cuts segments between the subclass's start and end
 * markers. Each segment then goes to GetResultsFromPhrase, and all results are concatenated into
 * one Object array. Exceptions at every stage are logged and swallowed, so a failure yields null
 * or partial results rather than throwing.
 */
namespace Common.Parsers {
    using System;

    using Common.Logging;
    using Common.Util;

    public abstract class RepeatedSegmentsStringParserBase : StringParserBase, IRepeatedSegmentsParser {
        protected abstract object[] GetResultsFromPhrase(string phrase);

        /// <summary>
        /// The initial value is replaced by the constructor argument, even when that argument is
        /// null.
        /// </summary>
        private Type m_typeOfResult = typeof(Object);

        protected RepeatedSegmentsStringParserBase(Type typeOfResult)
        : base() {
            Logs.Dbg.Log(typeOfResult, this, "Constructor", "No type of the results provided");

            m_typeOfResult = typeOfResult;
        }

        public virtual Type GetTypeOfResult() {
            return m_typeOfResult;
        }
        public Type TypeOfResult { get { return m_typeOfResult; } }

        protected virtual String DoPreParsingReplacements(String source) {
            return source;
        }

        /// <summary>
        /// Returns null when the source is not a string, when no phrases are found, or when a stage
        /// throws. A failure inside one phrase loses only that phrase's results.
        /// </summary>
        protected override Object[] DoParsing(Object source) {
            Object[] results = null;

            if ( Logs.Dbg.VerifiedClassTypeAndNonNull(this, "DoParsing", typeof(String), source, true) ) {
                try {
                    String resultingSource = DoPreParsingReplacements((String)source);
                    Logs.Dbg.Log(resultingSource, this, "DoParsing", "No source string returned from the DoPreParsingReplacements() method");

                    if ( resultingSource != null ) {
                        String[] phrases = null;

                        try {
                            phrases = GetPhrases(resultingSource);
                        }
                        catch ( Exception ex4 ) {
                            LoggingHelper.DoublyLogExceptionError(this, "DoParsing", ex4);
                        }

                        if ( !EmptyArray(phrases) ) {
                            try {
                                results = GetResultsFromPhrases(phrases);
                            }
                            catch ( Exception ex3 ) {
                                LoggingHelper.DoublyLogExceptionError(this, "DoParsing", ex3);
                            }
                        }
                    }
                }
                catch ( Exception ex2 ) {
                    LoggingHelper.DoublyLogExceptionError(this, "DoParsing", ex2);
                }
            }

            return results;
        }

        /// <summary>
        /// Both markers must be non-null; both are matched case-insensitively unless a subclass
        /// overrides the two flags below.
        /// </summary>
        protected virtual String[] GetPhrases(String source) {
            String[] phrases = null;

            String repeatedSegmentStartingString = GetRepeatedSegmentStartingString();
            Logs.Dbg.Log(repeatedSegmentStartingString, this, "GetPhrases", "No beginning phrase available");

            if ( repeatedSegmentStartingString != null ) {
                String repeatedSegmentEndingString = GetRepeatedSegmentEndingString();
                Logs.Dbg.Log(repeatedSegmentEndingString, this, "GetPhrases", "No ending phrase available");

                if ( repeatedSegmentEndingString != null ) {
                    phrases = StringHelper.GetPhrases(
                        source, 
                        repeatedSegmentStartingString, RepeatedSegmentStartingStringIsCaseInSensitive(), 
                        repeatedSegmentEndingString, RepeatedSegmentEndingStringIsCaseInSensitive());
                }
            }
            return phrases;
        }

        protected abstract String GetRepeatedSegmentStartingString();
        protected abstract String GetRepeatedSegmentEndingString();

        protected virtual bool RepeatedSegmentStartingStringIsCaseInSensitive() {
            return true;
        }

        protected virtual bool RepeatedSegmentEndingStringIsCaseInSensitive() {
            return true;
        }

        /// <summary>
        /// Partial results are appended in phrase order. A null phrase records an error with its
        /// 0-based index and parsing continues with the next phrase.
        /// </summary>
        protected Object[] GetResultsFromPhrases(String[] phrases) {
            Object[] results = null;

            if ( !EmptyArray(phrases) ) {
                int numberOfPhrases = phrases.Length;

                if ( numberOfPhrases > 0 ) {
                    for ( int i = 0; i < numberOfPhrases; i++ ) {
                        String phrase = phrases[i];

                        if ( phrase != null ) {
                            try {
                                Object[] partial = GetResultsFromPhrase(phrase);

                                results = (Object[])ArrayHelper.Append(results, partial, typeof(Object));
                            }
                            catch ( Exception ex ) {
                                LoggingHelper.DoublyLogExceptionError(this, "GetResultsFromPhrases", ex);
                            }
                        }
                        else {
                            AddError("Phrase number " + i + " in the source file is bad");
                        }
                    }
                }
            }
            return results;
        }
    }
}
