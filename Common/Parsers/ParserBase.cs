/*
 * Base for parsers bound to one input type. Parse checks the source against that type, runs the
 * OnParsingBeginning hook, drops any earlier errors, calls the subclass's DoParsing, then runs
 * OnParsingCompleted. Errors added through AddError gather in a collection that is created on
 * demand and read back through GetErrors. The Trc helpers pair a log line with a timing kept under
 * a named key.
 */
using System;
using Common.BaseClasses;
using Common.Collections;
using Common.Logging;
using Common.Util;

namespace Common.Parsers
{
	/// <summary>
	/// Summary description for ParserBase.
	/// </summary>
	public abstract class ParserBase : BaseClass, IParser
    {
        #region Implementation
        /// <summary>
        /// Set at construction; both Parse and CanParse compare against it.
        /// </summary>
        private Type m_typeOfObjectToParse;
        private ErrorMessageCollection m_errors;
        #region Builder
        protected ParserBase( Type typeOfObjectToParse )
        {
            Logs.Dbg.Log(typeOfObjectToParse, this, "Constructor", "No type of object to parse provided");
            m_typeOfObjectToParse = typeOfObjectToParse;
        }
        #endregion
        #region Accessors / Mutators
        public Type TypeOfObjectToParse
        {
            get { return (m_typeOfObjectToParse); }
        }
        /// <summary>
        /// Creates the collection on first use, so GetErrors returns null until an error has been
        /// added.
        /// </summary>
        protected ErrorMessageCollection GetCreatedErrors()
        {
            if ( m_errors == null )
            {
                m_errors = new ErrorMessageCollection();
            }
            return (m_errors);
        }
        #endregion
        #endregion
        #region Helper Methods
        /// <summary>
        /// Returns null without calling either hook if the source fails the type and null check.
        /// Errors are cleared after OnParsingBeginning, so anything that hook adds is discarded.
        /// </summary>
        public object[] Parse( object source )
        {
            object[] returnValues = null;

            if ( Logs.Dbg.VerifiedClassTypeAndNonNull(this, "Parse", m_typeOfObjectToParse, source, true) )
            {
                OnParsingBeginning();

                m_errors = null;

                returnValues = DoParsing(source);

                OnParsingCompleted();
            }

            return returnValues;
        }

        protected abstract object[] DoParsing(object source);

        public ErrorMessageCollection GetErrors()
        {
            return (m_errors);
        }

        protected virtual void OnParsingBeginning()
        {
        }
        protected virtual void OnParsingCompleted()
        {
        }
        public void AddError(string msg)
        {
            GetCreatedErrors().Add(msg);
        }
        public void AddError(string callingObject, string callingMethod, string msg)
        {
            GetCreatedErrors().Add(callingObject, callingMethod, msg);
        }
        public void AddError(Exception ex)
        {
            GetCreatedErrors().Add(ex);
        }
        public void AddError(string callingObject, string callingMethod, Exception ex)
        {
            GetCreatedErrors().Add(callingObject, callingMethod, ex);
        }

        /// <summary>
        /// False for a null type or when no parse type was set; otherwise TypeHelper.IsTypeOf
        /// decides, comparing the requested type with the configured one.
        /// </summary>
        public virtual bool CanParse( Type typeToParse )
        {
            bool retVal = false;

            Logs.Dbg.Log( typeToParse, this, "CanParse", "No type to parse provided" );

            if ( typeToParse != null )
            {
                Type typeToTest = TypeOfObjectToParse;

                Logs.Dbg.Log( typeToTest, this, "CanParse", "No parsable type found" );

                if ( typeToTest != null )
                {
                    if ( TypeHelper.IsTypeOf( typeToParse, typeToTest ) )
                    {
                        retVal = true;
                    }
                }
            }

            return (retVal);
        }
		/// <summary>
		/// Call with the same key as the matching LogAndMeasureStepTimeEnd, which logs the time
		/// accumulated under that key.
		/// </summary>
		protected virtual void LogAndMeasureStepTimeStart(string callingMethod, string key, string textToLog )
		{
            Logs.Trc.Log(false, this, callingMethod, textToLog + "...");
            Logs.Trc.StartTiming(false, key);
		}
		protected virtual void LogAndMeasureStepTimeEnd(string callingMethod, string key, string textToLog )
		{
            Logs.Trc.Log(false, this, callingMethod, "..." + textToLog);
            Logs.Trc.LogAccumulatedTime(false, this, callingMethod, key, true);
		}
        #endregion
	}
}
