using Common.Util;

namespace Common.CheckPoints
{
	/// <summary>Provides a means of undoing an operation.</summary>
	public interface ICheckPoint
	{
		/// <summary>Provides a label of the action that would have been undone if we dealt in checkpoints</summary>
		/// <returns>a label of the undone operation</returns>
		string GetOperationName();

		/// <summary>For all CheckPoint classes, this is the place where their data is loaded</summary>
		void UnDo();
	}
}
