/*
 * Drives a DataSetServiceImplementationBase subclass against a temporary SQLite database over
 * ODBC. Each call is handed a table adapter type, and some calls also get the name of the adapter
 * method to run. The connection string is static state set through SetConnectionString, so each
 * test puts it back to null in a finally block to keep later tests unaffected. The first test
 * fills, updates, filters, sums and runs raw SQL in that order, and each step sees the earlier
 * writes. The second checks argument validation and that a bad driver surfaces as an
 * OdbcException.
 */
using System;
using System.Data;
using System.Data.Odbc;
using Common.Exceptions;
using Common.ServiceImplementations;
using CommonData.Exceptions;
using CommonData.ServiceImplementations;
using CommonData.Util;
using Xunit;

namespace Tests.CommonData
{
	public class DataSetServiceTests
	{
		/// <summary>A caller's service on the ODBC database.</summary>
		class FruitService : DataSetServiceImplementationBase
		{
			protected override ConnectionType GetConnectionType() { return ConnectionType.Odbc; }
		}

		/// <summary>A caller's table adapter, shaped as Visual Studio writes them.</summary>
		public class FruitTableAdapter
		{
			public OdbcConnection Connection { get; set; }

			/// <summary>
			/// Builds an adapter on the current Connection and adds each value as a parameter, all
			/// named "p", because ODBC binds "?" markers by position, not by name.
			/// </summary>
			OdbcDataAdapter Adapter(string sql, params object[] values)
			{
				OdbcDataAdapter adapter = new OdbcDataAdapter(sql, Connection);
				foreach (object value in values)
					adapter.SelectCommand.Parameters.Add(new OdbcParameter("p", value));
				return adapter;
			}

			public int Fill(DataTable table) { return Adapter("SELECT name, qty FROM fruit").Fill(table); }

			public int FillByMinQty(DataTable table, int minQty) { return Adapter("SELECT name, qty FROM fruit WHERE qty >= ?", minQty).Fill(table); }

			public int Update(DataSet dataSet)
			{
				OdbcDataAdapter adapter = Adapter("SELECT name, qty FROM fruit");
				// The builder is created only for its side effect: constructing it attaches it to
				// the adapter, so Update can generate INSERT, UPDATE and DELETE commands from the
				// SELECT.
				new OdbcCommandBuilder(adapter);
				return adapter.Update(dataSet, "fruit");
			}

			public object TotalQty()
			{
				Connection.Open();
				// Opens and closes the connection itself because ExecuteScalar needs an open
				// connection, whereas adapter Fill opens and closes a closed one on its own.
				try { return new OdbcCommand("SELECT SUM(qty) FROM fruit", Connection).ExecuteScalar(); }
				finally { Connection.Close(); }
			}
		}

		static DataSet FruitDataSet()
		{
			DataSet dataSet = new DataSet("Fruits");
			DataTable table = dataSet.Tables.Add("fruit");
			table.Columns.Add("name", typeof(string));
			table.Columns.Add("qty", typeof(long));
			// Making name the primary key lets Rows.Find("apple") locate the filled row later.
			table.PrimaryKey = new[] { table.Columns["name"] };
			return dataSet;
		}

		[Fact]
		public void FillUpdateAndQueryThroughTheService()
		{
			using (OdbcDatabase db = new OdbcDatabase())
			{
				db.Execute("CREATE TABLE fruit (name TEXT PRIMARY KEY, qty INTEGER)", "INSERT INTO fruit VALUES ('apple', 3)", "INSERT INTO fruit VALUES ('pear', 5)");
				DataSetServiceImplementationBase.SetConnectionString(db.ConnectionString);
				try
				{
					FruitService service = new FruitService();
					ServiceUser user = new ServiceUser();
					Assert.True(service.ServiceIsValid(user));

					DataSet fruits = service.Fill(user, FruitDataSet(), typeof(FruitTableAdapter), "fruit");
					Assert.Equal(2, fruits.Tables["fruit"].Rows.Count);
					fruits.Tables["fruit"].Rows.Find("apple")["qty"] = 7L;
					fruits.Tables["fruit"].Rows.Add("plum", 1L);
					// Sends the changed apple row and the added plum row back through the
					// adapter's Update.
					service.Update(user, fruits, typeof(FruitTableAdapter));

					// Only rows with qty >= 5 come back: apple, now 7, and pear at 5; plum at 1 is
					// left out.
					DataSet big = service.FillBy(user, FruitDataSet(), typeof(FruitTableAdapter), "fruit", "FillByMinQty", 5);
					Assert.Equal(new[] { "apple", "pear" }, new[] { big.Tables["fruit"].Rows[0]["name"], big.Tables["fruit"].Rows[1]["name"] });
					// The three rows now sum to 7 + 5 + 1 = 13, and the assertion expects that sum
					// as a decimal.
					Assert.Equal(13m, service.ExecuteScalarQuery(user, FruitDataSet(), typeof(FruitTableAdapter), "TotalQty"));

					DataTable rows = service.ExecuteQuery(user, "SELECT name, qty FROM fruit ORDER BY qty").Tables[0];
					// Ordered by qty ascending, plum with qty 1 comes first.
					Assert.Equal("plum", rows.Rows[0]["name"]);
					Assert.Equal(3, rows.Rows.Count);
				}
				finally
				{
					DataSetServiceImplementationBase.SetConnectionString(null);
				}
			}
		}

		[Fact]
		public void MissingInputsAndBadDatabaseAreRefused()
		{
			FruitService service = new FruitService();
			ServiceUser user = new ServiceUser();
			// An empty SQL string is refused with MissingParameterException; no connection string
			// has been set at this point.
			Assert.Throws<MissingParameterException>(() => service.ExecuteQuery(user, ""));
			Assert.Throws<MissingParameterException>(() => service.Fill(user, FruitDataSet(), typeof(FruitTableAdapter), null));
			// A table name that is absent from the DataSet gives BadTableNameInDataSetException.
			Assert.Throws<BadTableNameInDataSetException>(() => service.FillBy(user, FruitDataSet(), typeof(FruitTableAdapter), "vegetable", "FillByMinQty", 5));

			DataSetServiceImplementationBase.SetConnectionString("Driver=NoSuchDriver;Database=none;");
			try
			{
				// ServiceIsValid reaches the database, so an unknown driver surfaces as an
				// OdbcException or a subtype of it.
				Assert.ThrowsAny<OdbcException>(() => service.ServiceIsValid(user));
			}
			finally
			{
				DataSetServiceImplementationBase.SetConnectionString(null);
			}
		}
	}
}
