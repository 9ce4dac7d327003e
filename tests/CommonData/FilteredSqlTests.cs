/*
 * Exercises how filtered SQL is built from IQueryFilterValue objects. QueryHelper adds one
 * equality condition per filter to a SELECT, and IQueryFilterValueHelper selects, merges, copies
 * and removes filters by field name. Each SQL test runs the built string against a fresh SQLite
 * table over ODBC and checks which rows survive. Together they show that the conditions are joined
 * with AND, fit around an existing WHERE and ORDER BY, and quote string values. The helper test
 * works only in memory and relies on filters being changed in place.
 */
using System;
using System.Data;
using Common.Util;
using CommonData.Util;
using Xunit;

namespace Tests.CommonData
{
	public class FilteredSqlTests
	{
		/// <summary>A caller's filter: a field, its value type and value.</summary>
		private class Filter : IQueryFilterValue
		{
			private readonly string m_field;
			private readonly BasicValueType m_type;
			private object m_value;

			public Filter(string field, BasicValueType type, object value)
			{
				m_field = field;
				m_type = type;
				m_value = value;
			}

			public string GetFilterTitle() { return m_field; }
			public BasicValueType GetFilterValueType() { return m_type; }
			public string GetFilterFieldName() { return m_field; }
			public object GetFilterValue() { return m_value; }
			public void SetFilterValue(object val) { m_value = val; }
		}

		[Fact]
		public void ActiveFiltersNarrowAQuery()
		{
			using (OdbcDatabase db = new OdbcDatabase())
			{
				db.Execute("CREATE TABLE fruit (name TEXT, qty INTEGER)",
					"INSERT INTO fruit VALUES ('apple', 3)", "INSERT INTO fruit VALUES ('pear', 3)", "INSERT INTO fruit VALUES ('pear', 5)");
				IQueryFilterValueCollection filters = new IQueryFilterValueCollection(new IQueryFilterValue[] {
					new Filter("name", BasicValueType.STRING, "pear"), new Filter("qty", BasicValueType.INT, 3), new Filter("kind", BasicValueType.STRING, "") });
				// The "kind" filter, whose value is an empty string, is left out here, so two
				// filters remain active.
				IQueryFilterValue[] active = IQueryFilterValueHelper.GetActiveFiltersFrom(filters, true);
				string sql = QueryHelper.GetFilteredSQLString(ConnectionType.Odbc, "SELECT name, qty FROM fruit", active);

				DataTable rows = ConnectionHelper.ExecuteQuery(db.Connect(), sql);
				Assert.Equal(2, active.Length);
				// Both conditions hold only for ('pear', 3): apple fails on name and ('pear', 5)
				// fails on qty.
				Assert.Single(rows.Rows);
				Assert.Equal("pear", rows.Rows[0]["name"]);
				Assert.Equal(3L, Convert.ToInt64(rows.Rows[0]["qty"]));
			}
		}

		[Fact]
		public void FiltersJoinAnExistingWhereAndQuoteTheirValues()
		{
			using (OdbcDatabase db = new OdbcDatabase())
			{
				db.Execute("CREATE TABLE fruit (name TEXT, qty INTEGER)",
					"INSERT INTO fruit VALUES ('o''hara', 1.5)", "INSERT INTO fruit VALUES ('o''hara', 9)", "INSERT INTO fruit VALUES ('plum', 1.5)");
				IQueryFilterValue[] filters = { new Filter("name", BasicValueType.STRING, "o'hara"), new Filter("qty", BasicValueType.NUMERIC, 1.5), new Filter("ripe", BasicValueType.BOOL, true) };
				string sql = QueryHelper.GetFilteredSQLString(ConnectionType.Odbc, "SELECT name FROM fruit WHERE qty < 5", filters);
				string nothing = QueryHelper.GetFilteredSQLString(ConnectionType.Odbc, "SELECT name FROM fruit", new IQueryFilterValue[0]);

				// Only ('o''hara', 1.5) remains: plum fails the name filter and the row with qty 9
				// fails both qty conditions. The count also shows the apostrophe in o'hara was
				// escaped, so the statement parsed.
				Assert.Equal(1, ConnectionHelper.ExecuteQuery(db.Connect(), sql).Rows.Count);
				// With no filters the SQL runs unchanged and returns all three rows.
				Assert.Equal(3, ConnectionHelper.ExecuteQuery(db.Connect(), nothing).Rows.Count);
				// A non-numeric value for an INT filter is rejected with ArgumentException instead
				// of being put into the SQL.
				Assert.Throws<ArgumentException>(() => QueryHelper.GetWHEREFilterString(ConnectionType.Odbc, new Filter("qty", BasicValueType.INT, "1 OR 1=1")));
				// A LONG filter given the string "12" is written bare, with no quotes or spaces.
				Assert.Equal("qty=12", QueryHelper.GetWHEREFilterString(ConnectionType.Odbc, new Filter("qty", BasicValueType.LONG, "12")));
				// For an unknown connection type no condition is built and null comes back.
				Assert.Null(QueryHelper.GetWHEREFilterString(ConnectionType.Unknown, filters[0]));
			}
		}

