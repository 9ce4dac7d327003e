/*
 * Tests QueryHelper and ConnectionHelper against a fresh SQLite table over ODBC. The cases cover
 * inserting, updating and deleting from name/value lists, building SELECT and parameterised
 * commands, and working inside a caller's transaction. They also cover mapping DbType to OdbcType,
 * correcting values to a table's column types, and attaching a command builder to an adapter.
 * Several tests pass a closed connection and then find it closed again, which shows the helpers
 * open and close it themselves. Failures surface as OdbcException from the write helpers but as
 * null from ExecuteQuery and GetDataColumns.
 */
using System;
using System.Data;
using System.Data.Odbc;
using Common.Collections;
using CommonData.BaseClasses;
using CommonData.Util;
using Xunit;

namespace Tests.CommonData
{
	public class QueryHelperTests
	{
		[Fact]
		public void InsertAndUpdateRecordsThroughOdbc()
		{
			using (OdbcDatabase db = new OdbcDatabase())
			{
				db.Execute("CREATE TABLE fruit (name TEXT, qty INTEGER)");
				IDbConnection connection = db.Connect();
				// InsertRecord accepts either ParameterSet or NameValuePair lists, where each pair
				// names a column and its value.
				QueryHelper.InsertRecord(connection, "fruit", new[] { new ParameterSet("name", "apple"), new ParameterSet("qty", 3) });
				QueryHelper.InsertRecord(connection, "fruit", new[] { new NameValuePair("name", "pear"), new NameValuePair("qty", 5) });
				// This UpdateRecord overload takes a raw WHERE clause and returns the number of
				// rows changed, here only apple.
				int updated = QueryHelper.UpdateRecord(connection, "fruit", new[] { new ParameterSet("qty", 4) }, "name = 'apple'");

				DataTable rows = ConnectionHelper.ExecuteQuery(connection, "SELECT name, qty FROM fruit ORDER BY name");
				Assert.Equal(1, updated);
				Assert.Equal(2, rows.Rows.Count);
				Assert.Equal("apple", rows.Rows[0]["name"]);
				// Convert.ToInt64 keeps the check independent of which integer type the driver
				// returns.
				Assert.Equal(4L, Convert.ToInt64(rows.Rows[0]["qty"]));
				Assert.Equal("pear", rows.Rows[1]["name"]);
				// Each helper opened the closed connection itself and closed it again.
				Assert.Equal(ConnectionState.Closed, connection.State);
			}
		}

		[Fact]
		public void WhereParametersSelectUpdateAndDeleteTheMatchingRowsOnly()
		{
			using (OdbcDatabase db = new OdbcDatabase())
			{
				db.Execute("CREATE TABLE fruit (name TEXT, qty INTEGER)",
					"INSERT INTO fruit VALUES ('apple', 1)", "INSERT INTO fruit VALUES ('pear', 2)", "INSERT INTO fruit VALUES ('plum', 3)");
				IDbConnection connection = db.Connect();
				int qty = 0;
				// The DelegatedParameterSet computes its value when read, not when created: qty
				// becomes 10 afterwards, so the update writes 10 + 10 = 20.
				ParameterSetCollection set = new ParameterSetCollection(new ParameterSet[] { new DelegatedParameterSet("qty", () => qty + 10), new ParameterSet("name", "pear") });
				qty = 10;
				// Sets qty to 20 on the rows whose name parameter matches, which is only pear.
				int updated = QueryHelper.UpdateRecord(connection, "fruit", new[] { set["qty"] }, new[] { set["name"] }, false, null);
				// Deletes the rows whose name is 'apple', leaving pear and plum.
				QueryHelper.DeleteRecord(connection, "fruit", new ParameterSet("name", "apple"));

				// The connection is opened here because the readers below are run directly rather
				// than through a helper.
				connection.Open();
				// The qty = 20 parameter narrows the SELECT, so only pear, updated to 20, is read;
				// plum still has 3.
				IDbCommand select = QueryHelper.GetSelectCommand(connection, "SELECT name, qty FROM fruit", new[] { new ParameterSet("qty", 20) }, "name");
				using (IDataReader reader = select.ExecuteReader())
				{
					// HasRows reports whether there are rows without consuming one, since Read
					// below still returns pear.
					Assert.True(QueryHelper.HasRows(reader));
					Assert.True(reader.Read());
					Assert.Equal("pear", QueryHelper.GetStringFromReaderField(reader, 0));
					Assert.False(reader.Read());
				}
				// This overload takes a raw WHERE string, and qty > 99 matches nothing.
				IDbCommand none = QueryHelper.GetSelectCommand(connection, "SELECT name FROM fruit", "qty > 99", null);
				using (IDataReader reader = none.ExecuteReader())
				{
					Assert.False(QueryHelper.HasRows(reader));
				}
				connection.Close();
				// Removing qty by name leaves just the name parameter in the collection.
				set.Remove("qty");
				Assert.Equal(new[] { "name" }, Array.ConvertAll(set.AsArray(), p => p.Name));
				DataTable rows = ConnectionHelper.ExecuteQuery(connection, "SELECT name, qty FROM fruit ORDER BY name");
				Assert.Equal(1, updated);
				Assert.Equal(new[] { "pear", "plum" }, new[] { rows.Rows[0]["name"], rows.Rows[1]["name"] });
				Assert.Equal(new[] { 20L, 3L }, new[] { Convert.ToInt64(rows.Rows[0]["qty"]), Convert.ToInt64(rows.Rows[1]["qty"]) });
			}
		}

