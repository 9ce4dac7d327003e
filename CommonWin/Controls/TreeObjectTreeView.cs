using System.Windows.Forms;
using Common.Notifiers;
using Common.Trees;
using Common.Util;

namespace CommonWin.Controls
{
    /// <summary>
    /// A tree view showing a <see cref="Tree"/>: a node a key, the value of a leaf as its tag;
    /// it shows the tree again whenever the tree changes.
    /// </summary>
    public class TreeObjectTreeView : TreeView, INotificationRecipient
    {
        private Tree m_tree = null;
        private bool m_openAllNodes = false;

        public bool OpenAllNodes
        {
            get { return m_openAllNodes; }
            set { m_openAllNodes = value; }
        }

        /// <summary>
        /// Hands out the tree shown (a new one when none is given) and shows it.
        /// </summary>
        public virtual void GetTree(ref Tree theTree)
        {
            // A null tree is replaced by a new empty one, and the ref hands the shown tree back to
            // the caller.
            if (theTree == null) theTree = new Tree();
            // The previous tree is unregistered first, so changes to it no longer rebuild this
            // view.
            if (m_tree != null) m_tree.RemoveFromNotifications(this, NotificationType.STATE_CHANGED);
            m_tree = theTree;
            m_tree.RegisterForNotifications(this, NotificationType.STATE_CHANGED);
            LoadTree();
        }

        public void OnNotificationReceived(INotifier fromObject, NotificationType notificationType)
        {
            // Any state change rebuilds the whole view. Expansion is lost unless OpenAllNodes is
            // set.
            LoadTree();
        }

        protected virtual void LoadTree()
        {
            // Clear and rebuild happen inside one BeginUpdate/EndUpdate pair, so the view repaints
            // once and not per node.
            BeginUpdate();
            Nodes.Clear();
            if (m_tree != null) AddNodes(Nodes, m_tree);
            if (m_openAllNodes) ExpandAll();
            EndUpdate();
        }

        private void AddNodes(TreeNodeCollection nodes, ITreeNode parent)
        {
            ITreeNode[] children = parent.GetChildTreeNodes();
            // A null child list marks a leaf and ends the recursion.
            if (children == null) return;
            foreach (ITreeNode child in children)
            {
                TreeNode node = new TreeNode(GetToStringFrom(child.GetKey()));
                // Only single-value nodes get a tag and a value suffix; for example key "size"
                // with value 3 shows "size = 3".
                if (child is ISingleValueTreeNode)
                {
                    node.Tag = ((ISingleValueTreeNode)child).GetValue();
                    node.Text += " = " + GetToStringFrom(node.Tag);
                }
                nodes.Add(node);
                AddNodes(node.Nodes, child);
            }
        }

        protected static string GetToStringFrom(object obj)
        {
            return HelperClassBase.GetToStringFrom(obj);
        }
    }
}
