/*
 * Checks that a form's position and size survive a round trip through FormStateDescriptor's text
 * form. It also checks the registry configuration adapter writing, reading and removing values
 * under a key built from the product name. The registry tests set their own product name, then
 * delete that key tree and restore the WinTestState snapshot in finally.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Common.Util;
using CommonWin.Descriptors;
using CommonWin.Util;
using Microsoft.Win32;
using Xunit;

namespace Tests.CommonWin
{
	public class WindowStateTests
	{
		// A window's place and size are kept as text and put back on another window.
		[Fact]
		public void FormStateIsKeptAsTextAndPutBack()
		{
			Form first = new Form() { StartPosition = FormStartPosition.Manual, Bounds = new Rectangle(40, 50, 300, 200) };
			Form second = new Form() { StartPosition = FormStartPosition.Manual };
			try
			{
				first.Show();
				// The descriptor reads the bounds from the shown form, so they are set again after
				// Show as well as at construction.
				first.Bounds = new Rectangle(40, 50, 300, 200);
				FormStateDescriptor state = new FormStateDescriptor();
				state.SetValuesFrom(first);
				string text = state.GetStringRepresentation();

				FormStateDescriptor restored = new FormStateDescriptor();
				restored.SetStringRepresentation(text);
				// Configure shows the second form and gives it the stored rectangle.
				restored.Configure(second);
				Assert.True(second.Visible);
				Assert.Equal(new Rectangle(40, 50, 300, 200), second.Bounds);

				// A descriptor built on a form is live: setting Width resizes that form, and
				// reading Width returns the form's value.
				FormStateDescriptor live = new FormStateDescriptor(second);
				live.Width = 320;
				Assert.Equal(320, second.Width);
				Assert.Equal(320, live.Width);
			}
			finally
			{
				first.Dispose();
				second.Dispose();
			}
		}

		// The registry adapter keeps settings under Software/<product>/ of the current user or the machine.
		[Fact]
		public void RegistryAdapterKeepsSettingsUnderTheProductsKey()
		{
			WinTestState state = new WinTestState();
			global::CommonWin.Config.Adapters.RegistryConfigurationAdapter adapter = new global::CommonWin.Config.Adapters.RegistryConfigurationAdapter();
			try
			{
				// The product name "Registry Test" becomes the key "Software/RegistryTest", so the
				// spaces are dropped.
				ApplicationHelper.SetProductName("Registry Test");
				adapter.SetCurrentUserKeyData("Window", "Colour", "blue", true);
				bool existed = false;
				Assert.Equal("blue", RegistryHelper.GetCurrentUserKeyData("Software/RegistryTest/Window", "Colour", ref existed));
				Assert.True(existed);
				existed = false;
				Assert.Equal("blue", adapter.GetCurrentUserKeyData("Window", "Colour", ref existed));
				Assert.True(existed);

				// existed starts true, so the assertion shows the call itself sets it to false
				// when the value is missing, along with returning null.
				existed = true;
				Assert.Null(adapter.GetCurrentUserKeyData("Window", "Size", ref existed));
				Assert.False(existed);
			}
			finally
			{
				// With false as the second argument, DeleteSubKeyTree does not throw when the key
				// is absent.
				Registry.CurrentUser.DeleteSubKeyTree("Software/RegistryTest", false);
				state.Restore();
			}
		}

		[Fact]
		public void RegistryAdapterRemovesSettingsUnderTheProductsKey()
		{
			WinTestState state = new WinTestState();
			global::CommonWin.Config.Adapters.RegistryConfigurationAdapter adapter = new global::CommonWin.Config.Adapters.RegistryConfigurationAdapter();
			try
			{
				ApplicationHelper.SetProductName("Registry Removal Test");
				adapter.SetCurrentUserKeyData("Window", "Colour", "blue", true);
				adapter.SetLocalMachineKeyData("Window", "Colour", "red", true);
				adapter.RemoveCurrentUserKeyData("Window", "Colour", true);
				adapter.RemoveLocalMachineKeyData("Window", "Colour", true);
				// OpenSubKey must still find the Window key for GetValue to be called, so removal
				// takes away the value and leaves the key in place.
				Assert.Null(Registry.CurrentUser.OpenSubKey("Software/RegistryRemovalTest/Window").GetValue("Colour"));
				Assert.Null(Registry.LocalMachine.OpenSubKey("Software/RegistryRemovalTest/Window").GetValue("Colour"));
			}
			finally
			{
				Registry.CurrentUser.DeleteSubKeyTree("Software/RegistryRemovalTest", false);
				Registry.LocalMachine.DeleteSubKeyTree("Software/RegistryRemovalTest", false);
				state.Restore();
			}
		}
	}
}
