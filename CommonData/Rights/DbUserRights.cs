using System;
using System.Data;

using Common.BaseClasses;
using Common.Logging;
using Common.Rights;

using CommonData.Util;

namespace CommonData.Rights
{
	///<summary>
	///Represents the user rights stored in a database.
	///</summary>
	public class DbUserRights : UserRights
	{
		///<summary>
		///Loads the user rights given a user name.
		///</summary>
		///<param name="userName">The user name to use to locate the appropriate user rights.</param>
		///<param name="connection">The connection (already assigned a string) used to access the database.</param>
		///<param name="rightsQuery">A SQL query to find the rights, given a user name.</param>
		///<param name="rightsPosition">The column position of the right (zero-based ordinal).</param>
		public DbUserRights(string userName, IDbConnection connection, string rightsQuery, int rightsPosition) : base(userName)
		{
			Logs.Dbg.Log (connection, this, "Constructor", "No SQL connection provided");
			if (connection != null)
			{
				Logs.Dbg.Log (rightsQuery, this, "Constructor", "No rights query provided");
				if (rightsQuery != null)
				{
					IDataReader reader = null;

					try
					{
						connection.Open();

						IDbCommand command = QueryHelper.GetCommand (connection, rightsQuery);
						reader = command.ExecuteReader();
					}
					catch (Exception exception)
					{
						// A failure opening the connection or running the query is rethrown, so
						// construction fails.
						Logs.Dbg.LogExceptionErrorAndRethrow (this, "Constructor", exception);
					}

					Logs.Dbg.Log (reader, this, "Constructor", "No reader obtained from SELECT execution");
					if (reader != null)
					{
						bool hasRows = QueryHelper.HasRows(reader);
						// Only a query that returns at least one row marks the user as
						// authenticated; with no rows the user stays unauthenticated and holds no
						// rights.
						if (hasRows)
						{
							SetAuthenticated();

							// i only numbers the rows for the log message.
							int i = 0;
							while (reader.Read())
							{
								// rightsPosition is a zero-based column ordinal and must exist in
								// every row of the result.
								object value = reader.GetValue (rightsPosition);
								Logs.Dbg.Log (value, this, "Constructor", "No right at " + i);
								if (value != null)
								{
									Add (value);
								}

								++i;
							}

							reader.Close();
						}
					}

					connection.Close();
				}
			}
		}

		///<summary>
		///Dumps the object to a string (used primarily for debugging).
		///<param name="indenter">The indenter used for the dump.</param>
		///<param name="prefix">The prefix for the string.</param>
		///<returns>a string representing the object.</returns>
		///</summary>
		public override string Dump(Indentation indenter, string prefix)
		{
			string result = base.Dump (indenter, prefix);

			indenter.Indent();

			indenter.UnIndent();

			return result;
		}
	}
}
