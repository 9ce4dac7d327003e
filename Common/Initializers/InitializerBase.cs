/*
 * Runs a one-shot initialization over a set of child initializers. The constructors put the
 * children into a collection, and the first Initialize call forwards to that collection and then
 * sets a flag, so later calls only log. Dump adds the flag and the child list to the base dump.
 */
using System;

using Common.Logging.Logs ;

namespace Common.Initializers
{
	public abstract class InitializerBase : Common.BaseClasses.BaseClass, IInitializer
	{
        private bool m_hasBeenInitialized = false ;
        /// <summary>
        /// Holds the child initializers. Within this class only the constructors add to it, so the
        /// set is fixed before Initialize runs.
        /// </summary>
        IInitializerCollection m_initializers = new IInitializerCollection () ;

		public InitializerBase()
		{
		}

		public InitializerBase( IInitializer initializer )
		{
			m_initializers.Add ( initializer ) ;
		}
        
        public InitializerBase( IInitializer[] initializers )
		{
			m_initializers.Add ( initializers ) ;
		}

        public virtual bool Initialize () 
        {
            bool ret = false ;

            Common.Logging.Logs.Trc.Log ( false, this, "Initialize", ShortClassName () + ".Initialize() called" ) ;

            Common.Logging.Logs.Dbg.Log ( m_hasBeenInitialized, this, "Initialize", "Initialization has already occurred" ) ;

            // Only the first call returns true, so calling Initialize() twice gives true, then
            // false. The flag is set after the children run, so if they throw, it stays false and
            // a later call runs them again.
            if ( ! m_hasBeenInitialized )
            {
                m_initializers.Initialize () ;
                m_hasBeenInitialized = true ;
                ret = true ;
            }
            else
                Common.Logging.Logs.Dbg.Log ( " " ) ; // we need this to reset the indentation levels due to the above log writing out

            return ret ;
        }

        public bool HasBeenInitialized ()
        {
            return m_hasBeenInitialized ;
        }

        /// <summary>
        /// Indents only around the two added entries, so they nest under the base dump's output.
        /// </summary>
        public override String Dump ( Common.BaseClasses.Indentation indenter, String prefix )
        {
            String ret = base.Dump ( indenter, prefix ) ;

            indenter.Indent () ;
            ret += Common.Util.LoggingHelper.Dump ( indenter, m_hasBeenInitialized, "Has Been Initialized" ) ;
            ret += Common.Util.LoggingHelper.Dump ( indenter, m_initializers, "Child Initializers" ) ;
            indenter.UnIndent () ;

            return ret ;
        }
	}
}
