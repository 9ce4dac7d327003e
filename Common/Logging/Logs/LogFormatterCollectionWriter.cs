/*
 * Holds an ordered list of log formatters and fans each operation out to all of them: write,
 * newline, indent, unindent, reset and flush. A null entry is skipped. Write and newline return
 * false if any formatter fails or throws, but they still run the remaining formatters. Add also
 * makes this collection the parent of the formatter, so formatters and their writers can find the
 * owning log and its Name.
 */
using System;

using Common.Logging.LogWriters ;
using Common.Logging.LogFormatters ;
using Common.Logging.LogDataObjects ;

using Common.BaseClasses ;
using Common.Util ;


namespace Common.Logging.Logs
{
    public abstract class LogFormatterCollectionWriter : BaseCollectionBase
    {
        // Need this so we know who owner is
        public abstract String Name () ;

        public LogFormatterCollectionWriter ()
        {
        }

        //#################### INTERFACE - LogFormatterCollectionWriter ####################
        protected virtual bool WriteToFormatters ( LogData data )
        {
            // Starts as true and only ever changes to false, so an empty collection reports
            // success.
            bool ret = true ;

            int nNumObjects = Count ;
            for ( int i = 0 ; i < nNumObjects ; i ++ )
            {
                ILogFormatter formatter = (ILogFormatter) this[i] ;
                if ( formatter != null )
                {
                    try
                    {
                        bool validWrite = formatter.Write ( data ) ;
                        if ( ! validWrite )
                            ret = false ;
                    }
                    catch ( Exception ex )
                    {
                        // The exception text goes straight to the output window instead of back
                        // through the log. This keeps a failing formatter from starting another
                        // write here.
                        OutputWindowLogWriter.Write ( "LogFormatterCollectionWriter.WriterToFormatters: " + ex.Message ) ;
                        ret = false ;
                    }
                }
            }

            return ret ;
        }

        public virtual IndentationIndex IndentFormatters ()
        {
            // Returns the index from the last non-null formatter, or null when there are none.
            // Earlier formatters' results are discarded.
            IndentationIndex ret = null ;

            int nNumObjects = Count ;
            for ( int i = 0 ; i < nNumObjects ; i ++ )
            {
                ILogFormatter formatter = (ILogFormatter) this[i] ;
                if ( formatter != null )
                    ret = formatter.Indent () ;
            }

            return ret ;
        }

        public virtual IndentationIndex UnIndentFormatters ()
        {
            IndentationIndex ret = null ;

            int nNumObjects = Count ;
            for ( int i = 0 ; i < nNumObjects ; i ++ )
            {
                ILogFormatter formatter = (ILogFormatter) this[i] ;
                if ( formatter != null )
                    ret = formatter.UnIndent () ;
            }

            return ret ;
        }

        public virtual void ResetFormatterOutputs()
        {
            int nNumObjects = Count ;
            for ( int i = 0 ; i < nNumObjects ; i ++ )
            {
                ILogFormatter formatter = (ILogFormatter) this[i] ;
                if ( formatter != null )
                    formatter.ResetOutputs () ;
            }
        }

        public virtual void FlushFormatters()
        {
            int nNumObjects = Count ;
            for ( int i = 0 ; i < nNumObjects ; i ++ )
            {
                ILogFormatter formatter = (ILogFormatter) this[i] ;
                if ( formatter != null )
                    formatter.Flush () ;
            }
        }

        /// <summary>
        /// A null formatter is ignored. Anything added here gets this collection as its parent.
        /// </summary>
        public void Add ( ILogFormatter obj )
        {
            if ( obj != null )
            {
                List.Add ( obj ) ;
                obj.SetParent ( this ) ;
            }
        }

        public int IndexOf ( ILogFormatter obj )
	    {
		    return List.IndexOf ( obj ) ;
	    }

	    /// <summary>
	    /// Unlike Add, this neither rejects null nor calls SetParent on the formatter.
	    /// </summary>
	    public void Insert ( int index, ILogFormatter obj )
	    {
		    List.Insert ( index, obj ) ;
	    }

	    public void Remove ( ILogFormatter obj )
	    {
		    List.Remove ( obj ) ;
	    }

	    public bool Contains ( ILogFormatter obj )
	    {
		    return List.Contains ( obj ) ;
	    }

	    protected void ClearFormatters ()
	    {
		    Clear () ;
	    }

        /// <summary>
        /// Severity is ignored, and every formatter gets a plain newline.
        /// </summary>
        public virtual bool WriteNL ( Severity severity )
        {
            return WriteNL () ;
        }

        public virtual bool WriteNL ()
        {
            bool ret = true ;

            int nNumObjects = Count ;
            for ( int i = 0 ; i < nNumObjects ; i ++ )
            {
                ILogFormatter formatter = (ILogFormatter) this[i] ;
                if ( formatter != null )
                {
                    try
                    {
                        bool validWrite = formatter.WriteNL () ;
                        if ( ! validWrite )
                            ret = false ;
                    }
                    catch
                    {
                        ret = false ;
                    }
                }
            }

            return ret ;
        }
    }
}
