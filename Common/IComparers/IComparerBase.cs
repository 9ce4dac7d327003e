using System.Collections;
using System.Collections.Generic;

namespace Common.IComparers
{
	/// <summary>
	/// IComparer base class.
	/// </summary>
	public abstract class IComparerBase<T> : BaseClasses.BaseClass, IComparer<T>
	{
		/// <summary>
		/// Constructor.
		/// </summary>
		protected IComparerBase() {}

		/// <summary>
		/// Provide comparison criteria between the two objects passed.
		/// </summary>
		/// <param name="x">first object to be compared.</param>
		/// <param name="y">second object to be compared.</param>
		/// <returns>
		/// Less than zero - x is less than y.<br />
		/// Zero - x equals y.<br />
		/// Greater than zero - x is greater than y.<br />
		/// </returns>
		public abstract int Compare(T x, T y);
	}
}
