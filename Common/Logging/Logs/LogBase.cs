/*
 * Base for the named logs. It is a collection of formatters that also keeps a table of named
 * timers. The constructor adds an output-window timestamp formatter, and Write sends each LogData
 * to every formatter. BeginTiming stores the current tick count under a key. GetAccumulatedTime
 * subtracts it from the current ticks and returns TimeSpan.MaxValue when the key is missing. The
 * WriteAccumulatedTime overloads then turn the result, or that missing-key case, into a LogData
 * entry.
 */
using System;
using System.Collections;

using Common.BaseClasses ;
using Common.Converter ;
using Common.Converter.Collections ;
using Common.Converter.ValueLines ;
using Common.Converter.Values ;
using Common.Util ;
using Common.Logging.LogFormatters ;
using Common.Logging.LogWriters ;
using Common.Logging.LogDataObjects ;

namespace Common.Logging.Logs
{
    public abstract class LogBase : LogFormatterCollectionWriter
    {
        //#################### private data members ####################
        private Hashtable m_timingKeys = new Hashtable () ;


        /// <summary>
        /// Constructors
        /// </summary>
        protected LogBase ()
        {
            // create a log timestamp writer
            Add ( new LogNameDateTimeLogFormatter ( new OutputWindowLogWriter () ) ) ;
        }


        //#################### INTERFACE - LogBase ####################
        // Similar to IPersistable for initializations, this may be considered the same for each log
        public virtual void Write ( LogData data )
        {
            // The success flag from the formatters is discarded, so callers of Write cannot see a
            // failed write.
            WriteToFormatters ( data ) ;
        }

	    public int NumOfFormatters ()
	    {
            return Count ;
	    }

	    public ILogFormatter GetFormatterAt ( int i )
	    {
            return (ILogFormatter) this[i] ;
	    }
        
        public override String ToString ()
        {
            // Falls back to the base ToString when Name returns null.
            String ret = null ;
            String strName = Name () ;
            if ( strName != null )
                ret = strName ;
            else
                ret = base.ToString () ;
            return ret ;
        }

        public void BeginTiming ( String timingKey )
        {
            if ( timingKey != null )
            {
                // Stores DateTime.Now.Ticks. Starting a key that already exists replaces its start
                // time, because AddTimingKey removes the old entry first.
                ValueLine value = new ValueLine ( new Value ( DateTime.Now.Ticks ) ) ;
                AddTimingKey ( timingKey, value ) ;
            }
        }

        public void WriteAccumulatedTime ( Object callingObject, String methodName, String timingKey, bool removeKey )
        {
            LogData data = null ;
            TimeSpan accum = GetAccumulatedTime ( timingKey, removeKey ) ;
            // TimeSpan.MaxValue is the marker for a missing key. A real elapsed time is never
            // compared against it in any other way.
            if ( accum == TimeSpan.MaxValue )
                data = new LogData ( this, callingObject, methodName, DateTime.Now, "Failed to find '" + timingKey + "' timing key" ) ;
            else
            {
                // The suffix shows whether the timer was consumed. With key "Load" and removeKey
                // false, the entry reads "Spent <description> on Load so far"; with true, it ends
                // in " (total time)".
                String strRemoveKey = " so far" ;
                if ( removeKey )
                    strRemoveKey = " (total time)" ;
                data = new LogData ( this, callingObject, methodName, DateTime.Now, "Spent " + TimeSpanHelper.GetDescription ( accum ) + " on " + timingKey + strRemoveKey ) ;
            }

            Write ( data ) ;
        }

        public void WriteAccumulatedTime ( bool testCondition, Object callingObject, String methodName, String timingKey, bool removeKey )
        {
            if ( testCondition )
                WriteAccumulatedTime ( callingObject, methodName, timingKey, removeKey ) ;
        }

        public void WriteAccumulatedTime ( Object testObject, Object callingObject, String methodName, String timingKey, bool removeKey )
        {
            WriteAccumulatedTime ( testObject == null, callingObject, methodName, timingKey, removeKey ) ;
        }

