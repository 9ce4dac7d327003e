using Common.Logging;

namespace Common.Trees
{
	/// <summary>
	/// What all trees and tree nodes have in common: they can be dumped
	/// </summary>
	public interface ITreeCommon : IDumpInterface
	{
	}
}
