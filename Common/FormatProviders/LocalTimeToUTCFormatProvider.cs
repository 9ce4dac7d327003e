/*
 * Formats a DateTime, or a string parsed into one, as UTC text using the given .NET format string.
 */
using System;

using Common.BaseClasses;
using Common.Util;

namespace Common.FormatProviders
{
	public class LocalTimeToUTCFormatProvider : FormatProviderBase
	{
		public LocalTimeToUTCFormatProvider()
		{
		}

		/// <summary>
		/// A null object gives an empty string, and any type other than DateTime or string throws
		/// ArgumentException. Parse and format failures are rethrown as ArgumentException, with the
		/// original as the inner exception. The formatProvider argument is not read, so parsing and
		/// formatting follow the current culture.
		/// </summary>
		public override string Format(string formatString, object objToConvert, IFormatProvider formatProvider)
		{
			string result = "";
			if (objToConvert != null)
			{
				if (objToConvert is DateTime)
				{
					DateTime dateTime = (DateTime)objToConvert;
					// ToUniversalTime leaves a Utc-kind value unchanged and treats Local or
					// Unspecified as local time. For example, 10:00 on a UTC+2 machine becomes
					// 08:00.
					DateTime uDtTm = dateTime.ToUniversalTime();

					try
					{
						result = uDtTm.ToString(formatString);
					}
					catch (Exception exc)
					{
						throw new ArgumentException("Bad format string [" + formatString + "] for DateTime ToString(formatString) conversion", "formatString", exc);
					}
				}
				else if (objToConvert is string)
				{
					DateTime dateTime = DateTime.MinValue;
					try
					{
						dateTime = DateTime.Parse((string)objToConvert);
					}
					catch (Exception exc)
					{
						throw new ArgumentException("Bad string to convert [" + objToConvert.ToString() + "] for DateTime Parse(string) conversion", "objToConvert", exc);
					}
					DateTime uDtTm = dateTime.ToUniversalTime();

					try
					{
						result = uDtTm.ToString(formatString);
					}
					catch (Exception exc)
					{
						throw new ArgumentException("Bad format string [" + formatString + "] for DateTime ToString(formatString) conversion", "formatString", exc);
					}
				}
				else
				{
					throw new ArgumentException("Not the correct type of object to convert [" + HelperClassBase.ShortClassName(objToConvert) + "]", "objToConvert");
				}
			}

			return result;
		}

		public override string Dump(Indentation indenter, string prefix)
		{
			string result = base.Dump(indenter, prefix);

			indenter.Indent();
			indenter.UnIndent();

			return result;
		}}
}
