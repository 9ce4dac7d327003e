/*
 * Formats a DateTime, or a string first parsed into one, with the given format string, acting as
 * the ICustomFormatter that the base GetFormat hands out.
 */
using System;
using Common.BaseClasses;
using Common.Util;

namespace Common.FormatProviders
{
	/// <summary>
	/// Summary description for SimpleDateTimeToDateTimeFormatProvider.
	/// </summary>
	public class SimpleDateTimeToDateTimeFormatProvider : FormatProviderBase
	{
        #region Core Type
        public SimpleDateTimeToDateTimeFormatProvider()
		{
		}
        /// <summary>
        /// A null object yields an empty string. A DateTime is formatted directly, and a string is
        /// parsed with DateTime.Parse under the current culture and then formatted. Any other type
        /// throws ArgumentException. A null or empty formatString gives the general default
        /// pattern.
        /// </summary>
        public override string Format(string formatString, object objToConvert, IFormatProvider formatProvider)
        {
            string msg = "";

            if ( objToConvert != null )
            {
                if ( objToConvert is DateTime )
                {
                    DateTime val = (DateTime)objToConvert;
                    // Formatting failures are rethrown as ArgumentException naming formatString,
                    // with the original kept as the inner exception.
                    try
                    {
                        msg = val.ToString( formatString );
                    }
                    catch ( Exception ex )
                    {
                        throw new ArgumentException( "Bad format string [" + formatString + "] for DateTime ToString(formatString) convertsion", "formatString", ex );
                    }

                }
                else if ( objToConvert is string )
                {
                    DateTime dt = DateTime.MinValue;
                    try
                    {
                        // A parse failure names objToConvert rather than formatString, so callers
                        // can tell bad input from a bad pattern. For example, "not a date" fails
                        // here before the pattern is ever tried.
                        dt = DateTime.Parse((string)objToConvert);
                    }
                    catch ( Exception ex )
                    {
                        throw new ArgumentException( "Bad string to convert [" + objToConvert.ToString() + "] for DateTime Parse(string) convertsion", "objToConvert", ex );
                    }

                    try
                    {
                        msg = dt.ToString( formatString );
                    }
                    catch ( Exception ex )
                    {
                        throw new ArgumentException( "Bad format string [" + formatString + "] for DateTime ToString(formatString) convertsion", "formatString", ex );
                    }
                }
                else
                {
                    throw new ArgumentException( "Not the correct type of object to convert [" + HelperClassBase.ShortClassName(objToConvert) + "]", "objToConvert" );
                }
            }

            return msg;
        }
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
