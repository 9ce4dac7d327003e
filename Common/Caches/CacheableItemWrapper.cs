/*
 * Pairs an ICacheable object with an optional test object of any type. Both are set at
 * construction through protected setters and read back through public getters, and Dump lists both
 * under their own labels.
 */
using System;
using Common.Util;
using Common.BaseClasses;

namespace Common.Caches
{
	/// <summary>
	/// Summary description for CacheableItemWrapper.
	/// </summary>
	public class CacheableItemWrapper : BaseClass
	{
		private			ICacheable			m_object		= null;
		/// <summary>
		/// Stays null when the one-argument constructor is used, unless a subclass sets it through
		/// SetTestObject.
		/// </summary>
		private			object				m_testObject	= null;

		public CacheableItemWrapper(ICacheable obj)
		{
			SetObject(obj);
		}

		public CacheableItemWrapper(ICacheable obj, object testObject)
		{
			SetObject(obj);
			SetTestObject(testObject);
		}

		protected void SetObject(ICacheable obj)
		{
			m_object	= obj;
		}
		
		public ICacheable GetObject()
		{
			return(m_object);
		}

		protected void SetTestObject(object obj)
		{
			m_testObject	= obj;
		}

		public object GetTestObject()
		{
			return(m_testObject);
		}

		public override string Dump(Indentation indenter, string prefix)
		{
			string	ret		= base.Dump(indenter, prefix);
			
			indenter.Indent();
			
			ret		+= Dump(indenter, m_object, "Cached Object");
			ret		+= Dump(indenter, m_testObject, "Test Object");
			
			indenter.UnIndent();

			return(ret);
		}
	}
}