		[Fact]
		public void FullQueryRunsInTheCallersTransaction()
		{
			using (OdbcDatabase db = new OdbcDatabase())
			{
				db.Execute("CREATE TABLE fruit (name TEXT, qty INTEGER)");
				IDbConnection connection = db.Connect();
				connection.Open();
				IDbTransaction transaction = connection.BeginTransaction();
				// ExecuteFullQuery fills the two "?" markers from the pairs in order and runs
				// inside the given transaction.
				ConnectionHelper.ExecuteFullQuery(connection, "INSERT INTO fruit (name, qty) VALUES (?, ?)",
					new[] { new NameValuePair("name", "fig"), new NameValuePair("qty", 7) }, transaction);
				// Only name is given, so kiwi's qty stays NULL until the UPDATE below sets it.
				QueryHelper.InsertRecord(connection, "fruit", new[] { new ParameterSet("name", "kiwi") }, transaction);
				// The command comes back with one parameter per "?" marker, ready for values to be
				// set by position.
				IDbCommand parsed = QueryHelper.GetCommandWithParameters(connection, "UPDATE fruit SET qty = ? WHERE name = ?", transaction);
				((IDataParameter)parsed.Parameters[0]).Value = 8;
				((IDataParameter)parsed.Parameters[1]).Value = "kiwi";
				Assert.Equal(1, parsed.ExecuteNonQuery());
				Assert.Equal(8L, Convert.ToInt64(ConnectionHelper.ExecuteQuery(connection, "SELECT qty FROM fruit WHERE name = 'kiwi'", transaction).Rows[0][0]));
				// Queries run through the same transaction see its uncommitted fig and kiwi rows.
				Assert.Equal(2, ConnectionHelper.ExecuteQuery(connection, "SELECT * FROM fruit", transaction).Rows.Count);
				transaction.Rollback();
				connection.Close();

				// After Rollback neither insert remains; this query starts on the closed
				// connection, which the helper opens for itself.
				Assert.Equal(0, ConnectionHelper.ExecuteQuery(connection, "SELECT * FROM fruit").Rows.Count);
			}
		}

