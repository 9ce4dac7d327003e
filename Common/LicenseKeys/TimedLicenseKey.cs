/*
 * License key that fails a fixed time after a start time kept in the local machine registry, and
 * reports a warning once a shorter span has passed. IsValid compares the current local time
 * against the start time plus each span.
 */
using System;

using Common.Util;
using Common.Logging.Logs;

namespace Common.LicenseKeys
{

	public class TimedLicenseKey : LicenseKey
	{
		private int m_days = 0;
		private int m_hours = 0;
		private int m_minutes = 0;
		private int m_seconds = 0;
		
		private int m_noWarningDays = 0;
		private int m_noWarningHours = 0;
		private int m_noWarningMinutes = 0;
		private int m_noWarningSeconds = 0;
		
		private string m_subKey = "";
		private string m_keyName = "";
		/// <summary>
		/// The allowed span and the no-warning span are each given as days, hours, minutes and
		/// seconds. TimeSpan normalizes oversize parts, so 90 minutes counts as 1 hour 30 minutes.
		/// </summary>
		public TimedLicenseKey(
			string notificationMsg,
			string warningMsg,
			string failureMsg,
			string subKey,
			string keyName,
			int days,
			int hours,
			int minutes,
			int seconds,
			int noWarningDays,
			int noWarningHours,
			int noWarningMinutes,
			int noWarningSeconds)
			: base(
				notificationMsg,
				warningMsg,
				failureMsg)
		{
			m_subKey = HelperClassBase.NewString(subKey);
			m_keyName = HelperClassBase.NewString(keyName);
			m_days = days;
			m_hours = hours;
			m_minutes = minutes;
			m_seconds = seconds;
			m_noWarningDays = noWarningDays;
			m_noWarningHours = noWarningHours;
			m_noWarningMinutes = noWarningMinutes;
			m_noWarningSeconds = noWarningSeconds;
		}

		protected override LicenseKey.LicenseKeyCheckResult IsValid()
		{
			LicenseKey.LicenseKeyCheckResult result = LicenseKeyCheckResult.VALID;
			DateTime now = DateTime.Now;
			DateTime expirationTime = this.GetStartTime() + this.GetAllowedTimeSpan();
			DateTime noWarningTime = this.GetStartTime() + this.GetNoWarningTimeSpan();
			
			// Expiry is checked first. With 30 allowed days and 25 no-warning days, day 27 gives
			// WARNING and day 31 gives FAILED. The comparisons are strict, so the exact expiry
			// instant still gives WARNING.
			if (now > expirationTime)
			{
				result = LicenseKeyCheckResult.FAILED;
			}
			else if (now > noWarningTime)
			{
				result = LicenseKeyCheckResult.WARNING;
			}
			
			return result;
		}
		
		protected override bool IsValidPurchasedLicense()
		{
			return true;
		}
		protected TimeSpan GetAllowedTimeSpan()
		{
			return new TimeSpan(m_days, m_hours, m_minutes, m_seconds, 0);
		}
		
		protected TimeSpan GetNoWarningTimeSpan()
		{
			return new TimeSpan(m_noWarningDays, m_noWarningHours, m_noWarningMinutes, m_noWarningSeconds, 0);
		}

		protected DateTime GetStartTime()
		{
			// The registry value is read as a tick count, with the current time's ticks passed as
			// the third argument. Int64.Parse throws on non-numeric data. IsValid calls this
			// twice, so the registry is read twice per check.
			string startTime = RegistryHelper.GetLocalMachineKeyData(m_subKey, m_keyName, DateTime.Now.Ticks.ToString());
			long startTicks = Int64.Parse(startTime);
			return new DateTime(startTicks);
		}
	}
}