        protected TimeSpan GetAccumulatedTime ( String timingKey, bool removeKey )
        {
            // Stays MaxValue when the key is missing or its first value is null.
            TimeSpan ret = TimeSpan.MaxValue ;

            // The current time is read before the lookup, so the lookup's cost is not counted in
            // the measured span.
            long longDateTime = DateTime.Now.Ticks ;
            ValueLine line = GetTimingKey ( timingKey, removeKey ) ;
            FallbackLog.Log ( line, this, "GetAccumulatedTime", "No timing key found for '"+timingKey+"'" ) ;
            if ( line != null )
            {
                Value value = line.GetValueAt ( 0 ) ;
                if ( value != null )
                {
                    // The difference is in 100-nanosecond ticks. A start of 10,000,000 and a
                    // current value of 40,000,000 give 30,000,000 ticks, which is 3 seconds.
                    long longTime = longDateTime - value.AsLong () ;
                    ret = new TimeSpan ( longTime ) ;
                }
            }

            return ret ;
        }

        protected void AddTimingKey ( String key, ValueLine line )
        {
            if ( key != null )
            {
                // The one-argument lookup already removes an existing entry, so the Add below does
                // not meet a duplicate key. The empty catch hides any other failure of Add.
                ValueLine tempLine = GetTimingKey ( key ) ;
                if ( tempLine != null )
                    m_timingKeys.Remove ( key ) ;
                if ( line != null )
                {
                    try
                    {
                        m_timingKeys.Add ( key, line ) ;
                    }
                    catch
                    {
                    }
                }
            }
        }
        
        protected ValueLine GetTimingKey ( String key )
        {
            return GetTimingKey ( key, true ) ;
        }

        protected ValueLine GetTimingKey ( String key, bool removeIt )
        {
            ValueLine ret = null ;

            if ( key != null )
            {
                // The Hashtable indexer returns null for a missing key, so a missing key and an
                // absent entry look the same.
                ValueLine line = (ValueLine) m_timingKeys[key] ;
                if ( line != null )
                {
                    ret = line ;
                    if ( removeIt )
                        m_timingKeys.Remove ( key ) ;
                }
            }

            return ret ;
        }

        /// <summary>
        /// Works like the caller-aware overload, but the LogData is built without a calling object
        /// or method name.
        /// </summary>
        public void WriteAccumulatedTime ( String timingKey, bool removeKey )
        {
            LogData data = null ;
            TimeSpan accum = GetAccumulatedTime ( timingKey, removeKey ) ;
            if ( accum == TimeSpan.MaxValue )
                data = new LogData ( this, DateTime.Now, "Failed to find '" + timingKey + "' timing key" ) ;
            else
            {
                String strRemoveKey = " so far" ;
                if ( removeKey )
                    strRemoveKey = " (total time)" ;
                data = new LogData ( this, DateTime.Now, "Spent " + TimeSpanHelper.GetDescription ( accum ) + " on " + timingKey + strRemoveKey ) ;
            }

            Write ( data ) ;
        }

        public void WriteAccumulatedTime ( bool testCondition, String timingKey, bool removeKey )
        {
            // Passing this selects the LogBase overload below.
            if ( testCondition )
                WriteAccumulatedTime ( this, timingKey, removeKey ) ;
        }

        public void WriteAccumulatedTime ( LogBase log, String timingKey, bool removeKey )
        {
            LogData data = null ;
            TimeSpan accum = GetAccumulatedTime ( timingKey, removeKey ) ;
            if ( accum == TimeSpan.MaxValue )
                data = new LogData ( this, DateTime.Now, "Failed to find '" + timingKey + "' timing key" ) ;
            else
            {
                String strRemoveKey = " so far" ;
                if ( removeKey )
                    strRemoveKey = " (total time)" ;
                data = new LogData ( this, DateTime.Now, "Spent " + TimeSpanHelper.GetDescription ( accum ) + " on " + timingKey + strRemoveKey ) ;
            }

            Write ( data ) ;
        }

        /// <summary>
        /// Reversed guard: this writes only when testObject is null.
        /// </summary>
        public void WriteAccumulatedTime ( Object testObject, String timingKey, bool removeKey )
        {
            WriteAccumulatedTime ( testObject == null, timingKey, removeKey ) ;
        }
    } // class
} // namespace
