/*
 * Base for custom formatters that act as their own IFormatProvider. GetFormat returns this
 * instance when asked for ICustomFormatter, so String.Format sends each formatted argument to the
 * subclass's Format.
 */
using System;
using System.Xml.Serialization;
using Common.BaseClasses;
using Common.Logging;
using Common.Util;

namespace Common.FormatProviders
{
	/// <summary>
	/// Summary description for FormatProviderBase.
	/// </summary>
	public abstract class FormatProviderBase : BaseClass, IFormatProvider, ICustomFormatter
	{
        #region Core Type
        public FormatProviderBase()
        {
        }
        #endregion
        #region Helpers
        /// <summary>
        /// Returns null for a null type and for any type other than ICustomFormatter. For example,
        /// asking for DateTimeFormatInfo yields null, so the framework falls back to its default
        /// formatting.
        /// </summary>
        public object GetFormat(Type formatType)
        {
            object retVal = null;
            Logs.Dbg.Log(formatType, this, "GetFormat", "No format type provided");
            if ( formatType != null )
            {
                if ( formatType == typeof(ICustomFormatter) )
                {
                    retVal = this;
                }
            }
            return (retVal);
        }
        public abstract string Format(string formatString, object objToConvert, IFormatProvider formatProvider);
        #endregion
        #region Logging
        public override string Dump(Indentation indenter, string prefix)
        {
            string message = base.Dump(indenter, prefix);
            indenter.Indent();

            indenter.UnIndent();
            return message;
        }
        #endregion
    }
}
