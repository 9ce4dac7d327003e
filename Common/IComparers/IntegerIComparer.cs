using System.Collections;

namespace Common.IComparers
{
	/// <summary>
	/// IComparer for ints
	/// </summary>
	public class IntegerIComparer : IComparerBase<int>
	{
		#region Class Constructors
		public IntegerIComparer()
		{
		} // enc ctor
		#endregion

		#region IComparer - Compare() method
		/// <summary>
		/// Compare two objects, return an value indicating whether one is less that, equalk to, or greater than the other.
		/// </summary>
		/// <param name="x"></param>
		/// <param name="y"></param>
		/// <returns>-1 if object 1 is less that object two, 0 if equal, 1 if object 1 is greater than object 2</returns>
		public override int Compare(int x, int y)
		{
			// Explicit comparisons rather than x - y, which overflows: int.MinValue - 1 wraps to
			// int.MaxValue and gives the wrong sign. Equal values return 0.
			int retVal = 0;
			if ( x > y )
			{
				retVal = 1;
			} // end if
			else if ( x < y )
			{
				retVal = -1;
			} // end else
			
			return retVal;
		} // end Compare()
		#endregion

	} // end class IntegerIComparer
} // end namespace
