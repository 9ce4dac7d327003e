/*
 * Tests portal panels: the tool strip buttons that collapse, edit and close a panel and the events
 * they raise, the round trip of descriptor collections through a string, the factory that builds
 * panels from type names, and the web-browser panel passing its URL on to its browser. Tool strip
 * items are found by name inside the strip named toolStrip.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using CommonWin.Controls.PortalPanels;
using CommonWin.Factories;
using Xunit;

namespace Tests.CommonWin
{
	public class PortalPanelTests
	{
		static ToolStripItem Item(PortalPanelBase panel, string name)
		{
			return ((ToolStrip)panel.Controls["toolStrip"]).Items[name];
		}

		[Fact]
		public void PortalPanelCollapsesEditsAndCloses()
		{
			PortalPanelBase panel = new PortalPanelBase { Title = "News", Height = 150 };
			List<string> events = new List<string>();
			// The handlers record the events in order, so the final check covers both which events
			// fire and their sequence.
			panel.FullDisplayChanged += (s, e) => events.Add("full " + panel.FullDisplay);
			panel.Edit += (s, e) => events.Add("edit");
			panel.Close += (s, e) => events.Add("close");
			StandardControlTests.OnForm(form =>
			{
				ToolStrip strip = (ToolStrip)panel.Controls["toolStrip"];
				Assert.Equal("News", Item(panel, "titleLabel").Text);
				Assert.Equal("News", panel.ToString());

				// Collapsing shrinks the panel to its tool strip's height and shows +; expanding
				// restores the 150 set earlier and shows -.
				Item(panel, "toggleButton").PerformClick();
				Assert.False(panel.FullDisplay);
				Assert.Equal(strip.Height, panel.Height);
				Assert.Equal("+", Item(panel, "toggleButton").Text);
				Item(panel, "toggleButton").PerformClick();
				Assert.Equal(150, panel.Height);
				Assert.Equal("-", Item(panel, "toggleButton").Text);

				// The edit button stays hidden until EditEnabled is set.
				Assert.False(Item(panel, "editButton").Visible);
				panel.EditEnabled = true;
				Assert.True(Item(panel, "editButton").Visible);
				Item(panel, "editButton").PerformClick();
				Item(panel, "openCloseButton").PerformClick();
				Assert.False(panel.Visible);
			}, panel);
			// Three display changes, one for each toggle, with the edit and close events after
			// them.
			Assert.Equal(new[] { "full True", "full False", "full True", "edit", "close" }, events);
		}

		[Fact]
		public void DescriptorsGoToAStringAndBack()
		{
			PortalPanelBase panel = new PortalPanelBase { Title = "Weather", FullDisplay = false };
			PortalPanelDescriptorCollection panels = new PortalPanelDescriptorCollection();
			panels.Add(new PortalPanelDescriptor(panel), new PortalPanelDescriptor("Stocks", typeof(WebBrowserPortalPanel), false));
			// One descriptor comes from a live panel and one from a title, a type and a flag, so
			// both constructors go through the round trip.
			string text = panels.GetStringRepresentation();

			PortalPanelDescriptorCollection back = new PortalPanelDescriptorCollection();
			back.SetStringRepresentation(text);
			Assert.Equal(2, back.Count);
			PortalPanelDescriptor weather = (PortalPanelDescriptor)back.ToArray()[0], stocks = (PortalPanelDescriptor)back.ToArray()[1];
			Assert.Equal("Weather", weather.Title);
			Assert.False(weather.FullDisplay);
			Assert.Equal(typeof(PortalPanelBase).FullName, weather.TypeOfObject);
			Assert.Equal("Stocks", stocks.Title);
			Assert.False(stocks.Visible);
			Assert.Equal(typeof(WebBrowserPortalPanel).FullName, stocks.TypeOfObject);
			// Writing the read-back collection must give the same string again.
			Assert.Equal(text, back.GetStringRepresentation());
		}

		[Fact]
		public void FactoryMakesThePortalPanelsOfTheNamedTypes()
		{
			PortalPanelBase[] panels = PortalPanelsFactory.GetPanelsFrom(
				typeof(WebBrowserPortalPanel).AssemblyQualifiedName, typeof(object).FullName, typeof(PortalPanelBase).AssemblyQualifiedName);
			Assert.Equal(2, panels.Length);
			Assert.IsType<WebBrowserPortalPanel>(panels[0]);
			// A panel made by the factory is expected to take its type name as its title.
			Assert.Equal("WebBrowserPortalPanel", panels[0].Title);
			Assert.IsType<PortalPanelBase>(panels[1]);
		}

		// The web-browser panel hands the page it is given to its browser (Mono's has no engine: a recording proxy stands in).
		[Fact]
		public void WebBrowserPanelHandsItsPageToTheBrowser()
		{
			using (WebBrowserPortalPanel panel = new WebBrowserPortalPanel())
			{
				BrowserSpy spy = BrowserSpy.On(panel.Controls.OfType<WebBrowser>().Single());
				panel.URL = new Uri("http://localhost/weather.html");
				Assert.Equal(new[] { "http://localhost/weather.html" }, spy.Pages);
			}
		}
	}
}
