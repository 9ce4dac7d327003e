/*
 * Copies rows from a fruit table into a stock table through a ConversionHub that joins an ODBC
 * table-reading spoke to an ODBC table-writing spoke. The tests cover each UpdateType, NULL and
 * timestamp values, and rollback after a failed write. A direct test of the reading spoke checks
 * field order, sort order and the null returned at end of input.
 */
using System;
using System.Data;
using Common.Converter.Hubs;
using Common.Converter.ValueLines;
using CommonData.Converter.Spokes;
using CommonData.Util;
using Xunit;

namespace Tests.CommonData
{
	public class TableSpokeTests
	{
		/// <summary>
		/// Lists stock as name=qty strings sorted by name, so a NULL name shows as an empty string
		/// before the '='.
		/// </summary>
		private static string[] Stock(OdbcDatabase db)
		{
			DataTable rows = ConnectionHelper.ExecuteQuery(db.Connect(), "SELECT name, qty FROM stock ORDER BY name");
			string[] lines = new string[rows.Rows.Count];
			for (int i = 0; i < lines.Length; i++)
			{
				lines[i] = rows.Rows[i]["name"] + "=" + rows.Rows[i]["qty"];
			}
			return lines;
		}

		private static bool Convert(OdbcDatabase db, TableWritingSpoke.UpdateType updateType, ref int converted, ref int failed, params string[] more)
		{
			string[] fields = new[] { "name", "qty" };
			// Any extra field names are appended after name and qty, and the same list is used for
			// both reading and writing.
			Array.Resize(ref fields, 2 + more.Length);
			more.CopyTo(fields, 2);
			// Reads only rows with qty > 0, ordered by name.
			OdbcTableReadingSpoke input = new OdbcTableReadingSpoke(db.ConnectionString, "fruit", fields, "qty > 0", "name");
			OdbcTableWritingSpoke output = new OdbcTableWritingSpoke(db.ConnectionString, "stock", updateType, "name", fields, false, false);
			// The converted and failed counts come back through the ref parameters.
			return new ConversionHub(input, output).ConvertAll(ref converted, ref failed, true);
		}

		[Fact]
		public void HubCopiesTableRowsUpdatingOrInserting()
		{
			using (OdbcDatabase db = new OdbcDatabase())
			{
				db.Execute("CREATE TABLE fruit (name TEXT, qty INTEGER, picked TIMESTAMP)", "CREATE TABLE stock (name TEXT, qty INTEGER, picked TIMESTAMP)",
					"INSERT INTO fruit VALUES ('pear', 5, '2020-03-04 05:06:07')", "INSERT INTO fruit VALUES ('apple', 3, NULL)", "INSERT INTO fruit VALUES ('fig', 0, NULL)",
					"INSERT INTO stock VALUES ('apple', 1, NULL)", "INSERT INTO stock VALUES ('plum', 2, NULL)");
				int converted = 0, failed = 0;
				bool ok = Convert(db, TableWritingSpoke.UpdateType.UPDATE_INSERT, ref converted, ref failed, "picked");

				Assert.True(ok);
				// fig has qty 0 and is never read, so 2 rows convert: apple's stock row is updated
				// to 3 and pear is inserted, while plum, absent from fruit, keeps its value.
				Assert.Equal(new[] { 2, 0 }, new[] { converted, failed });
				Assert.Equal(new[] { "apple=3", "pear=5", "plum=2" }, Stock(db));
				// The timestamp text copied across comes back as a DateTime.
				Assert.Equal(new DateTime(2020, 3, 4, 5, 6, 7), ConnectionHelper.ExecuteQuery(db.Connect(), "SELECT picked FROM stock WHERE name = 'pear'").Rows[0][0]);
			}
		}

		[Fact]
		public void UpdateOnlyLeavesUnknownKeysOutAndAlwaysInsertAddsRows()
		{
			using (OdbcDatabase db = new OdbcDatabase())
			{
				db.Execute("CREATE TABLE fruit (name TEXT, qty INTEGER)", "CREATE TABLE stock (name TEXT, qty INTEGER)",
					"INSERT INTO fruit VALUES ('pear', 5)", "INSERT INTO fruit VALUES ('apple', 3)", "INSERT INTO fruit VALUES (NULL, 7)", "INSERT INTO stock VALUES ('apple', 1)");
				int converted = 0, failed = 0;
				Assert.True(Convert(db, TableWritingSpoke.UpdateType.UPDATE_ONLY, ref converted, ref failed));
				// UPDATE_ONLY changes apple to 3; pear and the NULL-named row have no stock row to
				// update and are not added.
				Assert.Equal(new[] { "apple=3" }, Stock(db));

				Assert.True(Convert(db, TableWritingSpoke.UpdateType.ALWAYS_INSERT, ref converted, ref failed));
				// ALWAYS_INSERT adds all three read rows without matching, so apple appears twice
				// and the NULL name shows as "=7".
				Assert.Equal(new[] { "=7", "apple=3", "apple=3", "pear=5" }, Stock(db));
			}
		}

		[Fact]
		public void FailedWriteRollsBackTheWholeConversion()
		{
			using (OdbcDatabase db = new OdbcDatabase())
			{
				db.Execute("CREATE TABLE fruit (name TEXT, qty INTEGER)", "CREATE TABLE stock (name TEXT UNIQUE, qty INTEGER)",
					"INSERT INTO fruit VALUES ('apple', 3)", "INSERT INTO fruit VALUES ('apple', 4)", "INSERT INTO fruit VALUES ('pear', 5)");
				int converted = 0, failed = 0;
				// The second apple violates the UNIQUE name column. That single failure rolls back
				// the whole conversion, so stock stays empty and the call returns false.
				bool ok = Convert(db, TableWritingSpoke.UpdateType.ALWAYS_INSERT, ref converted, ref failed);

				Assert.False(ok);
				Assert.Equal(1, failed);
				Assert.Empty(Stock(db));
			}
		}

		[Fact]
		public void ReadingSpokeGivesValueLinesInOrder()
		{
			using (OdbcDatabase db = new OdbcDatabase())
			{
				db.Execute("CREATE TABLE fruit (name TEXT, qty INTEGER)", "INSERT INTO fruit VALUES ('pear', 5)", "INSERT INTO fruit VALUES ('apple', NULL)");
				// Fields are read in the given order, qty before name, and rows are sorted by name
				// descending.
				OdbcTableReadingSpoke input = new OdbcTableReadingSpoke(db.ConnectionString, "fruit", new[] { "qty", "name" }, null, "name DESC");
				ValueLine first = input.Read();
				ValueLine second = input.Read();
				ValueLine end = input.Read();
				input.CloseInput(true);

				Assert.Equal(new[] { "5", "pear" }, first.GetValueStringArray());
				// The second line is apple, with its name at index 1.
				Assert.Equal("apple", second.GetStringAt(1));
				// After the last row Read returns null, and after CloseInput the input is reported
				// as not opened.
				Assert.Null(end);
				Assert.False(input.OpenedInput());
			}
		}
	}
}
