/*
 * Configuration adapter over an XmlDocument held in memory, whose SaveDocument override does
 * nothing, so saving writes nothing out.
 */
namespace Common.Config.Adapters
{
using System.Xml;

using Common.Logging;

public class InMemoryXmlDocumentConfigurationAdapter : XmlDocumentConfigurationAdapterBase
{
	public InMemoryXmlDocumentConfigurationAdapter(XmlDocument doc) : base(doc)
	{
	}

	public InMemoryXmlDocumentConfigurationAdapter(string xml) : base(xml)
	{
	}
	
	protected override void SaveDocument(XmlDocument doc)
	{
		// Do nothing
	}
}
}
