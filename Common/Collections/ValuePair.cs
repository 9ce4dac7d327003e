/*
 * Holds two untyped objects as Item1 and Item2, both freely readable and writable, and adds both
 * to the diagnostic dump of the base class.
 */
using Common.BaseClasses;
using Common.Util;

namespace Common.Collections
{
	/// <summary>
	/// Summary description for ValuePair.
	/// </summary>
	public class ValuePair : BaseClass
	{
        private object m_item1;
        private object m_item2;
		
		public ValuePair(object item1, object item2) : base()
		{
			m_item1 = item1;
			m_item2 = item2;
		}
		
		/// <summary>
		/// Leaves both items null until they are set through the properties.
		/// </summary>
		protected ValuePair(): base()
		{
		}

        /// <summary>
		/// Function Dump
		/// </summary>
		/// <returns>string</returns>
		public override string Dump(Indentation indenter, string prefix)
		{
			string s = base.Dump(indenter, prefix);
			indenter.Indent();
			s += LoggingHelper.Dump(indenter, m_item1, "Item 1");
			s += LoggingHelper.Dump(indenter, m_item2, "Item 2");
            indenter.UnIndent();
			return s;
		}
		
		public object Item1
		{
			get{return m_item1;}
			set{m_item1 = value;}
		}

        public object Item2
        {
			get{return m_item2;}
			set{m_item2 = value;}
		}
		
		
	}
}
