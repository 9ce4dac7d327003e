using System.Xml;

using Common.Logging;
using Common.Util;

namespace Common.Collections
{
	/// <summary>
	/// Provide an xml capable name/value pair
	/// </summary>
	public class XmlNameValuePair : NameValuePair
	{
		/// <summary>
		/// Val reads and writes this document at m_xPath instead of the pair's own value slot.
		/// </summary>
		private XmlDocument m_doc = null;
		private string m_xPath = null;

		public XmlNameValuePair ( string name, XmlDocument doc, string xPath )
		{
			SetName ( name );

			SetDocument ( doc );

			SetXPath ( xPath );
		} // ctor

		/// <summary>
		/// No document is set here, so Val reads null and writes are ignored until SetDocument is
		/// called.
		/// </summary>
		public XmlNameValuePair ( string name, string xPath )
		{
			SetName ( name );

			SetXPath ( xPath );
		} // ctor

		#region XPath accessor/mutator methods
		public string XPath
		{
			get
			{
				return GetXPath ();
			}

			set
			{
				SetXPath ( value );
			} 
		} // end XPath property

		protected void SetXPath ( string xPath )
		{
			Logs.Dbg.Log ( xPath, this, "SetXPath", "No XPath provided" );
			m_xPath = NewString ( xPath );
		} // end SetXPath()

		protected string GetXPath ()
		{
			return NewString ( m_xPath );
		} // end GetXPath()

		public void SetDocument ( XmlDocument doc )
		{
			// Stores a clone: later edits to the caller's document do not reach this pair, and
			// writes here do not reach the caller.
			m_doc  = (XmlDocument) doc.Clone ();
		} // end SetDocument()

		protected override object GetValue ()
		{
			object retVal = null;

			Logs.Dbg.Log ( m_doc, this, "GetValue", "No XML document available" );
			if ( m_doc != null )
			{
				Logs.Dbg.Log ( m_xPath, this, "GetValue", "No XPath to value available" );
				if ( m_xPath != null )
				{
					// Only the first node matching the XPath is read; its InnerText makes the
					// value always a string or null.
					XmlNode node = m_doc.SelectSingleNode ( m_xPath );
					if ( node != null )
					{
						retVal = NewString ( node.InnerText );
					} // end if
				} // end if
			} // end if

			return retVal;
		} // end GetValue()

		protected override void SetValue ( object val )
		{
			Logs.Dbg.Log ( m_doc, this, "SetValue", "No XML document available" );
			if ( m_doc != null )
			{
				Logs.Dbg.Log ( m_xPath, this, "SetValue", "No XPath to value available" );
				if ( m_xPath != null )
				{
					XmlElement ele = null;
					// The returned document replaces the stored one, and ele receives the element
					// to write into.
					m_doc = XmlDocumentHelper.InsureFullXPathExists ( m_doc, m_xPath, ref ele, false );

					Logs.Dbg.Log ( ele, this, "SetValue", "Failed to find/create the value node" );

					if ( ele != null )
					{
						// The value is stored as text, so reading it back yields a string, not the
						// original type.
						ele.InnerText = val.ToString ();
					} // end if
				} // end if
			} // end if
		} // end SetValue()

		/// <summary>
		/// Dump the object to a string
		/// </summary>
		/// <returns></returns>
		public override string Dump ( Common.BaseClasses.Indentation indenter, string prefix )
		{
			string retVal = base.Dump ( indenter, prefix );

			indenter.Indent ();

			retVal += LoggingHelper.Dump ( indenter, m_xPath, "XPath" );

			indenter.UnIndent ();

			return retVal;
		} // end Dump()

		#endregion
	} // end class XmlNameValuePair
} // end namespace
