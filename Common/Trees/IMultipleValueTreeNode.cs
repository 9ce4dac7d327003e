namespace Common.Trees
{
	/// <summary>
	/// Specialization of an ITreeNode interface that implements the nodes value using
	/// an array instead of just using a single value to return and retrieve.
	/// </summary>
	public interface IMultipleValueTreeNode : ITreeNode
	{
		/// <summary>
		/// Provides the ability to retrieve one or more layers down in a tree structure
		/// </summary>
		/// <param name="keys">keys to use to retrieve the value for</param>
		/// <returns>the value at keys' end point</returns>
		object GetValue(object[] keys);

		/// <summary>
		/// Provides the ability to set one or more layers down in a tree structure
		/// </summary>
		/// <param name="keys">the keys to walk through to find the node that will receive val</param>
		/// <param name="val">the value to set at keys' end point</param> 
		void SetValue(object[] keys, object val);

		/// <summary>
		/// Provides access to all underlying node values
		/// </summary>
		/// <param name="keys">the keys of the nodes to retrieve, or null</param>
		/// <param name="createItIfNecessary">create the node if necessary</param>
		/// <returns>all underlying nodes of the children at keys path points</returns>
		ITreeNode GetNodeAt(object[] keys, bool createItIfNecessary);

		/// <summary>
		/// Provides the key at this tree node key, if found or null otherwise
		/// </summary>
		/// <param name="node">the node to return the key of</param>
		/// <returns>the key to use to retrieve this node, or null if this node isn't a child of this node</returns>
		object GetKeyFor(ITreeNode node);

		/// <summary>
		/// Lets one get rid of a child node
		/// </summary>
		/// <param name="keys"></param>
		void RemoveNodeAt(object[] keys);
	}
}
