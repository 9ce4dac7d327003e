/*
 * Tests the rights classes. UserRights answers only for rights added and not removed, and
 * OmnipotentUserRights answers yes to any name. InitiallyOmnipotentUserRights starts out holding
 * the current product's available rights and then behaves like UserRights. The last test writes to
 * the static AvailableRights registry, so it uses a fresh product name and undoes its entries and
 * the current product in a finally block.
 */
using System;
using System.Collections;
using System.Linq;
using System.Reflection;
using Common.Rights;
using Xunit;

namespace Tests.Common
{
	public class RightsTests
	{
		[Fact]
		public void UserHasOnlyTheRightsGivenWhileOmnipotentHasAll()
		{
			UserRights user = new UserRights("ann");
			user.Add("Read", "Write");
			user.Remove("Write");
			// The padded " Read " still matches the held "Read" right.
			Assert.True(user.HasRight(" Read "));
			// HasRights needs every listed right: "Write" was removed, so the pair fails, while an
			// empty list passes.
			Assert.False(user.HasRights(new object[] { "Read", "Write" }));
			Assert.True(user.HasRights(new object[0]));
			Assert.True(new OmnipotentUserRights("root").HasRight("Anything"));
		}

		[Fact]
		public void InitiallyOmnipotentUserHasOnlyTheRightsItHolds()
		{
			UserRights user = new InitiallyOmnipotentUserRights("dora");
			user.Add("Export", "Import");
			user.Remove("Export");
			Assert.False(user.HasRight("Export"));
			Assert.False(user.HasRight("NeverGiven"));
			Assert.True(user.HasRight("Import"));
		}

		[Fact]
		public void AvailableRightsAreListedPerProductAndGivenToInitiallyOmnipotentUsers()
		{
			string product = "Product" + Guid.NewGuid().ToString("N");
			// The private static table is read by reflection only so the finally block can delete
			// the entries; its keys are the product name followed by the right name.
			Hashtable all = (Hashtable)typeof(AvailableRights).GetField("m_rights", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
			object oldProduct = AvailableRights.CurrentProduct;
			try
			{
				// The optional number, 42 here, becomes a second key for the right, so
				// HasRight(42) finds "Edit" below.
				AvailableRights.Add(new AvailableRight(product, "Print", "May print"), new AvailableRight(product, "Edit", "May edit", 42));
				// A second "Print" for the same product leaves one "Print", as the sorted list
				// below shows.
				AvailableRights.Add(new AvailableRight(product, "Print", "again"));
				AvailableRights.CurrentProduct = product;
				Assert.Equal(new[] { "Edit", "Print" }, AvailableRights.GetCurrentProductAvailableRights().Select(r => r.Name).OrderBy(n => n));
				UserRights user = new InitiallyOmnipotentUserRights("bob");
				Assert.Contains(42, user.GetRights());
				Assert.Contains("Print", user.GetRights());
				UserRights limited = new UserRights("carl");
				// Set replaces the user's rights with just "Edit", so its number 42 counts but
				// "Print" does not.
				limited.Set(AvailableRights.GetAvailableRightsFor(product).Where(r => r.Name == "Edit").ToArray());
				Assert.True(limited.HasRight(42));
				Assert.False(limited.HasRight("Print"));
			}
			finally
			{
				AvailableRights.CurrentProduct = oldProduct;
				all.Remove(product + "Print");
				all.Remove(product + "Edit");
			}
		}
	}
}
