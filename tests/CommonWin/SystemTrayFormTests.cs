using System.Linq;
using System.Windows.Forms;
using CommonWin.Forms;
using CommonWin.Util;
using Xunit;

namespace Tests.CommonWin
{
	public class SystemTrayFormTests
	{
		/// <summary>
		/// Counts the requests but still calls base, so the form's own pause and resume handling
		/// runs.
		/// </summary>
		class TrayForm : SystemTrayApplicationFormBase
		{
			public int Pauses, Resumes;
			protected override void OnPauseRequested() { Pauses++; base.OnPauseRequested(); }
			protected override void OnResumeRequested() { Resumes++; base.OnResumeRequested(); }
		}

		// The tray program keeps its window minimized out of the task bar; its tray menu pauses and resumes, shows the about box
		// and asks before it exits.
		[Fact]
		public void TrayMenuPausesResumesShowsAboutAndAsksBeforeExit()
		{
			TrayForm tray = new TrayForm();
			try
			{
				tray.Show();
				Application.DoEvents();
				// Even after Show, the tray form stays minimized and out of the task bar.
				Assert.Equal(FormWindowState.Minimized, tray.WindowState);
				Assert.False(tray.ShowInTaskbar);
				Menu.MenuItemCollection items = tray.ContextMenu.MenuItems;
				// "&" marks the access key and "-" is a separator, so item 3 is Exit.
				Assert.Equal(new[] { "&Pause", "&About...", "-", "E&xit" }, items.Cast<MenuItem>().Select(i => i.Text));

				items[0].PerformClick();
				Assert.True(tray.Paused);
				Assert.Equal(1, tray.Pauses);
				// The menu item and the btnPause button switch their text together.
				Assert.Equal("&Resume", items[0].Text);
				Assert.Equal("&Resume", tray.Controls["btnPause"].Text);
				items[0].PerformClick();
				Assert.False(tray.Paused);
				Assert.Equal(1, tray.Resumes);
				Assert.Equal("&Pause", items[0].Text);

				tray.ShowPauseResume = false;
				// Hiding pause/resume hides the item but keeps the menu indexes as they are.
				Assert.False(items[0].Visible);

				using (MessageBoxCloser closer = new MessageBoxCloser(typeof(AboutForm)))
				{
					items[1].PerformClick();
					Assert.IsType<AboutForm>(closer.Closed.Single());
				}
				using (MessageBoxCloser closer = new MessageBoxCloser())
				{
					items[3].PerformClick();
					Assert.Equal(new[] { "Are you sure you want to exit this application?" }, closer.Texts);
				}
				// Exit asked the question and was not carried out: the form is still alive.
				Assert.False(tray.IsDisposed);
			}
			finally
			{
				tray.Dispose();
			}
		}

		// The tray program's about box names the program, as the program's assembly gives it, not the library.
		[Fact]
		public void TrayAboutBoxShowsTheProgramsNameVersionCompanyAndCopyright()
		{
			// Snapshot of shared state, restored in the finally, since SetProductName changes it
			// for every test.
			WinTestState state = new WinTestState();
			TrayForm tray = new TrayForm();
			try
			{
				ApplicationHelper.SetProductName("Tray Program");
				tray.Show();
				using (MessageBoxCloser closer = new MessageBoxCloser(typeof(AboutForm)))
				{
					tray.ContextMenu.MenuItems[1].PerformClick();
					AboutForm about = (AboutForm)closer.Closed.Single();
					// The test host has no entry assembly: no copyright to show, and not the library's.
					Assert.Equal(new[] { "Tray Program", "Version: " + ApplicationHelper.ProductVersion(), ApplicationHelper.CompanyName(), null },
						new[] { about.ProductTitle, about.Version, about.Company, about.Copyright });
				}
			}
			finally
			{
				tray.Dispose();
				state.Restore();
			}
		}
	}
}
