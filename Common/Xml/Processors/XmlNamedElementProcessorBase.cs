/*
 * Element processor that accepts only XML elements whose Name matches the name given at
 * construction. ShouldProcess returns false for a null element or name, and the name is stored and
 * read back through NewString.
 */
using System;
using System.Xml;
using Common.Util;
using Common.Logging;

namespace Common.Xml.Processors
{
	/// <summary>
	/// Summary description for XmlNamedElementProcessorBase.
	/// </summary>
	public abstract class XmlNamedElementProcessorBase : XmlElementProcessorBase
	{
		private			string			m_name			= null;
		
		public XmlNamedElementProcessorBase(string name)
		{
			SetName(name);
		}
		
		public XmlNamedElementProcessorBase(string name, XmlAttributeProcessorBase [] processors) : 
			base(processors)
		{
			SetName(name);
		}

		protected virtual void SetName(string name)
		{
			Logs.Dbg.Log(name, this, "SetName", "No name provided");
			m_name			= NewString(name);
		}
		
		protected string GetName()
		{
			return(NewString(m_name));
		}
		
		#region Element Processor Identification
		
		protected override bool ShouldProcess(XmlElement element)
		{
			bool	ret		= false;

			Logs.Dbg.Log(element, this, "ShouldProcess", "No element provided");
			
			if (element != null)
			{
				string	name	= GetName();
				
				Logs.Dbg.Log(name, this, "ShouldProcess", "No name found");

				if (name != null)
				{
					// String.CompareTo compares using the current culture rather than as an
					// ordinal equality test. XmlElement.Name is the qualified name, so any
					// namespace prefix must also match.
					if (element.Name.CompareTo(name) == 0)
					{
						ret		= true;
					}
				}
			}

			return(ret);
		}
		
		#endregion	
	}
}
