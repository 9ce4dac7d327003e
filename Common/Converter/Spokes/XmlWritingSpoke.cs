/*
 * Builds an in-memory XmlDocument from value lines. OpenOutput creates a fresh document, and each
 * Write appends one line element under a single root element, which is created on the first Write.
 * Each name in the field list becomes a child of that line element, holding the value at the same
 * index. GetDocument returns the result, while ResetOutput and AbortOutput discard it, so read the
 * document before calling either. Write depends on OpenOutput having run first, because m_document
 * is only created there.
 */
using System;
using System.Xml;

using Common.Converter;
using Common.Logging;
using Common.Util;
using Common.Converter.ValueLines;

namespace Common.Converter.Spokes
{
	/// <summary>
	/// Create a Xml DOM document from the value lines
	/// </summary>
	public class XmlWritingSpoke : WritingSpoke
	{
		private XmlDocument m_document = null;
		private bool m_open = false;
		private string m_rootEntityName = null;
		private string m_lineEntityName = null;
		private string [] m_fieldList = null;
		private XmlElement m_rootElement = null;

		public XmlWritingSpoke ( string rootElementName, string lineElementName, string[] fieldList )
		{
			Logs.Dbg.Log ( rootElementName, this, "Constructor", "No root element name provided" );
			m_rootEntityName = rootElementName;
			Logs.Dbg.Log ( lineElementName, this, "Constructor", "No line element name provided" );
			m_lineEntityName = lineElementName;
			Logs.Dbg.Log ( fieldList, this, "Constructor", "No field list provided" );
			m_fieldList = fieldList;			
		} // end ctor

		protected XmlWritingSpoke()
		{
		} // end ctor

		/// <summary>
		/// Get the document that has been written
		/// </summary>
		/// <returns></returns>
		public XmlDocument GetDocument()
		{
			return m_document;
		} // end GetDocument()

		public override bool OpenOutput()
		{
			m_document = new XmlDocument ();
			// Clearing the root makes the first Write on the new document create its own root
			// instead of reusing one owned by an earlier document.
			m_rootElement = null;
			m_open = true;
			return true;
		} // end OpenOutput()

		public override bool OpenedOutput ()
		{
			return m_open;
		} // end OpenedOutput()

		public override bool Write(ValueLine line)
		{
			bool retVal = false;
			Logs.Dbg.Log ( line, this, "Write", "No ValueLine provided" );
			if ( line != null )
			{
				try
				{
 					// The root is created lazily, so a document with no written lines has no root
 					// element.
 					if ( m_rootElement == null )
					{
						m_rootElement = m_document.CreateElement ( m_rootEntityName );
						m_document.AppendChild ( m_rootElement );
					} // end if

					XmlElement element = m_document.CreateElement ( m_lineEntityName );
					m_rootElement.AppendChild ( element );
 
					Logs.Dbg.Log ( m_fieldList, this, "Write", "No field list found" );
					if ( m_fieldList != null )
					{
						int count = m_fieldList.Length;
						Logs.Dbg.Log ( ( count < 1 ), this, "Write", "No fields in the field list" );
						if ( count > 0 )
						{
							// Field i takes the value at index i of the line. For example, fields
							// {"Name","Id"} with values Bob and 7 under line name "Row" give
							// <Row><Name>Bob</Name><Id>7</Id></Row>.
							for ( int i = 0; i < count; i++ )
							{
								string fieldName = m_fieldList [ i ];
								Logs.Dbg.Log ( fieldName, this, "Write", "No field name at " + i );
								
								if ( fieldName != null )
								{
									Common.Converter.Values.Value val = line.GetValueAt ( i );

									// A missing value is replaced by a default Value, so the field
									// element is still written.
									if ( val == null )
										val = new Common.Converter.Values.Value ();

									string valueString = val.AsString ();

									XmlElement subElement = null;
									// The field name is used as a path relative to the line
									// element, and the helper hands back the target element
									// through the ref argument.
									XmlDocumentHelper.InsureRelativeXPathExistsWithinNode ( m_document, element, fieldName, ref subElement );

									subElement.InnerText = valueString;

								} // end if
							} // end for
						} // end if
					} // end if
				
					// Reached only if no step threw. On an exception the method returns false, and
					// any elements already appended stay in the document.
					retVal = true;
				} // end try
				catch ( Exception x )
				{
					Logs.Dbg.LogExceptionError ( this, "Write", x );
				} // end
			} // end if

			return retVal;
		} // end Write


		public override void FlushOutput()
		{
		} // end FlushOutput()

		public override bool CloseOutput ( bool conversionSuccessful )
		{
			FlushOutput ();
			// The document is kept here, so GetDocument still works after closing; only
			// ResetOutput clears it.
			m_open = false;
			if ( conversionSuccessful )
			{
				OnSuccessfulConversionOutput ();
			} // end if
			else
			{
				OnFailedConversionOutput ();
			} // end else
			return true;
		} // end CloseOutput()

		public override void AbortOutput ()
		{
			ResetOutput ();
		} // end AbortOutput()

		public override void ResetOutput ()
		{
			m_document = null;
			m_open = false;
		} // end ResetOutput()
	} // end class XmlWritingSpoke
} // end namespace
