/*
 * Tests settings storage through each configuration adapter: an in-memory XML document, an
 * all-defaults adapter, XML, encrypted XML and INI files, an in-memory tree, the registry and a
 * project file. RoundTrip writes machine and user values and then checks the best-key fallback,
 * the defaults for missing keys and string collections. Tests that use files work under a fresh
 * temp folder and delete it at the end. Registry tests use a unique key and remove it in a finally
 * block. The singleton test swaps the process-wide adapter and puts the old one back afterwards.
 */
using System;
using System.IO;
using System.Linq;
using System.Xml;
using Common.Config;
using Common.Config.Adapters;
using Common.Config.Items;
using Common.Config.Projects;
using Xunit;

namespace Tests.Common
{
	public class ConfigurationTests
	{
		/// <summary>
		/// Each call picks a new GUID folder with a "conf" folder inside it, and neither folder is
		/// created here. Tests delete the GUID folder by going up two levels from the file.
		/// </summary>
		static string TempFile(string name)
		{
			string dir = Path.Combine(Path.GetTempPath(), "commontests-" + Guid.NewGuid().ToString("N"));
			return Path.Combine(dir, "conf", name);
		}

		/// <summary>Machine and user keys, the best-key fallback and string collections, as a caller runs them.</summary>
		static void RoundTrip(ConfigurationBase config, string section)
		{
			// With only a machine value set, the best lookup returns it.
			config.InstanceSetLocalMachineKeyData(section, "Width", "640");
			Assert.Equal("640", config.InstanceGetBestKeyData(section, "Width", "1"));
			// Once a user value exists, the best lookup prefers it (800) while the machine value
			// stays 640.
			config.InstanceSetCurrentUserKeyData(section, "Width", "800");
			Assert.Equal(800, config.InstanceGetBestKeyDataInt(section, "Width", 1));
			Assert.Equal("640", config.InstanceGetLocalMachineKeyData(section, "Width", "1"));
			Assert.Equal("dflt", config.InstanceGetBestKeyData(section, "Missing", "dflt"));
			Assert.Equal("dflt", config.InstanceGetLocalMachineKeyData(section, "Missing", "other"));
			Assert.Equal("dflt", config.InstanceGetCurrentUserKeyData(section, "Missing", "other"));
			// A collection written at machine level is also returned by the user-level lookup.
			config.InstanceSetLocalMachineKeyDataCollection(section, "Recent", new[] { "a", "b" });
			Assert.Equal(new[] { "a", "b" }, config.InstanceGetBestKeyDataCollection(section, "Recent"));
			Assert.Equal(new[] { "a", "b" }, config.InstanceGetCurrentUserKeyDataCollection(section, "Recent"));
		}

		[Fact]
		public void ConfigurationSingletonGoesThroughItsAdapter()
		{
			// The adapter is process-wide, so the old one is saved and restored in finally to keep
			// later tests unaffected.
			IConfigurationAdapter old = Configuration.GetInterface();
			XmlDocument doc = new XmlDocument();
			doc.LoadXml("<Root/>");
			Configuration.SetInterface(new InMemoryXmlDocumentConfigurationAdapter(doc));
			try
			{
				RoundTrip(Configuration.Instance(), "App.Window");
				Assert.True(Configuration.IsResettable());
				// After the reset the stored Width is gone, so the machine lookup falls back to
				// "none".
				Configuration.ResetAllValues();
				Assert.Equal("none", Configuration.GetLocalMachineKeyData("App.Window", "Width", "none"));
				Configuration.Instance().ReLoadAllValues();
			}
			finally { Configuration.SetInterface(old); }
		}

		[Fact]
		public void AllDefaultsAdapterAlwaysGivesTheDefault()
		{
			// The set is ignored and gets return the default. A parameterless SimpleConfiguration
			// and a null adapter are expected to behave the same way.
			SimpleConfiguration config = new SimpleConfiguration(new AllDefaultsConfigurationAdapter());
			config.InstanceSetCurrentUserKeyData("App", "Width", "800");
			Assert.Equal("1", config.InstanceGetBestKeyData("App", "Width", "1"));
			Assert.Null(config.InstanceGetBestKeyDataCollection("App", "Recent"));
			Assert.Equal("1", new SimpleConfiguration().InstanceGetBestKeyData("App", "Width", "1"));
			SimpleConfiguration none = new SimpleConfiguration(null);
			none.InstanceSetLocalMachineKeyData("App", "Width", "800");
			Assert.Equal("1", none.InstanceGetBestKeyData("App", "Width", "1"));
			Assert.Null(none.InstanceGetBestKeyDataCollection("App", "Recent"));
		}

		[Fact]
		public void XmlFileAdapterPersistsAndReloads()
		{
			string file = TempFile("settings.xml");
			RoundTrip(new SimpleConfiguration(new XmlFileConfigurationAdapter(file)), "App.Window");
			SimpleConfiguration again = new SimpleConfiguration(new XmlFileConfigurationAdapter(file));
			Assert.Equal("800", again.InstanceGetBestKeyData("App.Window", "Width", "1"));
			Assert.True(again.InstanceIsReLoadable());
			// The file is overwritten on disk, and the reload must re-read it, so the earlier 800
			// is no longer found.
			File.WriteAllText(file, "<Root/>");
			again.InstanceReLoadAllValues();
			Assert.Equal("1", again.InstanceGetBestKeyData("App.Window", "Width", "1"));
			Directory.Delete(Path.GetDirectoryName(Path.GetDirectoryName(file)), true);
		}

