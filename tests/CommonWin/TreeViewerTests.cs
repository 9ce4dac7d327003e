/*
 * Tests three tree windows: one showing an XML document, a tree window's closing and "Always on
 * Top" behaviour, and the configuration adapter that mirrors settings into a tree window as they
 * change. Three helpers find the form's single TreeView and read node texts, so the assertions
 * compare plain string arrays. The adapter test takes a WinTestState snapshot before it changes
 * the global configuration and restores it in finally. Every form a test creates or finds is
 * disposed in finally.
 */
using System.Linq;
using System.Windows.Forms;
using Common.Config;
using CommonWin.Config.Adapters;
using CommonWin.Forms;
using Xunit;

namespace Tests.CommonWin
{
	public class TreeViewerTests
	{
		/// <summary>
		/// Flattens the tree depth first, with two more spaces of indent per level; a root "config"
		/// holding "server" and "port" gives { "config", "  server", "  port" }.
		/// </summary>
		static string[] Lines(TreeNodeCollection nodes, string indent = "")
		{
			return nodes.Cast<TreeNode>().SelectMany(n => new[] { indent + n.Text }.Concat(Lines(n.Nodes, indent + "  "))).ToArray();
		}

		/// <summary>
		/// Texts of the direct children of the one top-level node whose text equals parent; Single
		/// throws if no such node exists or if there are several.
		/// </summary>
		static string[] Children(Form form, string parent)
		{
			return Tree(form).Nodes.Cast<TreeNode>().Single(n => n.Text == parent).Nodes.Cast<TreeNode>().Select(n => n.Text).ToArray();
		}

		static TreeView Tree(Form form)
		{
			return form.Controls.OfType<TreeView>().Single();
		}

		// The XML window shows the document's elements with their attributes; picking one shows its text.
		[Fact]
		public void XmlWindowShowsTheDocumentsElements()
		{
			XmlDocumentTreeDisplayForm form = new XmlDocumentTreeDisplayForm("<config version=\"2\"><server name=\"alpha\">10.0.0.1</server><port>80</port></config>");
			try
			{
				form.Show();
				Application.DoEvents();
				TreeView tree = Tree(form);
				Assert.Equal(new[] { "config version=\"2\"", "  server name=\"alpha\"", "  port" }, Lines(tree.Nodes));
				// Selecting the second child (port) makes the value label visible with that
				// element's text.
				tree.SelectedNode = tree.Nodes[0].Nodes[1];
				Label value = (Label)form.Controls["lblValueValue"];
				Assert.True(value.Visible);
				Assert.Equal("80", value.Text);
			}
			finally
			{
				form.Dispose();
			}
		}

		// A tree window that may not close only hides; "Always on top" toggles.
		[Fact]
		public void TreeWindowHidesInsteadOfClosingWhenNotAllowedTo()
		{
			// Switching the button off turns TopMost off and changes its caption; with
			// AllowedToClose false, Close only hides the form and does not dispose it.
			TreeDisplayForm form = new TreeDisplayForm() { AllowedToClose = false };
			try
			{
				form.Show();
				Assert.True(form.TopMost);
				((Button)form.Controls["btnAlwaysOnTop"]).PerformClick();
				Assert.False(form.TopMost);
				Assert.Equal("&Always on Top", form.Controls["btnAlwaysOnTop"].Text);
				form.Close();
				Assert.False(form.Visible);
				Assert.False(form.IsDisposed);
			}
			finally
			{
				form.Dispose();
			}
		}

		// Settings kept through the tree adapter show up live in its tree window.
		[Fact]
		public void SettingsShowLiveInTheAdaptersTreeWindow()
		{
			WinTestState state = new WinTestState();
			TreeDisplayFormConfigurationAdapter adapter = new TreeDisplayFormConfigurationAdapter();
			try
			{
				// Once the adapter is installed and two values are written, exactly one
				// TreeDisplayForm must be open; the section "App" is not a node of its own, since
				// each scope's direct children read "name = value".
				Configuration.SetInterface(adapter);
				Configuration.SetCurrentUserKeyData("App", "Colour", "blue");
				Configuration.SetLocalMachineKeyData("App", "Server", "alpha");
				TreeDisplayForm window = Application.OpenForms.OfType<TreeDisplayForm>().Single();
				Assert.True(window.Visible);
				Assert.Equal(new[] { "Colour = blue" }, Children(window, "CURRENT_USER"));
				Assert.Equal(new[] { "Server = alpha" }, Children(window, "LOCAL_MACHINE"));
				Assert.Equal("blue", Configuration.GetCurrentUserKeyData("App", "Colour", "none"));

				adapter.RemoveCurrentUserKeyData("App", "Colour", true);
				Assert.Empty(Children(window, "CURRENT_USER"));
				Assert.Equal(new[] { "Server = alpha" }, Children(window, "LOCAL_MACHINE"));
				// Closing only hides the window, and the next write shows it again.
				window.Close();
				Assert.False(window.Visible);
				Configuration.SetCurrentUserKeyData("App", "Size", "3");
				Assert.True(window.Visible);
			}
			finally
			{
				state.Restore();
				// ToArray copies the list first, because disposing a form removes it from
				// OpenForms during the loop.
				foreach (TreeDisplayForm window in Application.OpenForms.OfType<TreeDisplayForm>().ToArray())
				{
					window.AllowedToClose = true;
					window.Dispose();
				}
			}
		}
	}
}
