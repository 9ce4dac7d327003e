using System.Data;
using System.Xml;

using Common.ServiceImplementations;

namespace CommonData.ServiceImplementations
{
	/// <summary>
	/// A WebService Interface for a DataSet
	/// </summary>
	public interface IDataSetWebServiceImplementation : IWebServiceServiceImplementation
	{
		/// <summary>
		/// Executes a Query.
		/// </summary>
		/// <param name="user">The user.</param>
		/// <param name="sqlText">The Sql text to execute.</param>
		/// <returns>a System.Data.Dataset containing the results of the query. On an exception, this will return null.
		/// If the sql does not contain row data, the dataset will still contain the columns.</returns>
		string ExecuteQuery (XmlDocument user, string sqlText);

		/// <summary>
		/// Performs a "fill" of the DataSet using ADO.NET as described at
		/// http://www.devtopics.com/understanding-dataadapter-updateall-method/ (among numerous other places).
		/// </summary>
		/// <param name="user">The user.</param>
		/// <param name="dataSet">The DataSet to use.</param>
		/// <param name="tableAdapterType">The type of the table adapter (e.g., typeof(MyDataSetTableAdapters.TABLE_NAME)) to use.</param>
		/// <param name="tableNameToUpdate">The name of the table to update (e.g., TABLE_NAME).</param>
		/// <returns>The DataTable is returned within the dataset (same as the one passed in).</returns>
		string Fill (XmlDocument user, DataSet dataSet, System.Type tableAdapterType, string tableNameToUpdate);

		/// <summary>
		/// Performs a special configured query, in the TableAdapter, as described at
		/// http://msdn.microsoft.com/en-us/library/system.data.datatableadaptermethods.fillby.aspx
		/// </summary>
		/// <param name="user">The user.</param>
		/// <param name="dataSet">The DataSet to use.</param>
		/// <param name="tableAdapterType">The type of the table adapter (e.g., typeof(MyDataSetTableAdapters.TABLE_NAME)) to use.</param>
		/// <param name="tableNameToUpdate">The name of the table to update (e.g., TABLE_NAME).</param>
		/// <param name="fillByMethodName">The name of the "FillBy" method (e.g.,FillByTABLE_NAME).</param>
		/// <param name="parameterValues">The values for the parameters in the "FillBy" method.</param>
		/// <returns>The DataTable is returned within the dataset (same as the one passed in).</returns>
		string FillBy (XmlDocument user, DataSet dataSet, System.Type tableAdapterType, string tableNameToUpdate, string fillByMethodName, params object[] parameterValues);

		/// <summary>
		/// Performs a update to the WebService using a DataSet, as described at:
		/// http://www.devtopics.com/understanding-dataadapter-updateall-method/
		/// </summary>
		/// <param name="user">The user.</param>
		/// <param name="dataSet">The DataSet to use.</param>
		/// <param name="tableAdapterType">The type of the table adapter (e.g., typeof(MyDataSetTableAdapters.TABLE_NAME)) to use.</param>
		/// <returns>The DataTable is returned within the dataset (same as the one passed in).</returns>
		string Update (XmlDocument user, DataSet dataSet, System.Type tableAdapterType);

		/// <summary>
		/// Performs a special configured query, in the TableAdapter, as described at
		/// http://msdn.microsoft.com/en-us/library/system.data.datatableadaptermethods.fillby.aspx
		/// </summary>
		/// <param name="user">The user.</param>
		/// <param name="dataSet">The DataSet to use.</param>
		/// <param name="tableAdapterType">The type of the table adapter (e.g., typeof(MyDataSetTableAdapters.TABLE_NAME)) to use.</param>
		/// <param name="scalarQueryNameToExecute">The name of the scalar query function (e.g., GetMaxValue).</param>
		/// <param name="parameterValues">The values for the parameters in the scalar query function.</param>
		/// <returns>The result of the scalar query.</returns>
		string ExecuteScalarQuery (XmlDocument user, DataSet dataSet, System.Type tableAdapterType,
			string scalarQueryNameToExecute, params object[] parameterValues);
	}
}
