/*
 * Tests BusinessObjectSet against a small "fruit" table. Fruit and FruitSet are the caller's
 * classes, and Orchard makes a disposable ODBC database with two rows. Names reads the table back
 * through its own connection, so assertions see only what was persisted. The tests select rows,
 * edit, add and remove them by row index, persist or abort, and refresh from the database. They
 * also wrap rows as Fruit objects through BusinessObjectList and, against a separate PostgreSQL
 * server, look rows up by a decimal key.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Common.BaseClasses;
using Common.Collections;
using CommonData.BusinessObjectSets;
using CommonData.Util;
using Xunit;

namespace Tests.CommonData
{
	public class BusinessObjectSetTests
	{
		/// <summary>A caller's business object: one row of the fruit table.</summary>
		public class Fruit : BusinessObjectBase
		{
			public Fruit(BusinessObjectSet parent, ref DataRow row) : base(parent, ref row)
			{
			}

			public string Name
			{
				// Reads and writes go to the "name" column of the object's row in the set.
				get { return (string)HandleGetFieldValue("name"); }
				set { HandleSetFieldValue("name", value); }
			}
		}

		/// <summary>A caller's business object set over the fruit table.</summary>
		public class FruitSet : BusinessObjectSet
		{
			public FruitSet(string connectionString)
				: base(ConnectionType.Odbc, connectionString, "fruit", "id", "changed", false, typeof(Fruit), false)
			{
			}
		}

		/// <summary>Collects the errors a set reports.</summary>
		private class Errors : IErrorHandler
		{
			public readonly List<string> Seen = new List<string>();

			/// <summary>
			/// Only the reporting method's name is kept, which is what the tests compare.
			/// </summary>
			public void HandleError(object callingObject, string callingMethod, string errorString) { Seen.Add(callingMethod); }
			public void HandleError(object callingObject, string callingMethod, string errorString, Exception e) { Seen.Add(callingMethod); }
			public void HandleError(object callingObject, string callingMethod, string errorString, Exception e, object objectToDump, string nameOfObjectToDump) { Seen.Add(callingMethod); }
		}

		private static OdbcDatabase Orchard()
		{
			OdbcDatabase db = new OdbcDatabase();
			// The statements run in order: the table, then rows 1 apple and 2 pear.
			db.Execute("CREATE TABLE fruit (id INTEGER PRIMARY KEY, name VARCHAR(20), qty INTEGER)",
				"INSERT INTO fruit VALUES (1, 'apple', 3)", "INSERT INTO fruit VALUES (2, 'pear', 5)");
			return db;
		}

		private static string Names(OdbcDatabase db)
		{
			// Rows come back by id and are joined as "id:name", so the starting table reads
			// "1:apple 2:pear".
			DataTable rows = ConnectionHelper.ExecuteQuery(db.Connect(), "SELECT id, name FROM fruit ORDER BY id");
			string names = "";
			foreach (DataRow row in rows.Rows)
			{
				names += row["id"] + ":" + row["name"] + " ";
			}
			return names.Trim();
		}

		[Fact]
		public void SetSelectsChangesAndPersistsRows()
		{
			using (OdbcDatabase db = Orchard())
			{
				FruitSet set = new FruitSet(db.ConnectionString);
				set.HandleSelectAll();
				// Counted before the add, so 2.
				int selected = set.HandleGetResultsCount();
				set.HandleAddRow(new NameValuePair("id", 3), new NameValuePair("name", "plum"), new NameValuePair("qty", 7));
				// Row 0 is apple and row 1 is pear, so apple becomes quince and pear is removed;
				// with plum added the table reads "1:quince 3:plum".
				set.HandleSetRowFieldValue(0, "name", "quince");
				set.HandleRemoveRow(1);
				set.HandlePersistChanges();

				Assert.Equal(2, selected);
				Assert.Equal("1:quince 3:plum", Names(db));
				// Persisting leaves the set with no pending changes.
				Assert.False(set.HasChanges());
			}
		}

		[Fact]
		public void SetFindsAbortsAndRefreshes()
		{
			using (OdbcDatabase db = Orchard())
			{
				FruitSet set = new FruitSet(db.ConnectionString);
				set.HandleSelectAll();
				// The found row is a DataRow, so its "id" can be read directly; no match gives
				// null.
				Assert.Equal(2, set.HandleFindRowBy("name", "pear")["id"]);
				Assert.Null(set.HandleFindRowBy("name", "fig"));
				Assert.Equal(new object[] { "apple", "pear" }, set.HandleGetAllValuesFor("name"));
				Assert.Equal(5, set.HandleGetRowFieldValueInt(1, "qty"));

				// Abort undoes the unsaved change, so row 0 reads "apple" again.
				set.HandleSetFieldValue(0, "name", "fig");
				set.HandleAbortAllChanges();
				Assert.Equal("apple", set.HandleGetRowFieldValue(0, "name"));

				db.Execute("UPDATE fruit SET name = 'kiwi' WHERE id = 1");
				// The table changed behind the set, and refreshing reads it again to pick up
				// "kiwi".
				set.HandleRefreshData();
				Assert.Equal("kiwi", set.HandleGetRowFieldValue(0, "name"));
			}
		}

		[Fact]
		public void RowAddedToAnUnfilledSetIsInserted()
		{
			using (OdbcDatabase db = Orchard())
			{
				FruitSet set = new FruitSet(db.ConnectionString);
				// No select was run, so the set holds just this row. The empty qty is stored as
				// DBNull, and persisting inserts the row beside the existing ones.
				DataRow row = set.HandleAddRow(new NameValuePair("id", 3), new NameValuePair("name", "fig"), new NameValuePair("qty", ""));
				set.HandlePersistChanges();

				Assert.Equal(1, set.HandleGetResultsCount());
				Assert.Equal(DBNull.Value, row["qty"]);
				Assert.Equal("1:apple 2:pear 3:fig", Names(db));
			}
		}

		[Fact]
		public void FailedPersistRollsBackAndReportsTheError()
		{
			using (OdbcDatabase db = Orchard())
			{
				FruitSet set = new FruitSet(db.ConnectionString);
				Errors errors = new Errors();
				set.SetErrorHandler(errors);
				set.HandleSelectAll();
				set.HandleSetRowFieldValue(0, "name", "quince");
				// Id 2 is already taken, so the insert fails. The quince edit is not saved either,
				// and the error is reported once, from HandlePersistChanges.
				set.HandleAddRow(new NameValuePair("id", 2), new NameValuePair("name", "twin"));
				set.HandlePersistChanges();

				Assert.Equal(new[] { "HandlePersistChanges" }, errors.Seen);
				Assert.Equal("1:apple 2:pear", Names(db));
			}
		}

		[Fact]
		public void ListHandsOutRowsAsBusinessObjects()
		{
			using (OdbcDatabase db = Orchard())
			{
				FruitSet set = new FruitSet(db.ConnectionString);
				set.HandleSelectAll();
				BusinessObjectList list = new BusinessObjectList(set, set.GetTypeOfBusinessObjectsHeld());
				Fruit first = (Fruit)list[0];
				// Setting the property writes into the set's row, which persisting saves.
				first.Name = "quince";
				string names = "";
				foreach (Fruit fruit in list)
				{
					names += fruit.Name + " ";
				}
				// The clone joins the set as a third row; its id is set to 3 so the insert gets
				// its own key.
				Fruit copy = (Fruit)((Fruit)list[1]).Clone();
				copy.Name = "nashi";
				copy.HandleGetDataRow()["id"] = 3;
				set.HandlePersistChanges();

				Assert.Equal(3, list.Count);
				Assert.True(list.Contains(first));
				// The names were gathered before the clone existed, so only two appear.
				Assert.Equal("quince pear ", names);
				Assert.Equal("1:quince 2:pear 3:nashi", Names(db));
			}
		}

		[Fact]
		public void ObjectsRemovedThroughTheListAreDeletedOnPersist()
		{
			using (OdbcDatabase db = Orchard())
			{
				db.Execute("INSERT INTO fruit VALUES (3, 'plum', 7)");
				FruitSet set = new FruitSet(db.ConnectionString);
				set.HandleSelectAll();
				BusinessObjectList list = new BusinessObjectList(set, set.GetTypeOfBusinessObjectsHeld());
				// list[1] is pear, removed by object; RemoveAt(0) then removes apple, leaving
				// plum.
				list.Remove(list[1]);
				list.RemoveAt(0);
				set.HandlePersistChanges();

				Assert.Equal("3:plum", Names(db));
			}
		}

		/// <summary>The local PostgreSQL server that .ci/run starts (its driver binds the decimal keys SQLite's can't).</summary>
		private const string POSTGRESQL = "Driver=PostgreSQL Unicode;Server=localhost;Port=5432;Database=commondata;Uid=commondata;Pwd=commondata;";

		[Fact]
		public void SetSelectsAndFindsByDecimalPrimaryKey()
		{
			// The table is dropped and rebuilt with a NUMERIC key on each run, through its own
			// connection, which is disposed before the set opens one.
			using (IDbConnection connection = ConnectionHelper.InsureConnectionIsOpen(ConnectionHelper.GetConnection(ConnectionType.Odbc, POSTGRESQL)))
			{
				ConnectionHelper.ExecuteFullQuery(connection, "DROP TABLE IF EXISTS fruit; CREATE TABLE fruit (id NUMERIC(10) PRIMARY KEY, name VARCHAR(20), qty INTEGER, changed TIMESTAMP); " +
					"INSERT INTO fruit VALUES (1, 'apple', 3, NULL), (2, 'pear', 5, NULL)", (NameValuePair[])null, null);
			}
			FruitSet set = new FruitSet(POSTGRESQL);
			// Selecting by the decimal 2 brings back just the pear row.
			set.HandleSelectByPrimaryKey(2m);
			Assert.Equal(1, set.HandleGetResultsCount());
			Assert.Equal("pear", set.HandleGetRowAt(0)["name"]);

			set.HandleSelectAll();
			Assert.Equal("apple", set.HandleFindRowByPrimaryKeyValue(1m)["name"]);
			// HandleFindRowByPrimaryKeyValue looks among the selected rows, and no row has key 3.
			Assert.Null(set.HandleFindRowByPrimaryKeyValue(3m));
		}
	}
}
