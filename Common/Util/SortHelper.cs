/*
 * Wraps Array.Sort with a comparer, logging to Dbg instead of throwing when the array or comparer
 * is null or when the sort itself fails, for example because the comparer throws or the array is
 * multidimensional.
 */
using System;
using System.Collections;

namespace Common.Util
{
	/// <summary>
	/// Summary description for SortHelper.
	/// </summary>
	public class SortHelper
	{
		public static void Sort(Array array, IComparer comparer)
		{
			if (array != null)
			{
				if (comparer != null)
				{
					try
					{
						Array.Sort(array, comparer);
					}
					catch(Exception except)
					{
						Common.Logging.Logs.Dbg.LogExceptionError("SortHelper", "Sort", except);
					}
				}
				else
				{
					Common.Logging.Logs.Dbg.Log("SortHelper", "Sort", "No comparer provided");
				}
			}
			else
			{
				Common.Logging.Logs.Dbg.Log("SortHelper", "Sort", "No array provided");
			}
		}
	}
}
