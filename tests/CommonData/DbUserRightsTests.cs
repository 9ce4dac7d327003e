/*
 * Checks that DbUserRights loads a user's rights through the given query, answers questions about
 * them, and leaves a passed-in connection closed afterwards.
 */
using System.Data;
using System.Data.Odbc;
using CommonData.Rights;
using Xunit;

namespace Tests.CommonData
{
	public class DbUserRightsTests
	{
		[Fact]
		public void RightsAreReadFromTheTable()
		{
			using (OdbcDatabase db = new OdbcDatabase())
			{
				db.Execute("CREATE TABLE rights (username TEXT, rightname TEXT)",
					"INSERT INTO rights VALUES ('ann', 'read')", "INSERT INTO rights VALUES ('ann', 'write')", "INSERT INTO rights VALUES ('bob', 'admin')");
				IDbConnection connection = db.Connect();

				DbUserRights ann = new DbUserRights("ann", connection, "SELECT username, rightname FROM rights WHERE username = 'ann'", 1);
				Assert.True(ann.Authenticated());
				Assert.True(ann.HasRights(new object[] { "read", "write" }));
				Assert.False(ann.HasRight("admin"));
				Assert.Equal(2, ann.GetRights().Length);
				// The connection was closed when passed in, so the constructor opened it for its
				// query and must have closed it again.
				Assert.Equal(ConnectionState.Closed, connection.State);

				DbUserRights nobody = new DbUserRights("carl", connection, "SELECT username, rightname FROM rights WHERE username = 'carl'", 1);
				// A user with no matching rows is not authenticated and has no rights.
				Assert.False(nobody.Authenticated());
				Assert.False(nobody.HasRight("admin"));
				Assert.Equal(ConnectionState.Closed, connection.State);

				// A query on a missing table lets the OdbcException escape from the constructor.
				Assert.Throws<OdbcException>(() => new DbUserRights("ann", db.Connect(), "SELECT rightname FROM norights", 0));
			}
		}
	}
}