		[Fact]
		public void EncryptedXmlFileAdapterKeepsTheFileUnreadableAndReadsItBack()
		{
			string file = TempFile("settings.enc");
			RoundTrip(new SimpleConfiguration(new EncryptedXmlFileConfigurationAdapter(new Uri(file), "secret")), "App.Window");
			Assert.True(File.Exists(file));
			// The plain value 640 must not appear in the file's text.
			Assert.DoesNotContain("640", File.ReadAllText(file));
			SimpleConfiguration again = new SimpleConfiguration(new EncryptedXmlFileConfigurationAdapter(new Uri(file), "secret"));
			Assert.Equal("800", again.InstanceGetBestKeyData("App.Window", "Width", "1"));
			Directory.Delete(Path.GetDirectoryName(Path.GetDirectoryName(file)), true);
		}

		[Fact]
		public void INIFileAdapterPersistsAndReadsBack()
		{
			string file = TempFile("settings.ini");
			RoundTrip(new SimpleConfiguration(new INIFileConfigurationAdapter(file)), "Window");
			// The four lines after [Window] are expected in this order. The user value 800 is not
			// among them.
			Assert.Equal(new[] { "[Window]", "RecentCount=2", "Missing=dflt", "Width=640" }, File.ReadAllLines(file).SkipWhile(l => l != "[Window]").Take(4));
			SimpleConfiguration again = new SimpleConfiguration(new INIFileConfigurationAdapter(file));
			Assert.Equal("800", again.InstanceGetBestKeyData("Window", "Width", "1"));
			Directory.Delete(Path.GetDirectoryName(Path.GetDirectoryName(file)), true);
		}

		[Fact]
		public void INIFileAdapterPersistedBeforeAnyReadKeepsTheFile()
		{
			string file = TempFile("kept.ini");
			Directory.CreateDirectory(Path.GetDirectoryName(file));
			File.WriteAllLines(file, new[] { "[Window]", "Width=640" });
			// Persisting before any read must leave the existing contents in place and not write
			// an empty file.
			new INIFileConfigurationAdapter(file).PersistAllNow();
			Assert.Contains("Width=640", File.ReadAllLines(file));
			Directory.Delete(Path.GetDirectoryName(Path.GetDirectoryName(file)), true);
		}

		[Fact]
		public void FileUrisWithASpaceAreWrittenAtTheirOwnPath()
		{
			// Both the folder and the file name contain spaces, which a file Uri escapes as %20.
			// The Exists checks then use the unescaped path.
			string project = TempFile(Path.Combine("my files", "my project.prj"));
			string encrypted = Path.Combine(Path.GetDirectoryName(project), "my settings.enc");
			new ProjectConfiguration(new Uri(project)).InstanceSetLocalMachineKeyData("Project", "Db", "remote");
			new SimpleConfiguration(new EncryptedXmlFileConfigurationAdapter(new Uri(encrypted), "secret")).InstanceSetLocalMachineKeyData("App", "Width", "640");
			Assert.True(File.Exists(project));
			Assert.True(File.Exists(encrypted));
			Assert.Equal("640", new SimpleConfiguration(new EncryptedXmlFileConfigurationAdapter(new Uri(encrypted), "secret")).InstanceGetBestKeyData("App", "Width", "1"));
			// Three levels up from the project file is the GUID folder.
			Directory.Delete(Path.GetDirectoryName(Path.GetDirectoryName(Path.GetDirectoryName(project))), true);
		}

		[Fact]
		public void TreeAdapterKeepsValuesInMemory()
		{
			RoundTrip(new SimpleConfiguration(new TreeConfigurationAdapter()), "Window");
		}

		[Fact]
		public void RegistryAdapterKeepsValuesInTheRegistry()
		{
			// The GUID keeps the key unique per run, and both hives are cleaned in finally with no
			// error if the key is absent.
			string section = "Software\\CommonTests" + Guid.NewGuid().ToString("N");
			try
			{
				RoundTrip(new SimpleConfiguration(new RegistryConfigurationAdapter()), section);
				Assert.Equal("800", new SimpleConfiguration(new RegistryConfigurationAdapter()).InstanceGetBestKeyData(section, "Width", "1"));
			}
			finally
			{
				Microsoft.Win32.Registry.CurrentUser.DeleteSubKeyTree(section, false);
				Microsoft.Win32.Registry.LocalMachine.DeleteSubKeyTree(section, false);
			}
		}
	
