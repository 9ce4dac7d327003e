/*
 * Base for log writers that hang under a log formatter. It keeps the parent formatter, so a writer
 * can walk up to the owning log collection and its name. It also gives default Abort, ResetOutput
 * and newline behaviour that derived writers override. Write is left abstract.
 */
using System;

using Common.Util ;
using Common.Writers ;
using Common.Logging.LogDataObjects ;
using Common.Logging.LogFormatters ;
using Common.Logging.Logs ;
using Common.BaseClasses ;

namespace Common.Logging.LogWriters
{
    public abstract class LogWriterBase : WriterBase, ILogWriter
    {
        public abstract bool Write ( LogData data ) ;

        protected LogWriterBase ()
        {
        }

        /// <summary>
        /// Sets the parent directly, the same way SetParent does.
        /// </summary>
        protected LogWriterBase ( ILogFormatter parent )
        {
            SetParent ( parent ) ;
        }

        //#################### private data fields ####################
        private ILogFormatter m_parent = null ;

        //#################### ILogWriter - accessors ####################
        public void SetParent ( ILogFormatter parent )
        {
            m_parent = parent ;
        }

        //#################### INTERFACE - LogWriterBase ####################
        public override void Abort ()
        {
            // Overrides WriterBase.Abort, which closes. Here the writer only flushes, so its
            // opened state is unchanged.
            Flush () ;
        }

        public override void ResetOutput ()
        {
        }

        public ILogFormatter GetParent ()
        {
            return m_parent ;
        }

        /// <summary>
        /// Walks writer to formatter to collection writer. It returns null if either link is
        /// missing, and so does GetParentLogName.
        /// </summary>
        protected LogFormatterCollectionWriter GetParentLog ()
        {
            LogFormatterCollectionWriter l = null ;
            ILogFormatter p = GetParent () ;
            if ( p != null )
                l = p.GetParent () ;
            return l;
        }
        
        protected String GetParentLogName ()
        {
            String strName = null ;
            LogFormatterCollectionWriter pl = GetParentLog () ;
            if ( pl != null )
                strName = pl.Name () ;
            return strName ;
        }
        
        public override String Dump ( Indentation indenter, String prefix )
        {
            String ret = base.Dump ( indenter, prefix ) ;
            indenter.Indent () ;
            ret += LoggingHelper.Dump ( indenter, HelperClassBase.ShortClassName ( m_parent ), "Parent" ) ;
            indenter.UnIndent () ;

            return ret ;
        }

        /// <summary>
        /// Default newline writes nothing and reports success. Both overloads return true until a
        /// derived writer overrides them.
        /// </summary>
        public virtual bool WriteNL ()
        {
            return true ;
        }

        public virtual bool WriteNL ( Severity severity )
        {
            return true ;
        }
    }
}
