/*
 * Tests the key-path tree. A path of mixed keys leads through MultipleValueTreeNode branches to a
 * leaf that holds one value. A branch holds no value of its own, so GetValue on it gives null, and
 * setting a value below a leaf turns that leaf into a branch. A change to a leaf deep in the tree
 * is reported to recipients registered on the tree itself.
 */
using System;
using System.Collections.Generic;
using Common.Notifiers;
using Common.Trees;
using Common.Util;
using Xunit;

namespace Tests.Common
{
	public class TreeTests
	{
		class Recipient : INotificationRecipient
		{
			public List<INotifier> From = new List<INotifier>();
			/// <summary>
			/// Records which object sent each notification.
			/// </summary>
			public void OnNotificationReceived(INotifier fromObject, NotificationType notificationType) { From.Add(fromObject); }
		}

		[Fact]
		public void TreeStoresValuesUnderKeyPaths()
		{
			Tree tree = new Tree();
			tree.SetValue(new object[] { "cars", "red", 1 }, "fiat");
			tree.SetValue(new object[] { "cars", "blue" }, "mini");
			tree.SetValue(new object[] { "bikes" }, 3);

			Assert.Equal("fiat", tree.GetValue("cars", "red", 1));
			Assert.Equal("mini", tree.GetValue("cars", "blue"));
			Assert.Equal(3, tree.GetValue("bikes"));
			Assert.Null(tree.GetValue("cars", "green"));
			// "cars" is a branch, so it has no value.
			Assert.Null(tree.GetValue("cars"));

			// With false, GetNodeAt only looks the node up; the last test passes true to create
			// the path.
			ITreeNode red = tree.GetNodeAt(new object[] { "cars", "red" }, false);
			Assert.IsType<MultipleValueTreeNode>(red);
			Assert.Equal("red", red.GetKey());
			Assert.Equal("red", red.ToString());
			Assert.Same(tree.GetNodeAt(new object[] { "cars" }, false), red.GetParentTreeNode());
			// The root has two children, "cars" and "bikes".
			Assert.Equal(2, tree.GetChildTreeNodes().Length);
			// The root has no key and shows "[Unknown]".
			Assert.Equal("[Unknown]", tree.ToString());

			// Removing "red" drops everything under it, while its sibling "blue" stays.
			tree.RemoveNodeAt("cars", "red");
			Assert.Null(tree.GetValue("cars", "red", 1));
			Assert.Equal("mini", tree.GetValue("cars", "blue"));
		}

		[Fact]
		public void SettingAPathThroughASingleValueTurnsItIntoABranch()
		{
			Tree tree = new Tree();
			tree.SetValue(new object[] { "a" }, 1);
			Assert.Null(tree.GetNodeAt(new object[] { "a", "b" }, false));
			tree.SetValue(new object[] { "a", "b" }, 2);
			Assert.Equal(2, tree.GetValue("a", "b"));
			// "a" is now a branch, so its old value 1 is gone.
			Assert.Null(tree.GetValue("a"));
		}

		[Fact]
		public void ChangesDeepInTheTreeNotifyTheTreesRecipients()
		{
			Tree tree = new Tree();
			SingleValueTreeNode leaf = (SingleValueTreeNode)tree.GetNodeAt(new object[] { "x", "y" }, true);
			Recipient recipient = new Recipient();
			tree.RegisterForNotifications(recipient, NotificationType.STATE_CHANGED);
			try
			{
				leaf.SetValue("v");
				// The notification comes from the tree, not from the leaf that changed.
				Assert.Contains(tree, recipient.From);
				Assert.Equal("v", tree.GetValue("x", "y"));
			}
			finally
			{
				tree.RemoveFromNotifications(recipient, NotificationType.STATE_CHANGED);
			}
		}
	}
}
