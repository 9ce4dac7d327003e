/*
 * Turns a TimeSpan into readable text. Each nonzero component, from days down to milliseconds, is
 * appended in order, either with short suffixes or with spelled-out units.
 */
using System;

namespace Common.Util
{
	/// <summary>
	/// Summary description for TimeSpanHelper.
	/// </summary>
	public class TimeSpanHelper : HelperClassBase
	{
		public static string GetDescription(TimeSpan timeSpan)
		{
			return GetDescription(timeSpan, false);
		}

		public static string GetDescription(TimeSpan timeSpan, bool shortDescription)
		{
			// s starts null and is only appended to, so a zero or negative span returns null
			// rather than "".
			string s = null;
			int days = timeSpan.Days;
			int hours = timeSpan.Hours;
			int minutes = timeSpan.Minutes;
			int seconds = timeSpan.Seconds;
			// Holds the millisecond component, 0 to 999, printed with an ms unit.
			int tenths = timeSpan.Milliseconds;
			bool started = false;
			if (days > 0)
			{
				s += ""+days;
				if (shortDescription)
				{
					s += "d";
				}
				else
				{
					s += " day(s)";
				}
				started = true;
			}
			if (hours > 0)
			{
				if (started)
				{
					// started adds a space only between parts, so 1 hour and 5 seconds in short
					// form gives "1h 5s", and the zero minutes are left out.
					s += " ";
				}
				s += ""+hours;
				if (shortDescription)
				{
					s += "h";
				}
				else
				{
					s += " hour(s)";
				}
				started = true;
			}
			if (minutes > 0)
			{
				if (started)
				{
					s += " ";
				}
				s += ""+minutes;
				if (shortDescription)
				{
					s += "m";
				}
				else
				{
					s += " minute(s)";
				}
				started = true;
			}
			if (seconds > 0)
			{
				if (started)
				{
					s += " ";
				}
				s += ""+seconds;
				if (shortDescription)
				{
					s += "s";
				}
				else
				{
					s += " second(s)";
				}
				started = true;
			}
			if (tenths > 0)
			{
				if (started)
				{
					s += " ";
				}
				s += ""+tenths;
				if (shortDescription)
				{
					s += "ms";
				}
				else
				{
					s += " ms";
				}
				started = true;
			}
			return s;
		}
	}
}