		[Fact]
		public void FiltersNarrowAnOrConditionAndGoBeforeOrderBy()
		{
			using (OdbcDatabase db = new OdbcDatabase())
			{
				db.Execute("CREATE TABLE fruit (name TEXT, qty INTEGER)",
					"INSERT INTO fruit VALUES ('apple', 1)", "INSERT INTO fruit VALUES ('pear', 2)", "INSERT INTO fruit VALUES ('plum', 9)");
				IQueryFilterValue[] filters = { new Filter("name", BasicValueType.STRING, "pear") };
				string either = QueryHelper.GetFilteredSQLString(ConnectionType.Odbc, "SELECT name FROM fruit WHERE qty < 5 OR qty > 8 ORDER BY name", filters);
				string ordered = QueryHelper.GetFilteredSQLString(ConnectionType.Odbc, "SELECT name FROM fruit ORDER BY name", filters);

				DataTable rows = ConnectionHelper.ExecuteQuery(db.Connect(), either);
				// A single row shows the OR was grouped. Without parentheses AND binds first,
				// giving qty < 5 OR (qty > 8 AND name = 'pear'), which would let apple (1) and
				// pear (2) through.
				Assert.Single(rows.Rows);
				Assert.Equal("pear", rows.Rows[0]["name"]);
				// One row shows the name condition was placed ahead of ORDER BY, where SQL
				// requires the WHERE clause to be.
				Assert.Single(ConnectionHelper.ExecuteQuery(db.Connect(), ordered).Rows);
			}
		}

		[Fact]
		public void DoubleAndCharFiltersNarrowAQuery()
		{
			using (OdbcDatabase db = new OdbcDatabase())
			{
				db.Execute("CREATE TABLE fruit (name TEXT, price REAL, grade TEXT)",
					"INSERT INTO fruit VALUES ('apple', 2.25, 'A')", "INSERT INTO fruit VALUES ('pear', 2.25, 'B')", "INSERT INTO fruit VALUES ('plum', 3.5, 'A')");
				// Price 2.25 matches apple and pear, and grade 'A' matches apple and plum, so only
				// apple passes both.
				IQueryFilterValue[] filters = { new Filter("price", BasicValueType.DOUBLE, 2.25), new Filter("grade", BasicValueType.CHAR, 'A') };
				string sql = QueryHelper.GetFilteredSQLString(ConnectionType.Odbc, "SELECT name FROM fruit", filters);

				DataTable rows = ConnectionHelper.ExecuteQuery(db.Connect(), sql);
				Assert.Single(rows.Rows);
				Assert.Equal("apple", rows.Rows[0]["name"]);
			}
		}

		[Fact]
		public void HelperMergesRemovesAndCopiesFiltersByFieldName()
		{
			IQueryFilterValue name = new Filter("name", BasicValueType.STRING, "apple");
			IQueryFilterValue qty = new Filter("qty", BasicValueType.INT, null);
			IQueryFilterValue[] into = { name, qty };
			// Merging copies the value of a same-named source filter into the existing target
			// filter and appends source filters whose field name is new, so the target filters
			// stay first.
			IQueryFilterValue[] merged = IQueryFilterValueHelper.MergeFilterValues(
				new IQueryFilterValue[] { new Filter("name", BasicValueType.STRING, "pear"), new Filter("kind", BasicValueType.STRING, "tree") }, into);
			Assert.Equal(new[] { "name", "qty", "kind" }, Array.ConvertAll(merged, f => f.GetFilterFieldName()));
			Assert.Equal("pear", name.GetFilterValue());
			// Only qty, whose value is null, is reported inactive; name (now pear) and kind (tree)
			// both have values.
			Assert.Equal(new[] { qty }, IQueryFilterValueHelper.GetInActiveFiltersFrom(merged, false));

			// Values are copied by field name, so the qty object already in merged receives 4.
			IQueryFilterValueHelper.SetFilterValuesFrom(new IQueryFilterValue[] { new Filter("qty", BasicValueType.INT, 4) }, ref merged);
			// Removing by field name drops name and kind, leaving the original qty object alone in
			// the array.
			IQueryFilterValueHelper.RemoveFieldsWithSameNamesAs(ref merged, new IQueryFilterValue[] { new Filter("name", BasicValueType.STRING, null), new Filter("kind", BasicValueType.STRING, null) });
			Assert.Equal(new[] { qty }, merged);
			Assert.Equal(4, qty.GetFilterValue());
		}
	}
}
