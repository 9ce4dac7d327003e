/*
 * Base writer that tracks only whether it is open. Open and Close set and clear one flag and
 * report success, Abort closes, and Flush does nothing. Derived writers override these and define
 * ResetOutput. Dump adds the opened flag.
 */
using System;

using Common.Util ;
using Common.BaseClasses ;

namespace Common.Writers
{
	public abstract class WriterBase : BaseClass, IWriter
	{
        public abstract void ResetOutput () ;
        
        //#################### private data members ####################
        private bool m_opened ;
      
        //#################### INTERFACE - IWriter ####################
        public virtual bool Open () 
        {
            SetOpened () ;
            return true ;
        }
      
        public virtual bool Close () 
        {
            SetClosed () ;
            return true ;
        }

        public virtual void Flush ()
        {
        }
      
        /// <summary>
        /// By default, aborting is just closing. LogWriterBase overrides this to flush instead.
        /// </summary>
        public virtual void Abort ()
        {
            Close () ;
        }

        protected virtual void SetOpened ( bool opened )
        {
            m_opened = opened ;
        }
      
        protected virtual void SetOpened ()
        {
            SetOpened ( true ) ;
        }
      
        public virtual bool Opened () 
        {
            return m_opened ;
        }
      
        public virtual bool Closed ()
        {
            // Always the opposite of Opened, because both read the same flag.
            return ! m_opened ;
        }
      
        protected virtual void SetClosed ()
        {
            m_opened = false ;
        }

        public override String Dump ( Indentation indenter, String prefix )
        {
            String ret = base.Dump ( indenter, prefix ) ;

            indenter.Indent () ;
            ret += LoggingHelper.Dump ( indenter, m_opened           , "Opened"           ) ;
            indenter.UnIndent () ;

            return ret ;
        }
    }
}
