/*
 * Tests the program and URL launcher controls by pointing them at small shell scripts that append
 * a line to an output file, then clicking each control and polling that file for the expected
 * lines. Each test runs in a fresh temporary directory that InTempDirectory deletes afterwards,
 * and the controls are hosted on a form through StandardControlTests.OnForm before being clicked.
 * The URL test registers a script as the browser under a registry key, and once that key is
 * removed it checks that a browser launch reports failure.
 */
using System;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using Common.Util;
using CommonWin.Controls;
using Microsoft.Win32;
using Xunit;

namespace Tests.CommonWin
{
	public class LauncherTests
	{
		/// <summary>
		/// Registry path under LocalMachine whose default value the URL test sets to a script path;
		/// the test expects the URL launchers to start whatever program that value names.
		/// </summary>
		const string BROWSER_KEY = "SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\App Paths\\IEXPLORE.EXE";

		/// <summary>
		/// Exposes the protected OnClick so the test can raise a click on the link label without a
		/// mouse.
		/// </summary>
		class ClickableProgramLinkLabel : ExecuteProgramLinkLabel
		{
			public void Click() { OnClick(EventArgs.Empty); }
		}

		/// <summary>
		/// Same as above, for the URL link label.
		/// </summary>
		class ClickableUrlLinkLabel : ExecuteUrlLinkLabel
		{
			public void Click() { OnClick(EventArgs.Empty); }
		}

		// Waits until the started program has written the expected lines.
		static string[] WaitForLines(string file, int count)
		{
			// Polls up to 100 times, 50 ms apart (about five seconds), because the launched
			// process runs on its own and may not have written yet; with count 2 it returns as
			// soon as the file holds two lines.
			for (int i = 0; i < 100; i++)
			{
				if (File.Exists(file) && File.ReadAllLines(file).Length >= count)
				{
					return File.ReadAllLines(file);
				}
				Thread.Sleep(50);
			}
			// On timeout it returns whatever is there, or an empty array if the file never
			// appeared, so the caller's assertion reports the mismatch instead of this method
			// throwing.
			return File.Exists(file) ? File.ReadAllLines(file) : new string[0];
		}

		// A shell script standing for a program: appends its name and first argument to the output file.
		static string Script(string dir, string name, string output)
		{
			string path = Path.Combine(dir, name);
			// The script echoes its own name and $1, so script "tool" run with fromButton appends
			// "tool fromButton"; >> appends, so lines from successive launches build up in order.
			File.WriteAllText(path, "#!/bin/sh\necho \"" + name + " $1\" >> \"" + output + "\"\n");
			// Marks the script executable and waits for chmod to finish before the path is handed
			// to a launcher, otherwise starting it could fail.
			System.Diagnostics.Process.Start("chmod", "+x \"" + path + "\"").WaitForExit();
			return path;
		}

		static void InTempDirectory(Action<string> act)
		{
			// A GUID in the name keeps repeated or parallel runs from sharing a directory.
			string dir = Path.Combine(Path.GetTempPath(), "launch" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(dir);
			// The recursive delete in finally removes the scripts and output even when an
			// assertion inside act fails.
			try { act(dir); } finally { Directory.Delete(dir, true); }
		}

		[Fact]
		public void ProgramLaunchersStartTheirProgramWithItsParameters()
		{
			InTempDirectory(dir =>
			{
				string output = Path.Combine(dir, "out.txt");
				// Both controls get a script at the same path (the second Script call rewrites the
				// same file), so the two expected lines differ only by the parameter each control
				// passes.
				ExecuteProgramButton button = new ExecuteProgramButton { ProgramFilePath = Script(dir, "tool", output), ProgramParameters = "fromButton" };
				ClickableProgramLinkLabel link = new ClickableProgramLinkLabel { ProgramFilePath = Script(dir, "tool", output), ProgramParameters = "fromLink" };
				StandardControlTests.OnForm(form =>
				{
					// The link is clicked only after the button's line has appeared, which keeps
					// the expected order of lines fixed.
					button.PerformClick();
					Assert.Equal(new[] { "tool fromButton" }, WaitForLines(output, 1));
					link.Click();
					Assert.Equal(new[] { "tool fromButton", "tool fromLink" }, WaitForLines(output, 2));
				}, button, link);
			});
		}

		[Fact]
		public void UrlLaunchersOpenTheUrlInTheRegisteredBrowser()
		{
			InTempDirectory(dir =>
			{
				string output = Path.Combine(dir, "out.txt");
				ExecuteUrlButton button = new ExecuteUrlButton { URL = "http://localhost/a" };
				ClickableUrlLinkLabel link = new ClickableUrlLinkLabel { URL = "http://localhost/b" };
				try
				{
					// Writes the script path as the key's default value (empty name), which the
					// URL launchers are expected to start as the browser.
					using (RegistryKey key = Registry.LocalMachine.CreateSubKey(BROWSER_KEY))
					{
						key.SetValue("", Script(dir, "browser", output));
					}
					StandardControlTests.OnForm(form =>
					{
						button.PerformClick();
						Assert.Equal(new[] { "browser http://localhost/a" }, WaitForLines(output, 1));
						link.Click();
						Assert.Equal(new[] { "browser http://localhost/a", "browser http://localhost/b" }, WaitForLines(output, 2));
					}, button, link);

					// With the key gone, ExecuteBrowserProcess is expected to report failure by
					// returning false rather than throwing.
					Registry.LocalMachine.DeleteSubKeyTree(BROWSER_KEY);
					Assert.False(ProcessHelper.ExecuteBrowserProcess("http://localhost/c"));
				}
				finally
				{
					// The false argument keeps this cleanup from throwing when the key was already
					// deleted above or never created.
					Registry.LocalMachine.DeleteSubKeyTree(BROWSER_KEY, false);
				}
			});
		}
	}
}
