/*
 * Keeps one modified flag that starts false. Callers raise it with SetModified(), set or clear it
 * with SetModified(bool), and read it with HasBeenModified; Dump appends it under the label
 * Modified.
 */
using Common.Util;

namespace Common.BaseClasses
{
	/// <summary>
	/// Summary description for MonitoredChangeBaseClass.
	/// </summary>
	public abstract class MonitoredChangeBaseClass : BaseClass
	{
		private		bool	m_modified		= false;

		protected MonitoredChangeBaseClass()
		{
		}

		public bool HasBeenModified()
		{
			return(m_modified);
		}

		public void SetModified()
		{
			SetModified(true);
		}
		
		public void SetModified(bool modified)
		{
			m_modified		= modified;
		}
		
		public override string Dump(Indentation indenter, string prefix)
		{
			string	ret		= base.Dump(indenter, prefix);
			
			indenter.Indent();
			ret		+= Common.Util.LoggingHelper.Dump(indenter, m_modified, "Modified");
			indenter.UnIndent();
			
			return(ret);
		}
	}
}
