using System;
using System.Data;
using System.IO;
using CommonData.Util;

namespace Tests.CommonData
{
	/// <summary>
	/// A fresh SQLite database file reached through ODBC (unixODBC's SQLite3 driver), one per test.
	/// </summary>
	public sealed class OdbcDatabase : IDisposable
	{
		/// <summary>
		/// A GUID in the name gives each test its own file under the temp folder.
		/// </summary>
		public readonly string Path = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "commondata-" + Guid.NewGuid() + ".db");

		public string ConnectionString
		{
			get { return "Driver=SQLite3;Database=" + Path + ";"; }
		}

		/// <summary>A new, closed connection made by CommonData's own ConnectionHelper.</summary>
		public IDbConnection Connect()
		{
			return ConnectionHelper.GetConnection(ConnectionType.Odbc, ConnectionString);
		}

		/// <summary>Runs statements on a connection of its own (setting up and checking).</summary>
		public void Execute(params string[] statements)
		{
			// Opened and disposed per call, so no connection made here stays open.
			using (IDbConnection connection = Connect())
			{
				connection.Open();
				foreach (string sql in statements)
				{
					using (IDbCommand command = connection.CreateCommand())
					{
						command.CommandText = sql;
						command.ExecuteNonQuery();
					}
				}
			}
		}

		public void Dispose()
		{
			// Removes the file made for this test.
			File.Delete(Path);
		}
	}
}
