using Common.Notifiers;
using Common.Util;

namespace Common.Trees
{
	/// <summary>
	/// Specialization of an ITreeNode interface that implements the nodes value using
	/// a single object instead of an array of keys
	/// </summary>
	public interface ISingleValueTreeNode : ITreeNode
	{
		/// <summary>
		/// Provides the ability to retrieve the value of this node
		/// </summary>
		/// <returns>the value at keys' end point</returns>
		object GetValue();

		/// <summary>
		/// Provides the ability to set the value of this node
		/// </summary>
		/// <param name="val">the value to set at keys' end point</param>
		void SetValue(object val);
	}
}