		[Fact]
		public void XmlAdapterRemovesSettingsAndSavesTheFile()
		{
			string file = TempFile("removed.xml");
			SimpleConfiguration config = new SimpleConfiguration(new XmlFileConfigurationAdapter(file));
			config.InstanceSetLocalMachineKeyData("App", "Width", "640");
			config.InstanceSetCurrentUserKeyData("App", "Width", "800");
			// The reads use a new instance, so they also prove that each removal was saved to the
			// file.
			config.InstanceRemoveCurrentUserKeyData("App", "Width");
			Assert.Equal("640", new SimpleConfiguration(new XmlFileConfigurationAdapter(file)).InstanceGetBestKeyData("App", "Width", "1"));
			config.InstanceRemoveLocalMachineKeyData("App", "Width");
			Assert.Equal("1", new SimpleConfiguration(new XmlFileConfigurationAdapter(file)).InstanceGetBestKeyData("App", "Width", "1"));
			Directory.Delete(Path.GetDirectoryName(Path.GetDirectoryName(file)), true);
		}

		[Fact]
		public void RegistryAdapterRemovesSettingsFromTheRegistry()
		{
			string section = "Software\\CommonTests" + Guid.NewGuid().ToString("N");
			SimpleConfiguration config = new SimpleConfiguration(new RegistryConfigurationAdapter());
			try
			{
				config.InstanceSetLocalMachineKeyData(section, "Width", "640");
				config.InstanceSetCurrentUserKeyData(section, "Width", "800");
				config.InstanceRemoveCurrentUserKeyData(section, "Width");
				Assert.Equal("640", config.InstanceGetBestKeyData(section, "Width", "1"));
				config.InstanceRemoveLocalMachineKeyData(section, "Width");
				// The key still exists after the machine value is removed, and GetValue returns
				// null for the missing value.
				Assert.Null(Microsoft.Win32.Registry.LocalMachine.OpenSubKey(section).GetValue("Width"));
			}
			finally
			{
				Microsoft.Win32.Registry.CurrentUser.DeleteSubKeyTree(section, false);
				Microsoft.Win32.Registry.LocalMachine.DeleteSubKeyTree(section, false);
			}
		}

		[Fact]
		public void ProjectItemsLiveUnderTheProjectKeyOfItsFile()
		{
			string file = TempFile("project.xml");
			ProjectConfigurationItemSet set = new ProjectConfigurationItemSet(new ProjectConfiguration(new Uri(file)));
			// The item names section "Elsewhere", but the value is read back under "Project", so
			// the project set stores its items under that key. Before SetValue, the item's default
			// "local" is returned.
			set.Add(new StringConfigurationItem("Db", ConfigSettingType.BEST_AVAILABLE, "Elsewhere", "Db", "local"));
			Assert.Equal("local", set.GetValue("Db"));
			set.SetValue("Db", "remote");
			set.PersistAllNow();
			ProjectConfiguration again = new ProjectConfiguration(new Uri(file));
			Assert.Equal("remote", again.InstanceGetBestKeyData("Project", "Db", "none"));
			Directory.Delete(Path.GetDirectoryName(Path.GetDirectoryName(file)), true);
		}
	
		[Fact]
		public void DelayedPersistenceSavesOnlyWhenAskedTo()
		{
			string file = TempFile("delayed.xml");
			SimpleConfiguration config = new SimpleConfiguration(new XmlFileConfigurationAdapter(file));
			// With delayed persistence, sets stay in memory, so a second instance reading the file
			// sees the default until PersistAllNow runs.
			config.InstanceSetDelayedPersistance(true);
			config.InstanceSetCurrentUserKeyData("App", "Width", "800");
			Assert.Equal("1", new SimpleConfiguration(new XmlFileConfigurationAdapter(file)).InstanceGetCurrentUserKeyData("App", "Width", "1"));
			config.InstancePersistAllNow();
			Assert.Equal("800", new SimpleConfiguration(new XmlFileConfigurationAdapter(file)).InstanceGetCurrentUserKeyData("App", "Width", "1"));
			Directory.Delete(Path.GetDirectoryName(Path.GetDirectoryName(file)), true);
		}
	
		[Fact]
		public void INIAdapterWithOnlyAReaderReadsButNeverWrites()
		{
			string file = TempFile("readonly.ini");
			Directory.CreateDirectory(Path.GetDirectoryName(file));
			// Spaces around the key and value, a blank line and the same key in another section
			// test that only [Window] Width is read, trimmed to 640.
			File.WriteAllLines(file, new[] { "[Window]", " Width = 640 ", "", "[Other]", "Width=1" });
			SimpleConfiguration config = new SimpleConfiguration(new INIConfigurationAdapter(new global::Common.Readers.FileReaderBase(file)));
			Assert.Equal("640", config.InstanceGetBestKeyData("Window", "Width", "5"));
			// A reader-only adapter drops the set, so 640 remains and the file keeps its 5 lines.
			config.InstanceSetLocalMachineKeyData("Window", "Width", "800");
			Assert.Equal("640", config.InstanceGetLocalMachineKeyData("Window", "Width", "5"));
			Assert.Equal("5", config.InstanceGetBestKeyData("Window", "Height", "5"));
			Assert.Equal(5, File.ReadAllLines(file).Length);
			Directory.Delete(Path.GetDirectoryName(Path.GetDirectoryName(file)), true);
		}
	}
}
