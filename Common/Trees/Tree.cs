/*
 * Declares a tree node built by passing null to MultipleValueTreeNode, whose Dump returns the base
 * node's dump text.
 */
using Common.Logging;
namespace Common.Trees
{
	/// <summary>
	/// Summary description for Tree.
	/// </summary>
	public class Tree : MultipleValueTreeNode, ITree
	{

		public Tree() : base(null)
		{
		}
 
		public override string Dump(Common.BaseClasses.Indentation indenter, string prefix)
		{
			string ret = base.Dump(indenter,prefix);
			indenter.Indent();
			indenter.UnIndent();
			return ret;
		}
	}
}
