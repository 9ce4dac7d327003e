/*
 * Gives a named "Data" log as a lazily created singleton that is used through static methods. Most
 * methods pass the single instance to LoggingHelper or to the LogBase and
 * LogFormatterCollectionWriter methods it inherits. The protected overloads turn a category and a
 * ValueLine, or a collection of them, into comma-separated text prefixed by the category. The bool
 * and Object overloads act as guards: a bool runs the action only when true, and an Object runs it
 * only when the object is null.
 */
using System;

using Common.BaseClasses ;
using Common.Converter.Collections ;
using Common.Converter.ValueLines ;
using Common.Logging.LogFormatters ;
using Common.Util ;

namespace Common.Logging.Logs
{
    public class Data : LogBase
    {
        //#################### static data members ####################
        public static String NAME = "Data" ;
        /// <summary>
        /// Created on first use by GetInstance. The LogBase constructor then gives it an
        /// output-window timestamp formatter before any other formatter is added.
        /// </summary>
        private static Data m_instance = null ;

        //#################### CONSTRUCTORS ####################
        protected Data ()
        {
        }

        /// <summary>
        /// Nothing is created until the first static call. Every static member goes through here,
        /// so they all share this instance.
        /// </summary>
        public static Data GetInstance ()
        {
            if ( m_instance == null )
                m_instance = new Data () ;
            return m_instance ;
        }

        public override String Name ()
        {
            return NAME ;
        }

        //#################### INTERFACE - formatters ####################
        public static void AddFormatter ( ILogFormatter lf )
        {
            GetInstance ().Add ( lf ) ;
        }

        public static void RemoveFormatter ( ILogFormatter lf )
        {
            GetInstance ().Remove ( lf ) ;
        }

        public static void RemoveAllFormatters ()
        {
            GetInstance ().ClearFormatters () ;
        }

        //#################### INTERFACE - indentation ####################
        public static IndentationIndex Indent ()
        {
            return LoggingHelper.Indent ( (LogBase) GetInstance () ) ;
        }

        public static IndentationIndex UnIndent ()
        {
            return LoggingHelper.UnIndent ( (LogBase) GetInstance () ) ;
        }

        public static IndentationIndex Indent ( bool testCondition )
        {
            return LoggingHelper.Indent ( (LogBase) GetInstance (), testCondition ) ;
        }

        public static IndentationIndex UnIndent ( bool testCondition )
        {
            return LoggingHelper.UnIndent ( (LogBase) GetInstance (), testCondition ) ;
        }

        public static IndentationIndex Indent ( Object testObject )
        {
            return LoggingHelper.Indent ( (LogBase) GetInstance (), testObject ) ;
        }

        public static IndentationIndex UnIndent ( Object testObject )
        {
            return LoggingHelper.UnIndent ( (LogBase) GetInstance (), testObject ) ;
        }

        //#################### INTERFACE - logging ####################
        public static void Log ( String msg )
        {
            LoggingHelper.Log ( (LogBase) GetInstance (), msg ) ;
        }

        /// <summary>
        /// Uses the default NORMAL severity.
        /// </summary>
        protected static void Log ( String category, ValueLine line )
        {
            Log ( category, line, Severity.NORMAL ) ;
        }

        /// <summary>
        /// A null category or line is reported to the debug log and then dropped. A line whose CSV
        /// text comes back null is also dropped quietly.
        /// </summary>
        protected static void Log ( String category, ValueLine line, Severity severity )
        {
            Dbg.Log ( (Object) category, "Data.Log(ValueLine): No category provided" ) ;
            if ( category != null )
            {
                Dbg.Log ( (Object) line, "Data.Log(ValueLine): No line provided" ) ;
                if ( line != null )
                {
                    // Each ValueLine is turned into one comma-separated string before it is
                    // logged.
                    CommaSeparatedValueLine csvLine = new CommaSeparatedValueLine ( line ) ;
                    String strLine = csvLine.GetString () ;
                    if ( strLine != null )
                        Log ( category, strLine, severity ) ;
                }
            }
        }

        protected static void Log ( String category, ValueLineCollection collection )
        {
            Log ( category, collection, Severity.NORMAL ) ;
        }

