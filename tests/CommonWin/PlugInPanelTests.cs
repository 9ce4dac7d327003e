/*
 * Checks that a plug-in panel holder shows its no-plug-in label when empty, and that a plug-in,
 * once set, fills the holder, scrolls, follows the holder's size and displays a configured value.
 * Setting the plug-in to null must remove it and show the label again.
 */
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Common.Config.Items;
using CommonWin.Controls.PlugInPanels;
using Xunit;

namespace Tests.CommonWin
{
	public class PlugInPanelTests
	{
		class GreetingPlugIn : ConfiguredPlugInPanel
		{
			/// <summary>
			/// The label is added in the constructor, so UpdateDisplay has something to write to.
			/// </summary>
			public readonly Label Greeting = new Label();
			public GreetingPlugIn(ConfigurationItem[] items) : base("greeting", items) { Controls.Add(Greeting); }
			public override void UpdateDisplay() { Greeting.Text = GetConfigItemValue("Greeting"); }
		}

		[Fact]
		public void HolderShowsItsPlugInFilledAndConfiguredOrElseItsNoPlugInLabel()
		{
			PlugInPanelHolder holder = new PlugInPanelHolder { Size = new Size(400, 300) };
			Control noPlugIn = holder.Controls["lblNoPlugIn"];
			GreetingPlugIn plugIn = new GreetingPlugIn(new ConfigurationItem[] {
				new StringConfigurationItem("Greeting", ConfigSettingType.CURRENT_USER, "PlugInPanelTests", "Greeting", "Hello") });
			StandardControlTests.OnForm(form =>
			{
				Assert.True(noPlugIn.Visible);
				holder.PlugIn = plugIn;
				Assert.False(noPlugIn.Visible);
				Assert.Equal("greeting", plugIn.GetIdentifier());
				// The test expects the label to read Hello, the last argument of the configuration
				// item, without UpdateDisplay being called here.
				Assert.Equal("Hello", plugIn.Greeting.Text);
				Assert.Equal(new Rectangle(0, 0, 400, 300), plugIn.Bounds);
				Assert.True(plugIn.AutoScroll);
				holder.Size = new Size(500, 350);
				Assert.Equal(new Rectangle(0, 0, 500, 350), plugIn.Bounds);

				holder.PlugIn = null;
				Assert.True(noPlugIn.Visible);
				// The removed plug-in must no longer be among the holder's controls, not only
				// hidden.
				Assert.DoesNotContain(plugIn, holder.Controls.Cast<Control>());
			}, holder);
		}
	}
}
