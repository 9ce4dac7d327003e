/*
 * Turns XML records into ValueLines. A derived class loads the document in ReadDocument, and
 * OpenInput then selects every record node with the path root/line. Each Read returns the next
 * record as one Value per configured field, taking the inner text of the first node that matches
 * the field as an XPath relative to the record. The record list and a cursor index hold the read
 * position; reopening rebuilds the list and starts again from the first record.
 */
using System;
using System.Xml;
using Common.BaseClasses;
using Common.Converter.Values;
using Common.Converter.ValueLines;
using Common.Logging.Logs;

namespace Common.Converter.Spokes
{
	public abstract class XmlReadingSpoke : ReadingSpoke
	{
		private XmlDocument m_document;
		private bool m_open;

		protected abstract bool ReadDocument();

		private string m_rootElementName;
		private string m_lineElementName;
		private string[] m_fieldList;

		public XmlReadingSpoke( string rootElementName, string lineElementName, string[] fieldList )
		{
			Dbg.Log( rootElementName, this, "Constructor", "No root element name provided" );
			m_rootElementName = rootElementName;
			
			Dbg.Log( lineElementName, this, "Constructor", "No line element name provided" );
			m_lineElementName = lineElementName;
			
			Dbg.Log( fieldList, this, "Constructor", "No field list provided" );
			m_fieldList = fieldList;
		}


		public XmlDocument GetDocument()
		{
			return m_document;
		}

		protected void SetDocument(XmlDocument doc)
		{
			m_document = doc;
		}


		/// <summary>
		/// Read position, cleared by every OpenInput.
		/// </summary>
		private XmlNodeList m_recordNodeList = null;
		private int m_recordNodeListIndex = 0;

		public override bool OpenInput()
		{
			// m_open follows ReadDocument alone. If the root name is empty or SelectNodes throws,
			// the spoke still reports itself opened, but the record list stays null and Read
			// returns null.
			bool ok = ReadDocument();
			m_open = ok;

			m_recordNodeList = null;
			m_recordNodeListIndex = 0;

			if(ok)
			{
				ok = false;
				Dbg.Log( EmptyString(m_rootElementName), this, "OpenInput", "No root element name available" );
				if(!EmptyString(m_rootElementName))
				{
					try
					{
						// With root Orders and line Order the path is Orders/Order. With no line
						// name, the nodes matched by the root path are themselves the records.
						if(!EmptyString(m_lineElementName))
						{
							m_recordNodeList = m_document.SelectNodes( m_rootElementName + "/" + m_lineElementName );
							ok = true;
						}
						else
						{
							m_recordNodeList = m_document.SelectNodes( m_rootElementName );
							ok = true;
						}
					}
					catch(Exception e)
					{
						Dbg.LogExceptionError(this, "OpenInput", e);
					}
				}
			}
			return ok;
		}

		public override bool OpenedInput()
		{
			return m_open;
		}

		/// <summary>
		/// Always returns true and leaves the cursor alone, since the next OpenInput resets it.
		/// Which hook runs depends on conversionSuccessful.
		/// </summary>
		public override bool CloseInput( bool conversionSuccessful )
		{
			m_open = false;
			if(conversionSuccessful)
				OnSuccessfulConversionInput();
			else
				OnFailedConversionInput();

			return true;
		}

		/// <summary>
		/// Counts as a failed conversion, so OnFailedConversionInput runs. ConvertAll calls this
		/// when it restarts an input that is already open.
		/// </summary>
		public override void AbortInput()
		{
			CloseInput(false);
		}

		/// <summary>
		/// Returns null when the input cannot be opened, when no field list is set, or after the
		/// last record. Otherwise the line has one Value per field list entry, in order, and a
		/// Value is empty where the field name is null or matches no node. For example, fields Id
		/// and Name on a record holding only Id 7 give 7 and an empty Value.
		/// </summary>
		public override ValueLine Read()
		{
			ValueLine line = null;
			bool exists = OpenedInput();
			
			if(!exists)
			{
				exists = OpenInput();
				Dbg.Log(!exists, this, "Read", "Failed to open input");
			}

			if(exists)
			{
				string[] fieldList = m_fieldList;
				
				Dbg.Log( fieldList, this, "Read", "No field list available" );
				if(fieldList != null)
				{
					XmlNode node = null;

					if(m_recordNodeList != null && m_recordNodeListIndex < m_recordNodeList.Count)
					{
						line = new ValueLine();
						// The cursor advances before the node is checked, so a null node uses up
						// its slot and yields a line with no values rather than null.
						node = m_recordNodeList[m_recordNodeListIndex++];

						if(node != null)
						{
							int len = fieldList.Length;
							for(int i = 0; i < len; i++)
							{
								string fieldName = fieldList[i];
								Dbg.Log(fieldName, this, "Read", "No field at " + i);
								if(fieldName != null)
								{
									XmlNode fieldNode = null;
									
									try
									{
										// An invalid XPath field name throws here; the catch turns
										// it into an empty Value instead of ending the read.
										fieldNode = node.SelectSingleNode(fieldName);
									}
									catch{}

									if(fieldNode != null)
									{
										line.Add(new Value(fieldNode.InnerText));
									}
									else
									{
										line.Add(new Value());
									}								
								}
								else
								{
									line.Add(new Value());
								}
							}
						}
					}
				}
			}

			return line;
		}
	
	}
}
