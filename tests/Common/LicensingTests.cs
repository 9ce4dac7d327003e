/*
 * Checks a registry-backed timed trial license at three ages and checks the default key.
 * CheckTrial may first write a start time under a fresh LocalMachine subkey. It then installs the
 * trial as the global LICENSE_KEY. Afterwards it restores the old key and deletes the subkey.
 */
using System;
using Common.Definitions;
using Common.LicenseKeys;
using Microsoft.Win32;
using Xunit;

namespace Tests.Common
{
	public class LicensingTests
	{
		/// <summary>A one-day trial that warns after twelve hours, whose start is kept in the registry.</summary>
		class Trial : TimedLicenseKey
		{
			public Trial(string subKey) : base("note", "warn", "fail", subKey, "Start", 1, 0, 0, 0, 0, 12, 0, 0) { }
			/// <summary>
			/// Exposes the protected IsValid check to the test.
			/// </summary>
			public LicenseKeyCheckResult Check() { return IsValid(); }
		}

		/// <summary>Checks and verifies (without message boxes) the trial started daysAgo days ago (null: not started yet).</summary>
		static Tuple<LicenseKey.LicenseKeyCheckResult, bool> CheckTrial(double? daysAgo)
		{
			string subKey = "Software\\CommonTestsTrial" + Guid.NewGuid().ToString("N");
			LicenseKey old = LicensingDefinitions.LICENSE_KEY;
			try
			{
				if (daysAgo != null)
					Registry.LocalMachine.CreateSubKey(subKey).SetValue("Start", DateTime.Now.AddDays(-daysAgo.Value).Ticks.ToString());
				Trial trial = new Trial(subKey);
				LicensingDefinitions.LICENSE_KEY = trial;
				LicenseKey.LicenseKeyCheckResult result = trial.Check();
				// Even when no start was written beforehand, a Start value is expected to exist
				// after Check.
				Assert.NotNull(Registry.LocalMachine.OpenSubKey(subKey).GetValue("Start"));
				return Tuple.Create(result, trial.Verified(false, false));
			}
			finally
			{
				LicensingDefinitions.LICENSE_KEY = old;
				// Passing false means no error when the subkey was never created.
				Registry.LocalMachine.DeleteSubKeyTree(subKey, false);
			}
		}

		[Fact]
		public void TrialIsValidThenWarnsThenRefuses()
		{
			Assert.Equal(Tuple.Create(LicenseKey.LicenseKeyCheckResult.VALID, true), CheckTrial(null));
			// 0.75 days is 18 hours: past the twelve-hour warning point but still inside the day.
			Assert.Equal(Tuple.Create(LicenseKey.LicenseKeyCheckResult.WARNING, true), CheckTrial(0.75));
			Assert.Equal(Tuple.Create(LicenseKey.LicenseKeyCheckResult.FAILED, false), CheckTrial(2));
		}

		[Fact]
		public void AlwaysValidKeyPasses()
		{
			Assert.IsType<AlwaysValidLicenseKey>(LicensingDefinitions.LICENSE_KEY);
			Assert.True(LicensingDefinitions.LICENSE_KEY.Verified(false, false));
		}
	}
}
