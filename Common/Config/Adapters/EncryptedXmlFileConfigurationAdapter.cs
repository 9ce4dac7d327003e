using System;
using System.Xml;

using Common.Config;
using Common.Util;
using Common.Logging;

namespace Common.Config.Adapters
{
	/// <summary>
	/// Xml File Specialization that handles storing the configuration info as an encrypted xml format.
	/// </summary>
	public class EncryptedXmlFileConfigurationAdapter : XmlFileConfigurationAdapter
	{
		string m_password;

		/// <summary>Initializes a new instance of the EncryptedXmlFileConfigurationAdapter class</summary>
		/// <param name="fullPath">the specific file to read from and store to.</param>
		/// <param name="password">the password to use to encrypt and decrypt this class instance's file.</param>
		public EncryptedXmlFileConfigurationAdapter(Uri fullPath, string password) : base(fullPath.LocalPath)
		{
			Logs.Dbg.Log(EmptyObject(password), this, "Constructor", "No password provided");
			m_password = NewString(password);
			// Runs only after m_password is set, because decrypting the file needs it.
			ReadDocument();
		}

		/// <summary>Handles Initial Reading of the xml file provided</summary>
		protected override void ReadDocument()
		{
			try
			{
				XmlDocument doc = XmlDocumentHelper.ReadEncryptedXmlFile(new Uri(GetFilePath()), m_password);
				SetDocument(doc);
			}
			catch (Exception e)
			{
				// Read failures are logged, not thrown, and the document is not set.
				Logs.FallbackLog.LogExceptionError(this, "ReadDocument", e);
			}
		}

		/// <summary>Handles Initial Writing of the xml file provided</summary>
		/// <param name="doc">the document data to store to the file</param>
		protected override void SaveDocument(XmlDocument doc)
		{
			try
			{
				string path = GetFilePath();
				// new Uri needs an absolute path. A relative one throws, which is then caught and
				// logged.
				Uri uri     = new Uri(GetFilePath());
				// Creates the directory and resets attributes to Normal, so a read-only or hidden
				// file can be overwritten.
				FileHelper.InsureFullPathExists(FileNameHelper.GetPathFrom(path));
				FileHelper.SetAttributes(path, System.IO.FileAttributes.Normal);
				XmlDocumentHelper.WriteEncryptedXmlFile(uri, doc, m_password);
			}
			catch (Exception e)
			{
				// Write failures are logged, not thrown, so a caller cannot tell that the save
				// failed.
				Logs.FallbackLog.LogExceptionError(this, "SaveDocument", e);
			}
		}
	}
}
