/*
 * Writes log entries as database rows. Write inserts a LogData's field values into its named table
 * through QueryHelper. WriteUpdateOrInsert updates a row, and inserts one when the update matched
 * no row or threw. Failures are logged, not thrown, and both methods return true whatever happens.
 */
using System;
using Common.Collections;
using Common.Logging;
using Common.Logging.LogDataObjects;
using Common.Logging.LogWriters;
using CommonData.BaseClasses;
using CommonData.Util;

namespace CommonData.Logging.LogWriters
{
	public class TableLogWriter : LogWriterBase
	{
		public TableLogWriter()
		{
		}
		/// <summary>
		/// Inserts only when data, its connection, its table name and its field values are all
		/// present. Each check is preceded by a FallbackLog call that takes the checked value and
		/// the message for its absence. An insert exception is logged, not thrown.
		/// </summary>
		public override bool Write(Common.Logging.LogDataObjects.LogData data)
		{
			bool val = true;
			if (data != null)
			{
				Logs.FallbackLog.Log(data.DatabaseConnection, this, "Write", "No database connection found in log data object");
				if (data.DatabaseConnection != null)
				{
					Logs.FallbackLog.Log(this.EmptyObject(data.DatabaseTableName), this, "Write", "No database table name found in log data object");
					if (this.EmptyObject(data.DatabaseTableName) == false)
					{
						Logs.FallbackLog.Log(this.EmptyObject(data.DatabaseFields), this, "Write", "No database field values found in log data object");
						if (this.EmptyObject(data.DatabaseFields) == false)
						{
							try
							{
								QueryHelper.InsertRecord(data.DatabaseConnection, data.DatabaseTableName, data.DatabaseFields, data.DatabaseTransaction);
							}
							catch(Exception ex)
							{
								Logs.FallbackLog.Log(this, "Write(NameValuePair[], IDbTransaction)", "Exception: " + ex.Message);
							}
						}
					}
				}
			}
			else
			{
				Logs.FallbackLog.Log(this, "Write", "No log data provided");
			}
			return val;
		}

		/// <summary>
		/// Tries UpdateRecord with lin as the new values and updateWhereValues as the filter. If it
		/// reports 0 rows (for example, when no row matches the filter) or throws, lin is inserted
		/// as a new row in the same transaction.
		/// </summary>
		public bool WriteUpdateOrInsert(NameValuePair[] lin, NameValuePair[] updateWhereValues, System.Data.IDbConnection connection, string tableName, System.Data.IDbTransaction transaction)
		{
			bool val = true;
			bool updateFailed = false;
			try
			{
				int recordsAffected = QueryHelper.UpdateRecord(connection, tableName, lin, updateWhereValues, true, transaction);
				if (recordsAffected < 1)
				{
					updateFailed = true;
				}
			}
			catch (Exception ex)
			{
				Logs.Dbg.LogExceptionError(this, "WriteUpdateOrInsert", ex);
				updateFailed = true;
			}
			if (updateFailed == true)
			{
				try
				{
					QueryHelper.InsertRecord(connection, tableName, lin, transaction);
				}
				catch (Exception ex)
				{
					Logs.FallbackLog.LogExceptionError(this, "WriteUpdateOrInsert", ex);
				}
			}
			return val;
		}
		/// <summary>
		/// Returns DBNull for exactly DateTime.MinValue or MaxValue, because both checks are
		/// strict, and the date itself otherwise.
		/// </summary>
		protected object GetMeaningfulDateTimeValueObject(DateTime dateTime)
		{
			object val = DBNull.Value;
			if(dateTime > DateTime.MinValue && dateTime < DateTime.MaxValue)
			{
				val = dateTime;
			}
			return val;
		}
		/// <summary>
		/// Same as the method above, but the date is passed through ToUniversalTime; a value whose
		/// Kind is already Utc comes back unchanged.
		/// </summary>
		protected object GetMeaningfulUTCDateTimeValueObject(DateTime localTime)
		{
			object val = DBNull.Value;
			if(localTime > DateTime.MinValue && localTime < DateTime.MaxValue)
			{
				val = localTime.ToUniversalTime();
			}
			return val;
		}
	}
}
