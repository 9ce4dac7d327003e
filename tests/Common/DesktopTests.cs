/*
 * Exercises the desktop-facing helpers against the real machine: clipboard round trips, starting a
 * shell process, the printer list, a native beep call, and registry reads and writes. Tests that
 * touch files or the registry put a fresh GUID in their names and delete what they created.
 */
using System;
using System.Diagnostics;
using System.Drawing.Printing;
using System.IO;
using System.Threading;
using Common.ClpBoard;
using Common.Util;
using Microsoft.Win32;
using Xunit;

namespace Tests.Common
{
	public class DesktopTests
	{
		[Fact]
		public void ClipBoardGivesBackTheTextSetOnIt()
		{
			ClipBoard clipBoard = new ClipBoard();
			// The GUID makes the copied text differ from anything already on the clipboard, and
			// the second Set checks that the text is replaced, not appended.
			clipBoard.Set("copied " + Guid.NewGuid().ToString("N"));
			string copied = clipBoard.GetText();
			Assert.StartsWith("copied ", copied);
			clipBoard.Set("again");
			Assert.Equal("again", clipBoard.GetText());
		}

		[Fact]
		public void ProcessHelperStartsAProgramAndReportsWhatCannotStart()
		{
			string dir = Path.Combine(Path.GetTempPath(), "commontests-" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(dir);
			string file = Path.Combine(dir, "out.txt");
			// The loop polls up to 100 times at 50 ms, about five seconds, because the shell's
			// output file may not yet be written when ExecuteProcess returns.
			Assert.True(ProcessHelper.ExecuteProcess("/bin/sh", "-c \"echo started > " + file + "\""));
			for (int i = 0; i < 100 && !(File.Exists(file) && File.ReadAllText(file) == "started\n"); i++)
				Thread.Sleep(50);
			Assert.Equal("started\n", File.ReadAllText(file));
			Exception error = null;
			// For a program that does not exist, the ref overload returns false and hands back the
			// exception instead of throwing it.
			Assert.False(ProcessHelper.ExecuteProcess(Path.Combine(dir, "missing-program"), null, ref error));
			Assert.NotNull(error);
			Assert.Equal(Process.GetCurrentProcess().Id, ProcessHelper.GetCurrentProcess().Id);
			Directory.Delete(dir, true);
		}

		[Fact]
		public void PrinterListNamesTheInstalledPrinters()
		{
			Assert.Equal(PrinterSettings.InstalledPrinters.Count, PrinterHelper.GetPrinterList().Count);
		}

		[Fact]
		public void SoundHelperNeedsUser32WhichThisMachineLacks()
		{
			// ThrowsAny accepts TypeLoadException and its subclasses, so a failure to load the
			// user32 import in any of those forms passes.
			Assert.ThrowsAny<TypeLoadException>(() => SoundHelper.MessageBeep());
		}

		[Fact]
		public void RegistryHelperCreatesDefaultsAndReadsBackValues()
		{
			string subKey = "Software\\CommonTestsRegistry" + Guid.NewGuid().ToString("N");
			try
			{
				bool existed = true;
				// existed starts true, so the assertion proves the call sets it to false for a
				// missing key; the default overload then writes "dflt" into the key, as the direct
				// registry read confirms.
				Assert.Null(RegistryHelper.GetCurrentUserKeyData(subKey, "Name", ref existed));
				Assert.False(existed);
				Assert.Equal("dflt", RegistryHelper.GetCurrentUserKeyData(subKey, "Name", "dflt"));
				Assert.Equal("dflt", Registry.CurrentUser.OpenSubKey(subKey).GetValue("Name"));
				RegistryHelper.SetLocalMachineKeyData(subKey, "Name", "machine");
				Assert.Equal("machine", RegistryHelper.GetLocalMachineKeyData(subKey, "Name", "other"));
				Assert.Equal("machine", RegistryHelper.GetLocalMachineKeyData(subKey, "Name", ref existed));
				Assert.True(existed);
			}
			finally
			{
				// With false as the second argument, DeleteSubKeyTree does not throw when a subkey
				// was never created.
				Registry.CurrentUser.DeleteSubKeyTree(subKey, false);
				Registry.LocalMachine.DeleteSubKeyTree(subKey, false);
			}
		}
	}
}
