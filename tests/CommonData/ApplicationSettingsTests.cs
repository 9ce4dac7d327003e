/*
 * Tests typed reads of appSettings entries from the test's application config, which must hold the
 * keys used here. A missing key gives the type's fallback value, and a value that does not parse
 * as the requested type falls back too.
 */
using System;
using CommonData.Util;
using Xunit;

namespace Tests.CommonData
{
	public class ApplicationSettingsTests
	{
		[Fact]
		public void TypedSettingsAreReadFromTheAppConfig()
		{
			Assert.Equal(3, ApplicationSettingsHelper.GetAppSettingsPropertyInt("RetryCount"));
			Assert.Equal(12.75m, ApplicationSettingsHelper.GetAppSettingsPropertyDecimal("Ratio"));
			Assert.True(ApplicationSettingsHelper.GetAppSettingsPropertyBool("ShowSplash"));
			Assert.Equal("/var/tmp/logs", ApplicationSettingsHelper.GetAppSettingsPropertyString("LogFolder"));
			// One setting yields three strings.
			Assert.Equal(new[] { "alpha", "beta", "gamma" }, ApplicationSettingsHelper.GetAppSettingsPropertyStringArray("Servers"));
			Assert.Equal(new Guid("6f9619ff-8b86-d011-b42d-00cf4fc964ff"), ApplicationSettingsHelper.GetAppSettingsPropertyGuid("ProductId"));
			Assert.Equal(2, ApplicationSettingsHelper.GetAppSettingsPropertyValueLineCollection("Columns").Count);
		}

		[Fact]
		public void MissingOrMalformedSettingsGiveTheDefaults()
		{
			Assert.Null(ApplicationSettingsHelper.GetAppSettingsPropertyString("NoSuchKey"));
			// Missing numbers give -1, a missing bool gives false and a missing string gives null.
			Assert.Equal(-1, ApplicationSettingsHelper.GetAppSettingsPropertyInt("NoSuchKey"));
			Assert.Equal(-1m, ApplicationSettingsHelper.GetAppSettingsPropertyDecimal("NoSuchKey"));
			Assert.False(ApplicationSettingsHelper.GetAppSettingsPropertyBool("NoSuchKey"));
			// "LogFolder" holds a path, not a GUID, so Guid.Empty comes back.
			Assert.Equal(Guid.Empty, ApplicationSettingsHelper.GetAppSettingsPropertyGuid("LogFolder"));
		}
	}
}
