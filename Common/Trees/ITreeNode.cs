using Common.Notifiers;
using Common.Util;

namespace Common.Trees
{
	/// <summary>
	/// Provides the base of all tree nodes - no restrictions on single key/value vs multiple key/value setup
	/// </summary>
	public interface ITreeNode : ITreeCommon, INotifier, INotificationRecipient
	{
		/// <summary>
		/// Provides the parent of this node if any
		/// </summary>
		/// <returns>the parent node of this node or null</returns>
		ITreeNode GetParentTreeNode();

		/// <summary>
		/// Provides access to all underlying node values
		/// </summary>
		/// <returns>all underlying nodes of the children at keys path points</returns>
		ITreeNode[] GetChildTreeNodes();

		/// <summary>
		/// Provides access to this nodes key to use when finding this node through the parent tree key
		/// </summary>
		/// <returns>the key used to get this node from the parent, or null if this node has no parent</returns>
		object GetKey();
	}
}
