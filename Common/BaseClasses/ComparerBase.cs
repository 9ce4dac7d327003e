/*
 * Abstract IComparer base in which subclasses supply only Compare. Sort passes an array together
 * with this comparer to SortHelper, and Dump adds nothing to the base dump.
 */
using System;
using System.Collections;
using Common.Util;

namespace Common.BaseClasses
{
	/// <summary>
	/// Summary description for ComparerBase.
	/// </summary>
	public abstract class ComparerBase : BaseClass, IComparer
	{
		public abstract int Compare(object x, object y);

		protected ComparerBase()
		{
		}
		
		public override string Dump(Indentation indenter, string prefix)
		{
			string	ret		= base.Dump(indenter, prefix);
			
			indenter.Indent();
			
			indenter.UnIndent();
			
			return(ret);
		}
		
		public virtual void Sort(Array array)
		{
			SortHelper.Sort(array, this);
		}
	}
}
