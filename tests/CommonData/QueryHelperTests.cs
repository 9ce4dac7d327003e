using System.Data;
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
				QueryHelper.InsertRecord(connection, "fruit", new[] { new ParameterSet("name", "apple"), new ParameterSet("qty", 3) });
				QueryHelper.InsertRecord(connection, "fruit", new[] { new NameValuePair("name", "pear"), new NameValuePair("qty", 5) });
				int updated = QueryHelper.UpdateRecord(connection, "fruit", new[] { new ParameterSet("qty", 4) }, "name = 'apple'");

				DataTable rows = ConnectionHelper.ExecuteQuery(connection, "SELECT name, qty FROM fruit ORDER BY name");
				Assert.Equal(1, updated);
				Assert.Equal(2, rows.Rows.Count);
				Assert.Equal("apple", rows.Rows[0]["name"]);
				Assert.Equal(4L, System.Convert.ToInt64(rows.Rows[0]["qty"]));
				Assert.Equal("pear", rows.Rows[1]["name"]);
			}
		}
	}
}
