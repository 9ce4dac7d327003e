/*
 * Drives the main window through its menus and checks the windows and modal dialogs they open. The
 * constructor points the product name at the program assembly and the configuration at a .CFG file
 * in a new temporary folder. Dispose closes every open form, puts both back and deletes the
 * folder. A modal dialog blocks the menu click that opens it, so WhenShown arms a UI-thread timer
 * before the click. From inside the dialog's modal loop, the timer finds the dialog in OpenForms
 * and answers it. The last test starts the built program as a separate process and waits for it to
 * write its settings file.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Common.Config;
using Common.Config.Adapters;
using Common.Config.Projects;
using global::CommonWin.Controls;
using global::CommonWin.Forms;
using global::CommonWin.Util;
using selmeLor.Forms;
using Tests.CommonWin;
using Xunit;

namespace Tests.Forms
{
	public class MainFormTests : IDisposable
	{
		/// <summary>
		/// Exposes the protected Project so tests can check whether a project is open.
		/// </summary>
		class MainForm : pellevelMainForm
		{
			public ProjectConfiguration OpenedProject { get { return Project; } }
		}

		const string WEB_SITE = "http://www.example-software.example/";
		/// <summary>
		/// The product name comes from the attribute on the assembly that holds pellevelMainForm,
		/// not from the test host.
		/// </summary>
		static readonly string PRODUCT = typeof(pellevelMainForm).Assembly.GetCustomAttribute<AssemblyProductAttribute>().Product;
		/// <summary>
		/// Expected local Uris are built as EXE_DIR plus a file name.
		/// </summary>
		static readonly string EXE_DIR = Application.StartupPath + "/";

		readonly string m_oldProductName = ApplicationHelper.ProductName();
		readonly IConfigurationAdapter m_oldAdapter = Configuration.GetInterface();
		/// <summary>
		/// xUnit creates a class instance per test, so each test gets its own empty folder and
		/// settings file.
		/// </summary>
		readonly string m_dir = Path.Combine(Path.GetTempPath(), "selmeLor-" + Guid.NewGuid().ToString("N"));
		readonly string m_cfg;

		// The test host, not the program, is the entry assembly here: the forms get the program's product name
		// and, as DoMain's initializer gives them, a configuration file of their own.
		public MainFormTests()
		{
			Directory.CreateDirectory(m_dir);
			m_cfg = Path.Combine(m_dir, "selmeLor.CFG");
			ApplicationHelper.SetProductName(PRODUCT);
			Configuration.SetInterface(new XmlFileConfigurationAdapter(m_cfg));
		}

		public void Dispose()
		{
			// ToArray copies the list first, because closing a form removes it from OpenForms.
			foreach (Form form in Application.OpenForms.Cast<Form>().ToArray())
				form.Close();
			ApplicationHelper.SetProductName(m_oldProductName);
			Configuration.SetInterface(m_oldAdapter);
			Directory.Delete(m_dir, true);
		}

		static void Click(Form main, string menu, string item)
		{
			// Menu texts are matched with their & mnemonics, and Single throws if the text is
			// missing or repeated.
			ToolStripMenuItem top = (ToolStripMenuItem)main.MainMenuStrip.Items.Cast<ToolStripItem>().Single(i => i.Text == menu);
			top.DropDownItems.Cast<ToolStripItem>().Single(i => i.Text == item).PerformClick();
		}

		// Acts on the form once it shows (a modal one too, from a timer); closes any modal left after 10 s.
		static void WhenShown(Func<Form, bool> which, Action<Form> act)
		{
			// The timer ticks every 100 ms. The tick count rises only while no matching form is
			// found. After more than 100 such ticks, about 10 s, the timer stops and closes every
			// modal form, so the blocked click returns.
			int ticks = 0;
			Timer timer = new Timer();
			timer.Interval = 100;
			timer.Tick += (s, e) =>
			{
				Form form = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Visible && which(f));
				if (form != null || ++ticks > 100)
				{
					timer.Stop();
					if (form != null) act(form);
					else foreach (Form modal in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToArray()) modal.Close();
				}
			};
			timer.Start();
		}

		// Types the path into the file dialog and presses its Open button.
		static void ChooseInFileDialog(string path)
		{
			WhenShown(f => f.GetType().Name == "DialogForm", dialog =>
			{
				// The file name box is the one control whose type is exactly ComboBox with the
				// DropDown style; subclasses are excluded.
				dialog.Controls.OfType<ComboBox>().Single(c => c.GetType() == typeof(ComboBox) && c.DropDownStyle == ComboBoxStyle.DropDown).Text = path;
				dialog.Controls.OfType<Button>().Single(b => b.Text == "Open").PerformClick();
			});
		}

		static T Opened<T>() where T : Form
		{
			// Pending messages are run first, so a form opened by them is listed; exactly one
			// visible form of that type must exist.
			Application.DoEvents();
			return Application.OpenForms.OfType<T>().Single(f => f.Visible);
		}

		static string[] Buttons(Form form)
		{
			// Button captions of the form's single ToolStrip, in their order.
			return form.Controls.OfType<ToolStrip>().Single().Items.OfType<ToolStripButton>().Select(b => b.Text).ToArray();
		}

		static ToolStripButton Button(Form form, string text)
		{
			return form.Controls.OfType<ToolStrip>().Single().Items.OfType<ToolStripButton>().Single(b => b.Text == text);
		}

		[Fact]
		public void MainWindowOpensWithProductTitleAndStartUpPageShownPerItsSetting()
		{
			using (MainForm main = new MainForm())
			{
				main.Show();
				Assert.Equal(PRODUCT, main.Text);
				pellevelUriShowAtStartUpForm startUp = Opened<pellevelUriShowAtStartUpForm>();
				Assert.Equal(PRODUCT + " - Start Up", startUp.Text);
				Assert.Equal(new[] { "Don't Show at Start Up", "Help Contents", "Software License", "Author's Web Site" }, Buttons(startUp));
				Assert.Equal(new Uri(EXE_DIR + "StartUp.html"), startUp.LocalFileUri);

				// The button's caption changes to "Show at Start Up".
				Button(startUp, "Don't Show at Start Up").PerformClick();
				Assert.Equal(new[] { "Show at Start Up", "Help Contents", "Software License", "Author's Web Site" }, Buttons(startUp));
				startUp.Close();
			}

			// Started again with the setting read from the file, the page closes at once.
			Configuration.SetInterface(new XmlFileConfigurationAdapter(m_cfg));
			using (MainForm main = new MainForm())
			{
				main.Show();
				Application.DoEvents();
				// Any start-up form still listed must already be disposed.
				Assert.DoesNotContain(Application.OpenForms.OfType<pellevelUriShowAtStartUpForm>(), f => !f.IsDisposed);
			}
		}

		[Fact]
		public void ProjectIsCreatedClosedAndOpenedFromTheFileMenu()
		{
			string prj = Path.Combine(m_dir, "First.prj");
			using (MainForm main = new MainForm())
			{
				main.Show();
				// The dialog handler is armed before the click, because the click blocks until the
				// timer fills in the path and presses Open.
				ChooseInFileDialog(prj);
				Click(main, "&File", "&New Project...");
				Assert.True(File.Exists(prj));
				Assert.Equal(PRODUCT + " - " + prj, main.Text);

				// This value is written to the project file when the project closes.
				main.OpenedProject.InstanceSetCurrentUserKeyData("Project", "Title", "The first project", false);
				Click(main, "&File", "&Close Project");
				Assert.Null(main.OpenedProject);
				Assert.Equal(PRODUCT, main.Text);
				Assert.Contains("The first project", File.ReadAllText(prj));

				ChooseInFileDialog(prj);
				Click(main, "&File", "&Open Project...");
				Assert.Equal(PRODUCT + " - " + prj, main.Text);
				Assert.Equal("The first project", main.OpenedProject.InstanceGetCurrentUserKeyData("Project", "Title", null));

				// Cancelled, the dialog leaves the open project as it is; a new one closes (persists) the open one first.
				WhenShown(f => f.GetType().Name == "DialogForm", dialog => dialog.Controls.OfType<Button>().Single(b => b.Text == "Cancel").PerformClick());
				// After Cancel the title still names the first project.
				Click(main, "&File", "&New Project...");
				Assert.Equal(PRODUCT + " - " + prj, main.Text);
				main.OpenedProject.InstanceSetCurrentUserKeyData("Project", "Title", "Renamed", false);
				string second = Path.Combine(m_dir, "Second.prj");
				ChooseInFileDialog(second);
				// Opening a new project first closes the open one, so "Renamed" ends up in
				// First.prj.
				Click(main, "&File", "&New Project...");
				Assert.Equal(PRODUCT + " - " + second, main.Text);
				Assert.Contains("Renamed", File.ReadAllText(prj));
			}
		}

		[Fact]
		public void ExitAsksFirstAndEndsTheProgramOnYes()
		{
			// Application.Run gives the clicks a message loop; they run from Shown. The 10 s
			// safety timer closes the window and records a timeout if Exit never ends the program.
			MainForm main = new MainForm();
			string asked = null;
			bool stayedOnNo = false, timedOut = false;
			main.Shown += (s, e) =>
			{
				Timer safety = new Timer();
				safety.Interval = 10000;
				safety.Tick += (t, a) => { safety.Stop(); timedOut = true; main.Close(); };
				safety.Start();
				// The first Exit is answered No; the box's caption is kept, and the window must
				// still be visible after the click returns. The second Exit is answered Yes and
				// ends Application.Run.
				WhenShown(f => f.GetType().Name == "MessageBoxForm", box => { asked = box.Text; box.Controls.OfType<Button>().Single(b => b.Text == "No").PerformClick(); });
				Click(main, "&File", "E&xit");
				stayedOnNo = main.Visible;
				WhenShown(f => f.GetType().Name == "MessageBoxForm", box => box.Controls.OfType<Button>().Single(b => b.Text == "Yes").PerformClick());
				Click(main, "&File", "E&xit");
			};
			Application.Run(main);
			Assert.Equal(PRODUCT, asked);
			Assert.True(stayedOnNo);
			Assert.False(timedOut);
		}

		[Fact]
		public void AboutDialogShowsProductVersionCopyrightCompanyAndEMail()
		{
			using (MainForm main = new MainForm())
			{
				main.Show();
				string[] shown = null;
				// The About box is modal, so its values are read and the box closed inside the
				// callback, before the click returns.
				WhenShown(f => f is pellevelAboutForm, f =>
				{
					pellevelAboutForm about = (pellevelAboutForm)f;
					shown = new[] { about.Text, about.ProductTitle, about.Version, about.Copyright, about.Company, about.EMailAddress };
					about.Close();
				});
				Click(main, "&Help", "&About...");
				Assert.Equal(new[] { "About " + PRODUCT, PRODUCT, "Version: " + ApplicationHelper.ProductVersion(), "Copyright (c) 2004-2006",
					"Example Software Services", "support@example-software.example" }, shown);
			}
		}

		// The box shows the version once, and every line lies inside it.
		[Fact]
		public void AboutBoxShowsTheVersionOnceWithEveryLineInside()
		{
			using (MainForm main = new MainForm())
			{
				main.Show();
				string version = null;
				string[] outside = null;
				WhenShown(f => f is pellevelAboutForm, f =>
				{
					AboutPanel panel = f.Controls.OfType<AboutPanel>().Single();
					version = panel.Controls["lblVersionValue"].Text;
					// Collects every panel control whose top is above 0 or whose bottom is below
					// the panel's height; an empty list means all lie inside.
					outside = panel.Controls.Cast<Control>().Where(c => c.Top < 0 || c.Bottom > panel.Height).Select(c => c.Name).ToArray();
					f.Close();
				});
				Click(main, "&Help", "&About...");
				Assert.Equal("Version: " + ApplicationHelper.ProductVersion(), version);
				Assert.Empty(outside);
			}
		}

		/// <summary>
		/// item null uses a button on the start-up window; otherwise that window is closed and the
		/// Help item's web-site window is used. No local file means "about:form". A page not
		/// starting with "http" is appended to WEB_SITE, so row one expects EXE_DIR +
		/// "HelpContents.html" and WEB_SITE + "Selmelor/HelpContents.html".
		/// </summary>
		[Theory]
		[InlineData(null, "Help Contents", "HelpContents.html", "Selmelor/HelpContents.html")]
		[InlineData(null, "Author's Web Site", null, "http://www.vendor.example/")]
		[InlineData("Author's &Web Site", "Software License", "License.html", "Selmelor/License.html")]
		public void LinkButtonOpensThePageItsDescriptorNames(string item, string button, string localFile, string webPage)
		{
			using (MainForm main = new MainForm())
			{
				main.Show();
				Form form = Opened<pellevelUriShowAtStartUpForm>();
				if (item != null)
				{
					form.Close();
					Click(main, "&Help", item);
					form = Opened<pellevelWebSiteForm>();
				}
				Button(form, button).PerformClick();
				SimpleUriForm page = Opened<SimpleUriForm>();
				Assert.Equal(button, page.Text);
				Assert.Equal(new Uri(localFile == null ? "about:form" : EXE_DIR + localFile), page.LocalFileUri);
				Assert.Equal(new Uri(webPage.StartsWith("http") ? webPage : WEB_SITE + webPage), page.WebPageUri);
			}
		}

		/// <summary>
		/// Without a local file, the local Uri is WEB_SITE plus the page, so the "&amp;Product Web
		/// Site" row expects both Uris to be WEB_SITE + "Selmelor/Selmelor.html". Without a web
		/// page, WebPageUri equals the local Uri. Expected button captions are separated by '|'.
		/// </summary>
		[Theory]
		[InlineData("&Contents", typeof(pellevelHelpContentsForm), "Help Contents", "HelpContents.html", "Selmelor/HelpContents.html", "Product License|Author's Web Site")]
		[InlineData("&Index", typeof(pellevelHelpIndexForm), "Help Index", "HelpIndex.html", "Selmelor/HelpIndex.html", "Help Contents|Software License|Author's Web Site")]
		[InlineData("&Search", typeof(pellevelHelpContentsForm), "Help Contents", "HelpSearch.html", "Selmelor/HelpSearch.html", "Product License|Author's Web Site")]
		[InlineData("Software &License", typeof(pellevelProductLicenseForm), "Software Product License", "License.html", null, "Help Contents|Author's Web Site")]
		[InlineData("&Product Web Site", typeof(pellevelProductDescriptionWebSiteForm), "Product Web Site", null, "Selmelor/Selmelor.html", "Help Contents|Software License|Author's Web Site")]
		[InlineData("Author's &Web Site", typeof(pellevelWebSiteForm), "Author's Web Site", null, "", "Help Contents|Software License|Author's Web Site")]
		public void HelpMenuItemOpensItsPageForm(string item, Type formType, string title, string localFile, string webPage, string buttons)
		{
			using (MainForm main = new MainForm())
			{
				main.Show();
				Opened<pellevelUriShowAtStartUpForm>().Close();
				Click(main, "&Help", item);
				UriLinkButtonsForm form = Opened<UriLinkButtonsForm>();
				Assert.IsType(formType, form);
				Assert.Equal(PRODUCT + " - " + title, form.Text);
				Assert.Equal(buttons.Split('|'), Buttons(form));
				Uri local = new Uri(localFile == null ? WEB_SITE + webPage : EXE_DIR + localFile);
				Assert.Equal(local, form.LocalFileUri);
				Assert.Equal(webPage == null ? local : new Uri(WEB_SITE + webPage), form.WebPageUri);
			}
		}

		// The web-site windows hand their web address to their browser.
		[Theory]
		[InlineData("&Product Web Site", "Selmelor/Selmelor.html")]
		[InlineData("Author's &Web Site", "")]
		public void WebSiteMenuItemHandsItsWebAddressToTheBrowser(string item, string webPage)
		{
			using (MainForm main = new MainForm())
			{
				main.Show();
				Opened<pellevelUriShowAtStartUpForm>().Close();
				Click(main, "&Help", item);
				UriLinkButtonsForm form = Opened<UriLinkButtonsForm>();
				// After Refresh, the spy must record exactly one address: WEB_SITE plus the page,
				// or WEB_SITE alone when the page is empty.
				BrowserSpy spy = BrowserSpy.On(form.Controls.OfType<WebBrowser>().Single());
				form.Refresh();
				Assert.Equal(new[] { WEB_SITE + webPage }, spy.Pages);
			}
		}

		[Fact]
		public void ProgramStartsWithItsPagesAndKeepsItsSettingsBesideTheExe()
		{
			// The program's exe and its five pages must sit in the test output folder; an old .CFG
			// is deleted first, so a file found later was written by this run.
			string exe = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "selmeLor.exe");
			string cfg = Path.ChangeExtension(exe, ".CFG");
			foreach (string page in new[] { "StartUp", "HelpContents", "HelpIndex", "HelpSearch", "License" })
				Assert.True(File.Exists(Path.Combine(Path.GetDirectoryName(exe), page + ".html")), page);
			File.Delete(cfg);
			Process program = Process.Start(new ProcessStartInfo("mono", "\"" + exe + "\"") { UseShellExecute = false });
			try
			{
				// Polls up to 300 times with 100 ms waits, about 30 s, until the settings file
				// holds ShowAtStartUp. The program must still be running at that point, and the
				// file must contain the <Selmelor> element.
				for (int i = 0; i < 300 && !(File.Exists(cfg) && File.ReadAllText(cfg).Contains("ShowAtStartUp")); i++)
					program.WaitForExit(100);
				Assert.False(program.HasExited);
				Assert.Contains("<Selmelor>", File.ReadAllText(cfg));
			}
			finally
			{
				// The process is killed only if still running, then awaited so its file can be
				// deleted.
				if (!program.HasExited) program.Kill();
				program.WaitForExit();
				File.Delete(cfg);
			}
		}
	}
}
