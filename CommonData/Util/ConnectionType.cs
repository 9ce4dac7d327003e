namespace CommonData.Util
{
	/// <summary>
	/// Represents the type of database connections
	/// </summary>
	public enum ConnectionType
	{
		/// <summary>
		/// Unknown.
		/// </summary>
		Unknown,
		/// <summary>
		/// Odbc.
		/// </summary>
		Odbc,
		/// <summary>
		/// OleDb.
		/// </summary>
		OleDb,
		/// <summary>
		/// Oracle.
		/// </summary>
		Oracle,
		/// <summary>
		/// Sql Server
		/// </summary>
		SqlServer
	}
}