		[Fact]
		public void CommandMadeWithValuesSendsThem()
		{
			using (OdbcDatabase db = new OdbcDatabase())
			{
				db.Execute("CREATE TABLE fruit (name TEXT, qty INTEGER)");
				// GetCommand builds its own connection from the string and leaves it closed, so
				// the caller opens and closes it through insert.Connection.
				IDbCommand insert = QueryHelper.GetCommand(ConnectionType.Odbc, db.ConnectionString, "INSERT INTO fruit (name, qty) VALUES (?, ?)",
					new[] { new NameValuePair("name", "fig"), new NameValuePair("qty", 7) }, null);
				insert.Connection.Open();
				insert.ExecuteNonQuery();
				insert.Connection.Close();

				DataRow row = ConnectionHelper.ExecuteQuery(db.Connect(), "SELECT name, qty FROM fruit").Rows[0];
				Assert.Equal("fig", row["name"]);
				Assert.Equal(7L, Convert.ToInt64(row["qty"]));
			}
		}

		[Fact]
		public void OdbcTypeMapTypesACallersParameters()
		{
			using (OdbcDatabase db = new OdbcDatabase())
			{
				db.Execute("CREATE TABLE fruit (name VARCHAR(20), qty INTEGER, picked TIMESTAMP, weight INTEGER, price REAL)");
				IDbConnection connection = db.Connect();
				connection.Open();
				OdbcCommand insert = (OdbcCommand)QueryHelper.GetCommand(connection, "INSERT INTO fruit VALUES (?, ?, ?, ?, ?)");
				// GetOdbcTypeFromDbType supplies each parameter's OdbcType, and the five values
				// are bound by position to the five markers.
				insert.Parameters.Add("name", ConnectionHelper.GetOdbcTypeFromDbType(DbType.String)).Value = "fig";
				insert.Parameters.Add("qty", ConnectionHelper.GetOdbcTypeFromDbType(DbType.Int32)).Value = 4;
				insert.Parameters.Add("picked", ConnectionHelper.GetOdbcTypeFromDbType(DbType.DateTime)).Value = new DateTime(2022, 1, 2, 3, 4, 5);
				insert.Parameters.Add("weight", ConnectionHelper.GetOdbcTypeFromDbType(DbType.Int64)).Value = 5000000000L;
				insert.Parameters.Add("price", ConnectionHelper.GetOdbcTypeFromDbType(DbType.Single)).Value = 2.5f;
				insert.ExecuteNonQuery();
				connection.Close();

				// The row is found by weight 5000000000, which is beyond Int32, so the Int64
				// mapping kept the full value.
				DataRow row = ConnectionHelper.ExecuteQuery(connection, "SELECT name, qty, picked FROM fruit WHERE weight = 5000000000").Rows[0];
				// qty reads back as an int and picked as a DateTime equal to the value sent.
				Assert.Equal(new object[] { "fig", 4, new DateTime(2022, 1, 2, 3, 4, 5) }, row.ItemArray);
				Assert.Equal(2.5, Convert.ToDouble(ConnectionHelper.ExecuteQuery(connection, "SELECT price FROM fruit").Rows[0]["price"]));
				// The connection's detected type gives the prefix "Odbc".
				Assert.Equal("Odbc", ConnectionHelper.GetConnectionTypePrefix(ConnectionHelper.GetConnectionType(connection)));
			}
		}

		[Fact]
		public void FailuresAreRethrownOrGiveNoResult()
		{
			using (OdbcDatabase db = new OdbcDatabase())
			{
				IDbConnection connection = db.Connect();
				// Writing to a missing table rethrows the OdbcException, and the connection the
				// helper opened is closed again.
				Assert.Throws<OdbcException>(() => QueryHelper.InsertRecord(connection, "missing", new[] { new ParameterSet("a", 1) }));
				Assert.Equal(ConnectionState.Closed, connection.State);
				Assert.Throws<OdbcException>(() => QueryHelper.UpdateRecord(connection, "missing", new[] { new ParameterSet("a", 1) }, "a = 2", true));
				Assert.Throws<OdbcException>(() => QueryHelper.DeleteRecord(connection, "missing", new ParameterSet("a", 1)));
				Assert.Equal(ConnectionState.Closed, connection.State);
				connection.Open();
				// ExecuteFullQuery also rethrows when the caller has already opened the
				// connection.
				Assert.Throws<OdbcException>(() => ConnectionHelper.ExecuteFullQuery(connection, "DELETE FROM missing", (ParameterSet[])null, null));
				// ExecuteQuery and GetDataColumns return null on failure instead of throwing.
				Assert.Null(ConnectionHelper.ExecuteQuery(connection, "SELECT * FROM missing"));
				Assert.Null(QueryHelper.GetDataColumns(connection, "missing"));
			}
		}

