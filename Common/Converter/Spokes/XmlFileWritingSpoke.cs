/*
 * Saves the XmlDocument built by the XmlWritingSpoke base to the file path given at construction,
 * when output is flushed and a document exists.
 */
namespace Common.Converter.Spokes
{
using System;
using System.IO;
using System.Xml;

using Common.BaseClasses;
using Common.Logging;

public class XmlFileWritingSpoke : XmlWritingSpoke
{
	private string			m_filePath;


	public XmlFileWritingSpoke(string filePathString, string rootElementName,
								string lineElementName,
								string[] fieldList)
				: base(rootElementName, lineElementName, fieldList)
	{
		m_filePath = NewString(filePathString);
	}

	protected XmlFileWritingSpoke() : base()
	{
	}


	public override void FlushOutput()
	{
		if (GetDocument() != null)
		{
			WriteDocumentToFile();
		}
	}

	protected void WriteDocumentToFile()
	{
		Logs.Dbg.Log(EmptyString(m_filePath), this, nameof(WriteDocumentToFile),
							"No file/path provided");
		if (! EmptyString(m_filePath))
		{
			// The old file is removed before the document is checked, so a call with no document
			// leaves no file at the path.
			if (File.Exists(m_filePath))
			{
				File.Delete(m_filePath);
			}

			XmlDocument doc = GetDocument();
			Logs.Dbg.Log(doc, this, nameof(WriteDocumentToFile),
							"No XmlDocument available");
			if (doc != null)
			{
				doc.Save(m_filePath);
			}
		}
	}
}
}
