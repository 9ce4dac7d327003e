/*
 * Tests the directory tree, which loads a folder's entries only when the folder is reached, and
 * the TreeBase and TreeViewBase controls holding TreeNodeBase nodes under the form's visual mode.
 * Texts sorts node texts, so the order of the file-system listing doesn't matter.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Common.Util;
using CommonWin.ColorSets;
using CommonWin.Controls;
using CommonWin.Controls.Standard;
using Xunit;

namespace Tests.CommonWin
{
	public class TreeTests
	{
		static string[] Texts(TreeNodeCollection nodes)
		{
			return nodes.Cast<TreeNode>().Select(n => n.Text).OrderBy(t => t).ToArray();
		}

		[Fact]
		public void DirectoryTreeLoadsFoldersAndFilesAsTheyAreOpened()
		{
			// A fresh uniquely named folder under the temp path, removed with everything in it in
			// finally.
			string root = Path.Combine(Path.GetTempPath(), "dirtree" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(Path.Combine(root, "a", "b", "c"));
			File.WriteAllText(Path.Combine(root, "top.txt"), "");
			File.WriteAllText(Path.Combine(root, "a", "b", "deep.txt"), "");
			DirectoryTreeView tree = new DirectoryTreeView();
			try
			{
				StandardControlTests.OnForm(form =>
				{
					tree.RootFilePath = root;
					TreeNode rootNode = tree.Nodes.Cast<TreeNode>().Single();
					Assert.Equal(root, rootNode.Text);
					// Setting the root loads the root and the folder "a". The child "b" is listed
					// but stays empty until it is selected.
					Assert.Equal(new[] { "a", "top.txt" }, Texts(rootNode.Nodes));
					TreeNode a = rootNode.Nodes.Cast<TreeNode>().Single(n => n.Text == "a");
					Assert.Equal(new[] { "b" }, Texts(a.Nodes));
					TreeNode b = a.Nodes[0];
					Assert.Empty(b.Nodes);

					// Selecting "b" loads its folder "c" and file "deep.txt"; selecting the file
					// gives its full path.
					tree.SelectedNode = b;
					Assert.Equal(new[] { "c", "deep.txt" }, Texts(b.Nodes));
					tree.SelectedNode = b.Nodes.Cast<TreeNode>().Single(n => n.Text == "deep.txt");
					Assert.Equal(Path.Combine(root, "a", "b", "deep.txt"), tree.SelectedFilePath);

					// Turning off IncludeFiles rebuilds the tree with folders only, dropping
					// "top.txt".
					tree.IncludeFiles = false;
					Assert.Equal(new[] { "a" }, Texts(tree.Nodes[0].Nodes));
				}, tree);
			}
			finally
			{
				Directory.Delete(root, true);
			}
		}

		[Fact]
		public void TreeBaseHoldsTreeNodeBasesAndFollowsItsFormsVisualMode()
		{
			TreeBase tree = new TreeBase { Name = "tree" };
			TreeViewBase list = new TreeViewBase { Name = "list" };
			StandardControlTests.OnForm(form =>
			{
				TreeNodeBase parent = new TreeNodeBase("Parent");
				// The Required colour set paints the node's background yellow, as it does for
				// standard controls.
				parent.Add(new TreeNodeBase("Child") { ColorSetType = ColorSetType.Required });
				tree.Add(parent);
				tree.InsertAt(0, new TreeNodeBase("First"));
				Assert.Equal(new[] { "First", "Parent" }, tree.Nodes.Cast<TreeNode>().Select(n => n.Text));
				Assert.Equal(Color.Yellow, parent.Nodes[0].BackColor);
				// GetName prefixes the node text with "TreeNode.".
				Assert.Equal("TreeNode.Child", ((TreeNodeBase)parent.Nodes[0]).GetName());

				// Both tree controls follow VIEW: visible but disabled until EDIT enables them
				// again.
				form.SetVisualMode(VisualMode.VIEW);
				Assert.False(tree.Enabled || list.Enabled);
				Assert.True(tree.Visible && list.Visible);
				form.SetVisualMode(VisualMode.EDIT);
				Assert.True(tree.Enabled && list.Enabled);
			}, tree, list);
		}
	}
}