        /// <summary>
        /// Each line is logged as its own entry with the same category. A null entry in the
        /// collection is skipped by the check in the single-line overload.
        /// </summary>
        protected static void Log ( String category, ValueLineCollection collection, Severity severity )
        {
            Dbg.Log ( (Object) collection, "Data.Log(ValueLineCollection): No collection provided" ) ;
            if ( collection != null )
            {
                int numObjects = collection.Count ;
                for ( int i = 0 ; i < numObjects ; i ++ )
                {
                    ValueLine line = collection.GetValueLineAt ( i ) ;
                    Log ( category, line, severity ) ;
                }
            }
        }

        protected static void Log ( String category, String msg )
        {
            Log ( category, msg, Severity.NORMAL ) ;
        }

        public static void Log ( String msg, Severity severity )
        {
            LoggingHelper.Log ( (LogBase) GetInstance (), msg, severity ) ;
        }

        public static void Log ( String category, String msg, Severity severity )
        {
            // Wraps the category in braces before the text, so category "Net" and message "up"
            // become "{Net},up".
            Log ( "{" + category + "}," + msg, severity ) ;
        }

        //#################### INTERFACE - outputs ####################
        public static void ResetOutputs ()
        {
            GetInstance ().ResetFormatterOutputs () ;
        }

        /// <summary>
        /// Runs only when the condition is true.
        /// </summary>
        public static void ResetOutputs ( bool testCondition )
        {
            if ( testCondition )
                ResetOutputs () ;
        }

        //#################### INTERFACE - timing ####################
        public static void StartTiming ( String timingKey )
        {
            LoggingHelper.StartTiming ( (LogBase) GetInstance (), timingKey ) ;
        }

        public static void StartTiming ( bool testCondition, String timingKey )
        {
            // testCondition is always true at this point, yet it is still passed to the helper
            // overload.
            if ( testCondition )
                LoggingHelper.StartTiming ( (LogBase) GetInstance (), testCondition, timingKey ) ;
        }

        public static void LogAccumulatedTime ( bool testCondition, String timingKey, bool removeKey )
        {
            if ( testCondition )
                LogAccumulatedTime ( timingKey, removeKey ) ;
        }

        /// <summary>
        /// Reversed guard: this logs only when testObject is null.
        /// </summary>
        public static void LogAccumulatedTime ( Object testObject, String timingKey, bool removeKey )
        {
            LogAccumulatedTime ( testObject == null, timingKey, removeKey ) ;
        }

        public static void LogAccumulatedTime ( String timingKey, bool removeKey )
        {
            // Reads the time from the instance's timing table, which BeginTiming fills. If
            // removeKey is true, the key is removed after this read. A missing key gives
            // TimeSpan.MaxValue, and this method logs that value's description without checking
            // for it.
            TimeSpan accum = GetInstance ().GetAccumulatedTime ( timingKey, removeKey ) ;
            // Logs with the timing key as the category, so the entry reads "{key},<description>".
            Log ( timingKey, TimeSpanHelper.GetDescription ( accum ), Severity.NORMAL ) ;
        }

        //#################### INTERFACE - bars ####################
        public static void WriteBar ( TextBar bar )
        {
            LoggingHelper.WriteBarIntoLog ( (LogBase) GetInstance (), bar ) ;
        }

        public static void WriteBar ( String title )
        {
            LoggingHelper.WriteBarIntoLog ( (LogBase) GetInstance (), title ) ;
        }

        /// <summary>
        /// Runs only when the condition is true, like the other bool bar overloads.
        /// </summary>
        public static void WriteBar ( bool testCondition, TextBar bar )
        {
            if ( testCondition )
                WriteBar ( bar ) ;
        }

        public static void WriteBar ( bool testCondition, String title )
        {
            if ( testCondition )
                WriteBar ( title ) ;
        }

        public static void WriteBar ()
        {
            LoggingHelper.WriteBarIntoLog ( (LogBase) GetInstance () ) ;
        }

        public static void WriteBar ( bool testCondition )
        {
            if ( testCondition )
                WriteBar () ;
        }
    }
}
