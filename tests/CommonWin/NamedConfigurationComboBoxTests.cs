/*
 * Tests two configuration combo boxes as they add, list, select and remove named configurations or
 * item sets. Each test runs in its own temporary working directory, because the sets keep their
 * files below the current directory. The controls are checked inside StandardControlTests.OnForm,
 * which is handed the combo box.
 */
using System;
using System.IO;
using System.Linq;
using Common.Config;
using Common.Config.Items;
using CommonWin.Controls;
using Xunit;

namespace Tests.CommonWin
{
	public class NamedConfigurationComboBoxTests
	{
		// The configuration sets keep their files below the current directory: run in a fresh one.
		static void InTempDirectory(Action act)
		{
			string old = Environment.CurrentDirectory;
			// The directory gets a name made unique by a 32-hex-digit Guid, so parallel or
			// repeated runs never share files.
			string dir = Path.Combine(Path.GetTempPath(), "cfgcombo" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(dir);
			Environment.CurrentDirectory = dir;
			// The old working directory is restored before the recursive delete, even when the
			// action throws, because Windows cannot remove a directory that is in use as the
			// current one.
			try { act(); }
			finally { Environment.CurrentDirectory = old; Directory.Delete(dir, true); }
		}

		[Fact]
		public void ConfigurationComboBoxListsAddsSelectsAndRemovesConfigurations()
		{
			InTempDirectory(() =>
			{
				// With DeleteFileWhenItemSetIsRemoved set, RemoveConfiguration also gets rid of
				// the configuration's file; the temporary directory holds it.
				NameConfigurationSetComboBox combo = new NameConfigurationSetComboBox { DeleteFileWhenItemSetIsRemoved = true };
				StandardControlTests.OnForm(form =>
				{
					combo.AddConfiguration("Alpha");
					combo.AddConfiguration("Beta");
					combo.SelectedConfigurationName = "Beta";
					// The items are expected in the order they were added, shown by their names.
					Assert.Equal(new[] { "Alpha", "Beta" }, combo.Items.Cast<object>().Select(o => o.ToString()));
					Assert.Equal("Beta", combo.Text);
					Assert.Equal("Beta", combo.SelectedConfiguration.GetName());
					combo.RemoveConfiguration("Alpha");
					Assert.Equal(new[] { "Beta" }, combo.Items.Cast<object>().Select(o => o.ToString()));
				}, combo);
			});
		}

		// The configuration the user picks in the box becomes the selected one, in the box and in its set.
		[Fact]
		public void ConfigurationComboBoxFollowsTheUsersPick()
		{
			InTempDirectory(() =>
			{
				NameConfigurationSetComboBox combo = new NameConfigurationSetComboBox();
				StandardControlTests.OnForm(form =>
				{
					foreach (string name in new[] { "Production", "Staging", "Test" }) combo.AddConfiguration(name);
					combo.SelectedConfigurationName = "Production";
					// Picking by index, as a user would, rather than by name; both the name
					// property and the selected configuration object must follow.
					combo.SelectedIndex = combo.Items.IndexOf("Staging");
					Assert.Equal("Staging", combo.SelectedConfigurationName);
					Assert.Equal("Staging", combo.SelectedConfiguration.GetName());
				}, combo);
			});
		}

		[Fact]
		public void ItemSetComboBoxSelectsItemSetsByName()
		{
			InTempDirectory(() =>
			{
				NamedConfigurationItemSetSetComboBox combo = new NamedConfigurationItemSetSetComboBox();
				// The item set type is set before the form shows and before any item set is added.
				combo.TypeOfItemSet = typeof(NamedConfigurationItemSet);
				StandardControlTests.OnForm(form =>
				{
					combo.AddItemSet("Home");
					combo.AddItemSet("Office");
					combo.SelectedItemSetName = "Office";
					// Assigning null is expected to leave Office selected, as the next assertions
					// check.
					combo.SelectedItemSet = null;
					Assert.Equal(new[] { "Home", "Office" }, combo.Items.Cast<object>().Select(o => o.ToString()));
					Assert.Equal("Office", combo.SelectedItemSet.Name);
					Assert.Equal("Office", combo.SelectedItemSetName);
					Assert.Equal("Office", combo.SelectedConfiguration.GetName());
					combo.SelectedIndex = 0;
					Assert.Equal("Home", combo.SelectedItemSetName);
					combo.RemoveItemSet("Home");
					Assert.Equal(new[] { "Office" }, combo.Items.Cast<object>().Select(o => o.ToString()));
				}, combo);
			});
		}
	}
}
