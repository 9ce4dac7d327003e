/*
 * Tests named configuration profiles, each kept as one .cfg file under a root folder alongside a
 * Master.cfg. Also tests item sets that map item names onto sections and keys of a configuration,
 * and sets of named item sets. The profile tests write through PersistAllNow, then build a second
 * set on the same root to prove that names, the selection and values are read back. The item tests
 * use an in-memory TreeConfigurationAdapter, so they touch no files. Each root is a fresh temp
 * folder that the test deletes at its end.
 */
using System;
using System.IO;
using Common.Config;
using Common.Config.Adapters;
using Common.Config.Items;
using Xunit;

namespace Tests.Common
{
	public class NamedConfigurationTests
	{
		static string TempDir()
		{
			string dir = Path.Combine(Path.GetTempPath(), "commontests-" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(dir);
			return dir;
		}

		[Fact]
		public void NamedProfilesAreKeptInOneFileEachAndFoundAgain()
		{
			string root = TempDir();
			NamedConfigurationSet set = new NamedConfigurationSet(root);
			NamedConfiguration alpha = set.Add("Alpha");
			set.Add("Beta");
			// Written under the local machine key, yet read back below through the best-available
			// lookup.
			alpha.InstanceSetLocalMachineKeyData("Window", "Width", "5");
			set.SelectedName = "Alpha";
			// Writes each profile's file and the master file.
			set.PersistAllNow();
			Assert.Equal(Path.Combine(root, "Alpha.cfg"), alpha.StorageFilePath);
			Assert.True(File.Exists(Path.Combine(root, "Master.cfg")));

			NamedConfigurationSet again = new NamedConfigurationSet(root);
			// Names come back in the order they were added.
			Assert.Equal(new[] { "Alpha", "Beta" }, again.ConfigurationNames);
			Assert.Equal("Alpha", again.SelectedConfiguration.GetName());
			// '1' is only the default; the persisted '5' is expected instead.
			Assert.Equal("5", again.SelectedConfiguration.InstanceGetBestKeyData("Window", "Width", "1"));

			// Set so that removing the profile also deletes its file.
			again.DeleteFileWhenConfigurationRemoved = true;
			again.RemoveConfiguration("Alpha");
			Assert.Equal(new[] { "Beta" }, again.ConfigurationNames);
			Assert.False(File.Exists(Path.Combine(root, "Alpha.cfg")));
			Directory.Delete(root, true);
		}

		[Fact]
		public void ItemSetReadsAndWritesEachKindOfItem()
		{
			SimpleConfiguration config = new SimpleConfiguration(new TreeConfigurationAdapter());
			// Kept in a variable so its typed SetValue can be called directly.
			IntArrayConfigurationItem sizes = new IntArrayConfigurationItem("Sizes", ConfigSettingType.LOCAL_MACHINE, "App", "Size");
			ConfigurationItemSet set = new ConfigurationItemSet(new ConfigurationItem[] {
				new StringConfigurationItem("Title", ConfigSettingType.BEST_AVAILABLE, "App", "Title", "Untitled"),
				new StringArrayConfigurationItem("Recent", ConfigSettingType.CURRENT_USER, "App", "Recent"), sizes,
				new MultiFieldStringConfigurationItem("Pos", ConfigSettingType.BEST_AVAILABLE, "App", "Pos", "1|2|3") }, config);
			// Nothing is stored yet, so the item's default comes back.
			Assert.Equal("Untitled", set.GetValue("Title"));
			set.SetValue("Title", "Mine");
			set.SetValues("Recent", new[] { "a.txt", "b.txt" });
			sizes.SetValue(new[] { 10, 20 });
			// Title is best-available, but the value written is expected under the current-user
			// key.
			Assert.Equal("Mine", config.InstanceGetCurrentUserKeyData("App", "Title", null));
			Assert.Equal(new[] { "a.txt", "b.txt" }, set.GetValues("Recent"));
			Assert.Equal(new[] { 10, 20 }, set.GetIntValues("Sizes"));
			// The writes above are expected to mark the set as modified.
			Assert.True(set.HasBeenModified());

			MultiFieldStringConfigurationItem pos = new MultiFieldStringConfigurationItem("Pos", ConfigSettingType.BEST_AVAILABLE, "App", "Pos", "1|2|3", config);
			// Fields are split on '|', so index 1 of '1|2|3' is '2', and replacing it gives
			// '1|9|3'.
			Assert.Equal("2", pos[1]);
			pos[1] = "9";
			Assert.Equal("1|9|3", pos.GetValue());
			MultiFieldStringConfigurationItem empty = new MultiFieldStringConfigurationItem("Empty", ConfigSettingType.BEST_AVAILABLE, "App", "Empty", "", config);
			// An empty default still lets field 0 be set.
			empty[0] = "a";
			Assert.Equal("a", empty[0]);
		}

		[Fact]
		public void TypeItemsAreKeptUnderTheTypeName()
		{
			SimpleConfiguration config = new SimpleConfiguration(new TreeConfigurationAdapter());
			TypeConfigurationItemSet set = new TypeConfigurationItemSet(new[] {
				new TypeConfigurationItem(typeof(NamedConfigurationTests), "Limit", ConfigSettingType.BEST_AVAILABLE, "3") }, config);
			// The default string '3' is parsed to the int 3.
			Assert.Equal(3, set.GetIntValue(typeof(NamedConfigurationTests), "Limit"));
			set.SetValue(typeof(NamedConfigurationTests), "Limit", 7);
			// The type's full name serves as the section.
			Assert.Equal("7", config.InstanceGetCurrentUserKeyData(typeof(NamedConfigurationTests).FullName, "Limit", null));
		}

		[Fact]
		public void ItemSetSetMakesOneNamedItemSetPerProfile()
		{
			string root = TempDir();
			// The set is given the item set type it creates for each added name.
			NamedConfigurationItemSetSet sets = new NamedConfigurationItemSetSet(typeof(NamedConfigurationItemSet), root);
			NamedConfigurationItemSet first = (NamedConfigurationItemSet)sets.Add("First");
			sets.Add("Second");
			sets.SelectedName = "Second";
			Assert.Equal("First", first.Name);
			Assert.Equal(new[] { "First", "Second" }, sets.GetNames());
			Assert.Equal("Second", sets.SelectedItemSet.Name);
			// One item set is expected per added name.
			Assert.Equal(2, sets.ToArray().Length);
			Directory.Delete(root, true);
		}

		[Fact]
		public void ItemSetSetPersistsItsProfilesAndSelection()
		{
			string root = TempDir();
			NamedConfigurationItemSetSet sets = new NamedConfigurationItemSetSet(typeof(NamedConfigurationItemSet), root);
			sets.Add("Alpha").SetValue("Name", "First");
			sets.Add("Bravo").SetValue("Name", "Second");
			sets.SelectedName = "Bravo";
			// Persists each profile's value and the selected name, so the second set can read them
			// back.
			sets.PersistAllNow();

			NamedConfigurationItemSetSet again = new NamedConfigurationItemSetSet(typeof(NamedConfigurationItemSet), root);
			Assert.Equal(new[] { "Alpha", "Bravo" }, again.GetNames());
			Assert.Equal("Bravo", again.SelectedName);
			Assert.Equal("Second", again.SelectedItemSet.GetValue("Name"));
			Directory.Delete(root, true);
		}
	}
}
