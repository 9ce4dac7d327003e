using System;
using Common.Definitions;
using Common.LicenseKeys;
using Microsoft.Win32;
using Xunit;

namespace Tests.Common
{
	public class LicensingTests
	{
		/// <summary>Verifies (without message boxes) a one-day trial whose start is kept in the registry, started daysAgo days ago.</summary>
		static bool TrialVerified(double? daysAgo)
		{
			string subKey = "Software\\CommonTestsTrial" + Guid.NewGuid().ToString("N");
			LicenseKey old = LicensingDefinitions.LICENSE_KEY;
			try
			{
				if (daysAgo != null)
					Registry.LocalMachine.CreateSubKey(subKey).SetValue("Start", DateTime.Now.AddDays(-daysAgo.Value).Ticks.ToString());
				LicensingDefinitions.LICENSE_KEY = new TimedLicenseKey("note", "warn", "fail", subKey, "Start", 1, 0, 0, 0, 0, 12, 0, 0);
				bool verified = LicensingDefinitions.LICENSE_KEY.Verified(false, false);
				Assert.NotNull(Registry.LocalMachine.OpenSubKey(subKey).GetValue("Start"));
				return verified;
			}
			finally
			{
				LicensingDefinitions.LICENSE_KEY = old;
				Registry.LocalMachine.DeleteSubKeyTree(subKey, false);
			}
		}

		[Fact]
		public void TrialIsValidThenWarnsThenRefuses()
		{
			Assert.True(TrialVerified(null));
			Assert.True(TrialVerified(0.75));
			Assert.False(TrialVerified(2));
		}

		[Fact]
		public void AlwaysValidKeyPasses()
		{
			Assert.IsType<AlwaysValidLicenseKey>(LicensingDefinitions.LICENSE_KEY);
			Assert.True(LicensingDefinitions.LICENSE_KEY.Verified(false, false));
		}
	}
}
