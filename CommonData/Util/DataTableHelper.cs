using System;
using System.Data;
using Common.Logging.Logs;
using Common.Util;

namespace CommonData.Util
{
	/// <summary>
	/// Contains various DataTable helper methods.
	/// </summary>
	public class DataTableHelper : HelperClassBase
	{
		/// <summary>
		/// Gets the data columns in the given table.
		/// </summary>
		/// <param name="table">The table to get the corresponding columns for.</param>
		/// <returns>The columns that correspond to the given table.</returns>
		public static DataColumnCollection GetDataColumns(DataTable table)
		{
			// The table's own collection is returned, so changes made to it also change the table.
			DataColumnCollection result = null;

			if (table != null)
			{
				result = table.Columns;
			}
			else
			{
				Dbg.Log(typeof(DataTableHelper).Name, "GetDataColumns", "No table provided");
			}

			return result;
		}

		/// <summary>
		/// Gets the data column in the given table with the given name.
		/// </summary>
		/// <param name="table">The table to get the requested column from.</param>
		/// <param name="columnName">The name of the column to get.</param>
		/// <returns>The column in the given table with the given name.</returns>
		private static DataColumn GetDataColumn(DataTable table, string columnName)
		{
			DataColumn result = null;

			if (table != null)
			{
				if (columnName != null)
				{
					DataColumnCollection dataColumns = table.Columns;
					if (dataColumns != null)
					{
						// The string indexer returns null when no column has that name, so a
						// missing column gives null rather than an exception.
						result = dataColumns[columnName];
					}
					else
					{
						Dbg.Log(typeof(DataTableHelper).Name, "GetDataColumn", "No data column collection found in " + table.TableName + " DataTable");
					}
				}
				else
				{
					Dbg.Log(typeof(DataTableHelper).Name, "GetDataColumn", "No table provided");
				}
			}
			else
			{
				Dbg.Log(typeof(DataTableHelper).Name, "GetDataColumn", "No table provided");
			}

			return result;
		}

		/// <summary>
		/// Gets the data column type of the DataColumn in the given DataTable with the given
		/// name.
		/// </summary>
		/// <param name="table">The DataTable to get the DataColumn's type from.</param>
		/// <param name="columnName">The name of the DataColumn to get the type for.</param>
		/// <returns>The type of the DataColumn in the given DataTable with the given name.</returns>
		private static Type GetDataColumnType(DataTable table, string columnName)
		{
			Type result = null;

			// A null table, a null name and a missing column all lead to a null type, with the
			// table name left blank in the log when the table is null.
			DataColumn dataColumn = GetDataColumn(table, columnName);
			if (dataColumn != null)
			{
				result = dataColumn.DataType;
			}
			else
			{
				Dbg.Log(typeof(DataTableHelper).Name, "GetDataColumnType", "No data column named " + columnName + " found in " + (table != null ? table.TableName : null) + " DataTable");
			}

			return result;
		}
	}
}
