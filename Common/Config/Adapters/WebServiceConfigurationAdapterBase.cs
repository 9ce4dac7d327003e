using System.Web;

namespace Common.Config.Adapters
{
	/// <summary>
	/// Reads config info from a web service, implementing a configuration adapter interface
	/// to make the config data available, based on XML documents.
	/// </summary>
	public abstract class WebServiceConfigurationAdapterBase : XmlDocumentConfigurationAdapterBase
	{
		#region constructors

		public WebServiceConfigurationAdapterBase()
		{
			// This call runs from the base constructor, before any derived constructor body.
			// ReadDocument must not rely on fields that a derived constructor sets.
			ReadDocument();
		}

		#endregion

		#region specific abstract functions that must be implemented by derived classes

		protected abstract void ReadDocument();

		#endregion

		#region Logger support

		public override string Dump(Common.BaseClasses.Indentation indenter, string prefix)
		{
			string strReturn = base.Dump(indenter, prefix);
			indenter.Indent();
			indenter.UnIndent();
			return strReturn;
		}

		#endregion
	}
}
