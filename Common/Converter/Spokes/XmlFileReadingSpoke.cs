using System;
using System.Xml.Serialization;
using System.Xml;
using System.IO;

using Common.BaseClasses;
using Common.Logging;


namespace Common.Converter.Spokes
{
	/// <summary>
	/// Spoke to read from an XML file.
	/// </summary>
	public class XmlFileReadingSpoke : XmlReadingSpoke
	{
		/// <summary>
		/// File path to read
		/// </summary>
		private string m_filePath = null;

		public XmlFileReadingSpoke ( string filePathString, string rootElementName, string lineElementName, string [] fieldList ) : base ( rootElementName, lineElementName, fieldList )
		{
			m_filePath = NewString ( filePathString );
		} // end ctor


		protected override bool ReadDocument()
		{
			bool retVal = false;
			try
			{
				XmlDocument doc = new XmlDocument ();
				// With no resolver, external DTDs and entities referenced by the file are not
				// fetched during Load.
				doc.XmlResolver = null;
				doc.Load( m_filePath );
				// Reached only after a successful load, so a failed read keeps the previous
				// document.
				SetDocument ( doc );
				retVal = true;
			} // end try
			catch ( Exception x )
			{
				// Any load or parse failure is logged and reported as false instead of thrown.
				Logs.Dbg.LogExceptionError ( this, "ReadDocument", x );
			} // end catch

			return retVal;
		} // end ReadDocument()

	} // end class XmlFileReadingSpoke
} // end namespace
