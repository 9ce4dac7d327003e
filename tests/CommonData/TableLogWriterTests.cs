/*
 * Checks that TableLogWriter, plugged into the shared Lg logger through a SimpleLogFormatter,
 * inserts each entry that carries a connection and table name into that table. It also checks that
 * WriteUpdateOrInsert updates a matching row or else inserts a new one. The formatter is added to
 * the shared logger and removed in a finally block so later tests are not affected.
 */
using System.Data;
using Common.Collections;
using Common.Logging.LogDataObjects;
using Common.Logging.LogFormatters;
using Common.Logging.Logs;
using CommonData.Logging.LogWriters;
using CommonData.Util;
using Xunit;

namespace Tests.CommonData
{
	public class TableLogWriterTests
	{
		/// <summary>
		/// Builds an entry whose database fields put the message into the msg column of the given
		/// table.
		/// </summary>
		static LogData Entry(IDbConnection connection, string table, string message)
		{
			LogData data = new LogData(Lg.GetInstance(), message);
			data.DatabaseConnection = connection;
			data.DatabaseTableName = table;
			data.DatabaseFields = new[] { new NameValuePair("msg", message) };
			return data;
		}

		static DataTable Rows(IDbConnection connection)
		{
			return ConnectionHelper.ExecuteQuery(connection, "SELECT * FROM logtable ORDER BY msg");
		}

		[Fact]
		public void LogEntriesGoIntoTheTable()
		{
			using (OdbcDatabase db = new OdbcDatabase())
			{
				db.Execute("CREATE TABLE logtable (msg TEXT, qty INTEGER)");
				IDbConnection connection = db.Connect();
				SimpleLogFormatter formatter = new SimpleLogFormatter(new TableLogWriter());
				Lg.AddFormatter(formatter);
				try
				{
					Lg.GetInstance().Write(Entry(connection, "logtable", "disk full"));
					// A plain log call carries no table or connection, so no row is written for
					// it.
					Lg.Log("a line without a table");

					connection.Open();
					LogData committed = Entry(connection, "logtable", "committed");
					// This entry is written inside the caller's transaction, which is committed
					// before the connection closes.
					committed.DatabaseTransaction = connection.BeginTransaction();
					Lg.GetInstance().Write(committed);
					committed.DatabaseTransaction.Commit();
					connection.Close();
					// A missing table makes this write fail without an exception escaping Write,
					// and no row results.
					Lg.GetInstance().Write(Entry(connection, "nosuchtable", "lost"));
				}
				finally
				{
					Lg.RemoveFormatter(formatter);
				}
				DataTable rows = Rows(db.Connect());
				Assert.Equal(2, rows.Rows.Count);
				Assert.Equal("committed", rows.Rows[0]["msg"]);
				Assert.Equal("disk full", rows.Rows[1]["msg"]);
			}
		}

		[Fact]
		public void WriteUpdateOrInsertUpdatesTheMatchingRowElseInserts()
		{
			using (OdbcDatabase db = new OdbcDatabase())
			{
				db.Execute("CREATE TABLE logtable (msg TEXT, qty INTEGER)", "INSERT INTO logtable VALUES ('pear', 1)");
				IDbConnection connection = db.Connect();
				TableLogWriter writer = new TableLogWriter();
				writer.WriteUpdateOrInsert(new[] { new NameValuePair("msg", "apple"), new NameValuePair("qty", 2) }, new[] { new NameValuePair("msg", "apple") }, connection, "logtable", null);
				// The pear row matches on msg, so its qty becomes 5 in place; apple matched no row
				// and was inserted.
				writer.WriteUpdateOrInsert(new[] { new NameValuePair("msg", "pear"), new NameValuePair("qty", 5) }, new[] { new NameValuePair("msg", "pear") }, connection, "logtable", null);

				DataTable rows = Rows(connection);
				Assert.Equal(2, rows.Rows.Count);
				Assert.Equal(2L, System.Convert.ToInt64(rows.Rows[0]["qty"]));
				Assert.Equal(5L, System.Convert.ToInt64(rows.Rows[1]["qty"]));
			}
		}
	}
}
