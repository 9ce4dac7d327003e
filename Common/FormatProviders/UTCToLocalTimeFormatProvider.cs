using System;

namespace Common.FormatProviders
{
	/// <summary>
	/// Convert the UTC time to local time
	/// </summary>
	public class UTCToLocalTimeFormatProvider : FormatProviderBase
	{
		public UTCToLocalTimeFormatProvider() : base ()
		{
		}


		public override string Format(string formatString, object objToConvert, IFormatProvider formatProvider)
		{
			// Null and DBNull input format as an empty string instead of throwing.
			string retVal = "";

			if ( objToConvert != null )
			{
				if ( objToConvert != System.DBNull.Value )
				{
					if ( objToConvert is System.DateTime )
					{
						// ToLocalTime treats an Unspecified kind as UTC and returns a Local kind
						// value unchanged.
						System.DateTime date = ((System.DateTime) objToConvert).ToLocalTime ();
						try
						{
							// Each failure is rethrown as an ArgumentException naming the bad
							// parameter, with the original as the inner exception.
							retVal = date.ToString ( formatString );
						} // end try
						catch ( Exception x )
						{
							throw new ArgumentException ( "Bad format string [" + formatString + "] for DateTime ToString(formatString) convertsion", "formatString", x );
						} // end
					} // end if
					else if ( objToConvert is string )
					{
						System.DateTime utcDate = System.DateTime.MinValue;
						try
						{
							// DateTime.Parse uses the current culture; a string with no offset
							// gives an Unspecified kind, which ToLocalTime then treats as UTC.
							utcDate = DateTime.Parse ( (string) objToConvert );
						} // end try
						catch ( Exception x )
						{
							throw new ArgumentException ( "Bad string to convert [" + objToConvert.ToString () + "] for DateTime Parse(string) convertsion", "objToConvert", x );
						} // end

						System.DateTime localDate = utcDate.ToLocalTime ();
						try
						{
							retVal = localDate.ToString ( formatString );
						} // end try
						catch ( Exception x )
						{
							throw new ArgumentException ( "Bad format string [" + formatString + "] for DateTime ToString(formatString) convertsion", "formatString", x );
						} // end
					} // end if
					else
					{
						// Only DateTime and string are accepted; any other type is an
						// ArgumentException.
						throw new ArgumentException ( "Not the correct type of object to convert [" + Common.Util.HelperClassBase.ShortClassName ( objToConvert ) + "]", "objToConvert" );
					} // end else
				} // end if
			} // end if

			return retVal;
		} // end Format


		/// <summary>
		/// Dump this object to a string
		/// </summary>
		/// <returns></returns>
		public override string Dump ( Common.BaseClasses.Indentation indenter, string prefix )
		{
			string retVal = base.Dump ( indenter, prefix );

			indenter.Indent ();


			indenter.UnIndent ();

			return retVal;
		} // end Dump()

	} // end class UTCToLocalTimeFormatProvider
} // end namespace
