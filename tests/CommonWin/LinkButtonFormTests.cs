/*
 * Tests the link-button forms that show a web page, a local file or both in a WebBrowser, without
 * a working browser engine. BrowserSpy replaces the WebBrowser's private webHost field with a
 * transparent proxy, records every URL passed to a Go method, and fakes page completion by
 * invoking OnDocumentCompleted through reflection. The tests install the spy once the form or page
 * exists, clear its list before the action under test, and then check which URLs were requested
 * and in what order, including the fallback from a failed document to the next one in the
 * sequence. The last test stores the start-up choice in an XML configuration file at a temporary
 * path.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;
using System.Windows.Forms;
using Common.Config;
using Common.Config.Adapters;
using Common.Util;
using CommonWin.Descriptors;
using CommonWin.Forms;
using CommonWin.Util;
using Xunit;

namespace Tests.CommonWin
{
	// Mono's WebBrowser has no engine here: it hands each page to its engine's Navigation.Go.
	// This stands in for the engine and keeps the pages handed to it.
	class BrowserSpy : RealProxy
	{
		/// <summary>
		/// Shared by a spy and every sub-spy it creates for interface return values, so calls made
		/// through nested objects land in the same list.
		/// </summary>
		public readonly List<string> Pages;

		BrowserSpy(Type type, List<string> pages) : base(type) { Pages = pages; }

		public static BrowserSpy On(WebBrowser browser)
		{
			// Reads the non-public webHost field declared on WebBrowserBase; the proxy is built
			// for that field's declared type so the assignment below is accepted.
			FieldInfo host = typeof(WebBrowserBase).GetField("webHost", BindingFlags.NonPublic | BindingFlags.Instance);
			BrowserSpy spy = new BrowserSpy(host.FieldType, new List<string>());
			// From here on, every call the browser makes on its host goes to Invoke below.
			host.SetValue(browser, spy.GetTransparentProxy());
			return spy;
		}

		/// <summary>
		/// Handles every call on the proxied interface: a Go call's first argument is recorded,
		/// then a dummy result is returned so the caller can carry on.
		/// </summary>
		public override IMessage Invoke(IMessage message)
		{
			IMethodCallMessage call = (IMethodCallMessage)message;
			MethodInfo method = (MethodInfo)call.MethodBase;
			if (method.Name == "Go") Pages.Add((string)call.InArgs[0]);
			object result = null;
			// An interface result becomes another spy sharing Pages, so chains of calls through
			// returned objects still reach Go; a value type gets its default (false, 0), while
			// class types and void get null.
			if (method.ReturnType.IsInterface) result = new BrowserSpy(method.ReturnType, Pages).GetTransparentProxy();
			else if (method.ReturnType.IsValueType && method.ReturnType != typeof(void)) result = Activator.CreateInstance(method.ReturnType);
			// No out arguments are passed back, so any out or ref parameters of the proxied method
			// stay unset.
			return new ReturnMessage(result, null, 0, call.LogicalCallContext, call);
		}

		// The browser reports a page loaded (about:blank when it failed).
		public static void Complete(WebBrowser browser, string url)
		{
			// Calling the protected method directly raises DocumentCompleted on this thread, so
			// the form's reaction can be asserted on the very next line.
			typeof(WebBrowser).GetMethod("OnDocumentCompleted", BindingFlags.NonPublic | BindingFlags.Instance)
				.Invoke(browser, new object[] { new WebBrowserDocumentCompletedEventArgs(new Uri(url)) });
		}
	}

	public class LinkButtonFormTests
	{
		/// <summary>
		/// Single() requires exactly one top-level WebBrowser on the form; none or more than one
		/// throws.
		/// </summary>
		static WebBrowser Browser(Form form) { return form.Controls.OfType<WebBrowser>().Single(); }

		static ToolStrip Strip(Form form) { return form.Controls.OfType<ToolStrip>().Single(); }

		// The link buttons stand in the order given; a button opens its page in a window of its own.
		[Fact]
		public void LinkButtonOpensItsPageInANewWindow()
		{
			// The two prefixes differ so the test can tell which one a descriptor's type selected.
			LinkButtonsForm form = new LinkButtonsForm() { WebPagePrefix = "http://localhost/site/", ProductWebPagePrefix = "http://localhost/product/" };
			form.LinkButtons = new[] {
				new UriFormDescriptor("News", "Latest news", UriFormDescriptorType.OffsetFromBaseUri, WebPageOrLocalFileSequence.WebPage_Only, "news.html", "news.html"),
				new UriFormDescriptor("Manual", "Product manual", UriFormDescriptorType.OffsetFromProductUri, WebPageOrLocalFileSequence.WebPage_Only, "manual.html", "manual.html") };
			try
			{
				form.Show();
				// Only ToolStripButton items are compared, so any other items on the strip don't
				// affect the order check.
				Assert.Equal(new[] { "News", "Manual" }, Strip(form).Items.Cast<ToolStripItem>().Where(i => i is ToolStripButton).Select(i => i.Text));
				Strip(form).Items.Cast<ToolStripItem>().Single(i => i.Text == "Manual").PerformClick();
				// Single() also checks that exactly one page window opened.
				SimpleUriForm page = Application.OpenForms.OfType<SimpleUriForm>().Single();
				Assert.Equal("Manual", page.Text);
				BrowserSpy spy = BrowserSpy.On(Browser(page));
				page.Refresh();
				Assert.Equal(new[] { "http://localhost/product/manual.html" }, spy.Pages);
			}
			finally
			{
				foreach (SimpleUriForm page in Application.OpenForms.OfType<SimpleUriForm>().ToArray()) page.Dispose();
				form.Dispose();
			}
		}

		// The local file goes first when it exists; when it fails to load the failure is reported and the web page follows.
		[Fact]
		public void LocalFileThenWebPageFallsBackOnFailure()
		{
			// GetTempFileName creates an empty file, so the local file exists when the sequence
			// starts.
			string file = Path.GetTempFileName();
			UriLinkButtonsForm form = new UriLinkButtonsForm();
			BrowserSpy spy = BrowserSpy.On(Browser(form));
			List<DocumentFailedToLoadEventArgs> failures = new List<DocumentFailedToLoadEventArgs>();
			form.DocumentFailedToLoad += (sender, e) => failures.Add(e);
			try
			{
				form.SetWebPageUriTo("http://localhost/help.html");
				form.SetLocalFileUriTo(file);
				form.SetDocumentSequenceTo(WebPageOrLocalFileSequence.LocalFile_Then_WebPage);
				form.Show();
				// Drops whatever Show already requested, so only the navigation caused by Refresh
				// is checked.
				spy.Pages.Clear();
				form.Refresh();
				// The local file is requested as a file URI, in the form Uri.ToString gives.
				Assert.Equal(new[] { new Uri(file).ToString() }, spy.Pages);

				// A completion on about:blank counts as the local file failing: one LocalFile
				// failure is reported and the web page is requested next.
				BrowserSpy.Complete(Browser(form), "about:blank");
				Assert.Equal(WebPageOrLocalFile.LocalFile, failures.Single().DocumentType);
				Assert.Equal("http://localhost/help.html", spy.Pages.Last());
				Assert.False(form.DocumentIsLoaded);
				// the web page failing too ends the sequence
				BrowserSpy.Complete(Browser(form), "about:blank");
				Assert.Equal(WebPageOrLocalFile.WebPage, failures.Last().DocumentType);
				// No third request: once the last document in the sequence fails, nothing else is
				// loaded.
				Assert.Equal(2, spy.Pages.Count);

				// A completion with the real URL marks the document loaded, and the status label
				// then names the source it came from.
				BrowserSpy.Complete(Browser(form), "http://localhost/help.html");
				Assert.True(form.DocumentIsLoaded);
				Assert.Equal("From Web Page", Strip(form).Items.Cast<ToolStripItem>().Single(i => i.Name == "statusLabel").Text);

				// Once the local file is gone, Refresh skips it and goes straight to the web page.
				File.Delete(file);
				spy.Pages.Clear();
				form.Refresh();
				Assert.Equal(new[] { "http://localhost/help.html" }, spy.Pages);
			}
			finally
			{
				form.Dispose();
				File.Delete(file);
			}
		}

		[Fact]
		public void WebPageThenLocalFileAndLocalFileOnlyFollowTheirOrder()
		{
			string file = Path.GetTempFileName();
			// This constructor takes the web page and local file URIs directly, so no setters are
			// needed.
			UriLinkButtonsForm form = new UriLinkButtonsForm(new Uri("http://localhost/start.html"), new Uri(file));
			BrowserSpy spy = BrowserSpy.On(Browser(form));
			try
			{
				// Setting the sequence starts loading at once, without Show or Refresh, as the
				// next assertion checks.
				form.DocumentLoadingSequence = WebPageOrLocalFileSequence.WebPage_Then_LocalFile;
				Assert.Equal(new[] { "http://localhost/start.html" }, spy.Pages);
				BrowserSpy.Complete(Browser(form), "about:blank");
				Assert.Equal(new Uri(file).ToString(), spy.Pages.Last());
				// The second failure ends the sequence, so the count stays at two.
				BrowserSpy.Complete(Browser(form), "about:blank");
				Assert.Equal(2, spy.Pages.Count);

				File.Delete(file);
				spy.Pages.Clear();
				// With LocalFile_Only and the file deleted, nothing is requested at all, not even
				// the web page.
				form.DocumentLoadingSequence = WebPageOrLocalFileSequence.LocalFile_Only;
				Assert.Empty(spy.Pages);
			}
			finally
			{
				form.Dispose();
				File.Delete(file);
			}
		}

		// "Don't Show at Start Up" is stored: the next time the window closes as soon as it opens.
		[Fact]
		public void ShowAtStartUpChoiceIsStoredForTheNextStart()
		{
			// Created before the product name and configuration interface are changed; its Restore
			// call in finally runs however the test ends.
			WinTestState state = new WinTestState();
			string file = Path.GetTempFileName();
			// Deleted so the first adapter starts with no file and the form sees the default
			// value, true.
			File.Delete(file);
			try
			{
				ApplicationHelper.SetProductName("Start Up Test");
				Configuration.SetInterface(new XmlFileConfigurationAdapter(file));
				ShowAtStartUpUriLinkButtonsForm form = new ShowAtStartUpUriLinkButtonsForm();
				Assert.True(form.ShowAtStartUp);
				form.Show();
				// The start-up toggle is expected as the first strip item, its text naming the
				// action a click would take.
				ToolStripItem button = Strip(form).Items[0];
				Assert.Equal("Don't Show at Start Up", button.Text);
				button.PerformClick();
				Assert.Equal("Show at Start Up", button.Text);
				form.Dispose();

				// A new adapter on the same file reads it again, so the second form sees the value
				// stored by the first.
				Configuration.SetInterface(new XmlFileConfigurationAdapter(file));
				form = new ShowAtStartUpUriLinkButtonsForm();
				Assert.False(form.ShowAtStartUp);
				form.Show();
				// A form told not to show at start-up may either dispose itself or stay hidden;
				// either outcome passes.
				Assert.True(form.IsDisposed || !form.Visible);
				form.Dispose();
			}
			finally
			{
				state.Restore();
				File.Delete(file);
			}
		}
	}
}
