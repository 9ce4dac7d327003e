using System.Data;

namespace CommonData.Definitions
{
	/// <summary>
	/// A set of common states that might be represented in a data state object.
	/// </summary>
	public class DataStateDefinitions
	{
		/// <summary>
		/// The name of the DataSet for the returned DataSet object.
		/// </summary>
		public const string RETURNED_DATASET_NAME = "ReturnedDataSet";
	}
}
