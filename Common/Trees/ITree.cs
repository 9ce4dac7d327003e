namespace Common.Trees
{
	/// <summary>
	/// A whole tree: the root node of multiple value tree nodes
	/// </summary>
	public interface ITree : IMultipleValueTreeNode
	{
	}
}