		[Fact]
		public void ValuesAreCorrectedToTheColumnTypes()
		{
			using (OdbcDatabase db = new OdbcDatabase())
			{
				db.Execute("CREATE TABLE fruit (name VARCHAR(20), qty INTEGER, picked TIMESTAMP)");
				IDbConnection connection = db.Connect();
				DataColumnCollection columns = QueryHelper.GetDataColumns(connection, "fruit");
				ParameterSet[] values = DataColumnHelper.CorrectValueTypes(
					new[] { new ParameterSet("name", 12), new ParameterSet("qty", "7"), new ParameterSet("picked", "2020-03-04 05:06:07") }, columns);
				// Even after CorrectValueTypes, these values still need conversion to match the
				// columns.
				Assert.True(QueryHelper.ParameterSetValuesRequireConversion(columns, values));
				// Each value is converted to its column's type: 12 becomes "12", "7" becomes 7 and
				// the timestamp text becomes a DateTime.
				values = QueryHelper.GetRepairedParameterSetValueTypes(columns, values);
				QueryHelper.InsertRecord(connection, "fruit", values);

				Assert.Equal(new[] { "name", "qty", "picked" }, new[] { columns[0].ColumnName, columns[1].ColumnName, columns[2].ColumnName });
				Assert.Equal("12", values[0].Value);
				Assert.Equal(7, values[1].Value);
				Assert.Equal(new DateTime(2020, 3, 4, 5, 6, 7), values[2].Value);
				DataTable rows = ConnectionHelper.ExecuteQuery(connection, "SELECT qty, picked FROM fruit");
				Assert.Equal(7L, Convert.ToInt64(rows.Rows[0]["qty"]));
				Assert.Equal(new DateTime(2020, 3, 4, 5, 6, 7), rows.Rows[0]["picked"]);
			}
		}

		[Fact]
		public void CommandBuilderCommandsWriteAnAdaptersChanges()
		{
			using (OdbcDatabase db = new OdbcDatabase())
			{
				db.Execute("CREATE TABLE fruit (id INTEGER PRIMARY KEY, name TEXT)", "INSERT INTO fruit VALUES (1, 'apple')");
				IDbDataAdapter adapter = QueryHelper.GetDataAdapter(ConnectionType.Odbc, db.ConnectionString, "SELECT id, name FROM fruit");
				// Attaching the builder lets the helper hand back its generated INSERT, UPDATE and
				// DELETE commands; the builder is returned as a plain object.
				object builder = QueryHelper.AttachCommandBuilder(ConnectionType.Odbc, adapter);
				Assert.StartsWith("INSERT INTO", QueryHelper.GetInsertCommand(ConnectionType.Odbc, builder).CommandText);
				Assert.StartsWith("UPDATE", QueryHelper.GetUpdateCommand(ConnectionType.Odbc, builder).CommandText);
				Assert.StartsWith("DELETE FROM", QueryHelper.GetDeleteCommand(ConnectionType.Odbc, builder).CommandText);

				DataSet data = new DataSet();
				adapter.Fill(data);
				data.Tables[0].Rows[0]["name"] = "quince";
				data.Tables[0].Rows.Add(2, "pear");
				// Update writes the renamed apple row as quince and inserts pear with id 2 through
				// the builder's commands.
				adapter.Update(data);
				// Disposing through the ref parameter also sets the caller's variable to null.
				QueryHelper.DisposeOfCommandBuilder(ConnectionType.Odbc, ref builder);

				DataTable rows = ConnectionHelper.ExecuteQuery(db.Connect(), "SELECT name FROM fruit ORDER BY id");
				Assert.Null(builder);
				Assert.Equal(new object[] { "quince", "pear" }, new[] { rows.Rows[0][0], rows.Rows[1][0] });
			}
		}
	}
}
