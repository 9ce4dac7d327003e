using System.Data;

using Common.Collections;

namespace Common.Writers
{
	/// <summary>
	/// Specialization of the INameValuePairArray writer that knows how to handle some standard
	/// transactional mechanisms such as formatting tables.
	/// </summary>
	public interface ITransactionedNameValuePairArrayWriter : INameValuePairArrayWriter, IWriter
	{
		/// <summary>Provides access to a writer to write this line to a file</summary>
		/// <param name="lin">the line to write to the resource</param>
		/// <param name="connection">the connection to use to format an existing table</param>
		/// <param name="tableName">the name of the table to delete and insert into</param>
		/// <param name="transaction">the transaction to use in the formatting</param>
		/// <returns>true upon successful write to the target container, false otherwise</returns>
		bool Write(NameValuePair[] lin, IDbConnection connection, string tableName, IDbTransaction transaction);
	}
}
