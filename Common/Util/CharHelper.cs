/*
 * Classifies single characters by fixed ASCII ranges and converts between chars and bytes; the
 * array conversions go through ASCIIEncoding and pass null through as null.
 */
using System;
using System.Text;

namespace Common.Util
{
	public class CharHelper : HelperClassBase
	{
		public static bool IsWhiteSpace( char chr )
		{
			bool rtn = false;

			switch ( chr )
			{
				// The NUL character counts as white space here, while form feed and vertical tab
				// do not.
				case '\0':			case '\t':			case ' ':
				case '\n':			case '\r':
					rtn = true;
					break;
			}

			return rtn;
		}

		public static bool IsNumber( char chr )
		{
			bool rtn = false;

			if ( ( chr >= '0' ) && ( chr <= '9' ) )
			{
				rtn = true;
			}

			return rtn;
		}

		public static bool IsLetter( char chr )
		{
			bool rtn = false;

			if ( ( ( chr >= 'a' ) && ( chr <= 'z' ) ) ||
				( ( chr >= 'A' ) && ( chr <= 'Z' ) ) )
			{
				rtn = true;
			}

			return rtn;
		}

		public static bool IsTrueFalse( char chr )
		{
			bool rtn = false;

			// Accepts the initial letters of true/false and yes/no in either case.
			if ( ( chr == 't' ) || ( chr == 'T' ) ||
				( chr == 'f' ) || ( chr == 'F' ) ||
				( chr == 'y' ) || ( chr == 'Y' ) ||
				( chr == 'n' ) || ( chr == 'N' ) )
			{
				rtn = true;
			}

			return rtn;
		}

		#region byte/char conversions
		public static byte ToByte( char chr )
		{
			// Convert.ToByte throws OverflowException for chars above 255.
			return Convert.ToByte( chr );
		}

		public static char FromByte( byte byt )
		{
			return Convert.ToChar( byt );
		}

		public static byte[] ToBytes( char[] chars )
		{
			byte[] rtn = null;

			if ( chars != null )
			{
				// ASCIIEncoding's default fallback encodes characters outside 0-127 as '?'.
				ASCIIEncoding encoder = new ASCIIEncoding();
				rtn = encoder.GetBytes( chars );
			}

			return rtn;
		}

		public static char[] FromBytes( byte[] bytes )
		{
			char[] rtn = null;

			if ( bytes != null )
			{
				ASCIIEncoding encoder = new ASCIIEncoding();
				rtn = encoder.GetChars( bytes );
			}

			return rtn;
		}

		#endregion

	}
}
