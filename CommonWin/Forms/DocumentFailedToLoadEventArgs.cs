/*
 * Event data for a document that failed to load. It carries the document's address and whether it
 * was a web page or a local file, plus a flag that handlers can set.
 */
using Common.Util;
using System;

namespace CommonWin.Forms
{
/// <summary>
/// Summary for DocumentFailedToLoadEventArgs.
/// </summary>
public class DocumentFailedToLoadEventArgs : System.EventArgs
{
	private System.Uri   m_uri = null;
	private WebPageOrLocalFile m_documentType = WebPageOrLocalFile.WebPage;
    private bool m_ignoreIt = false;

	public DocumentFailedToLoadEventArgs(System.Uri documentUri, WebPageOrLocalFile documentType)
	{
		m_uri = documentUri;
		m_documentType = documentType;
	}

	public WebPageOrLocalFile DocumentType 
	{ 
		get 
		{ 
			return (m_documentType); 
		} 
	}
	
	public System.Uri URI 
	{ 
		get 
		{ 
			return (m_uri); 
		} 
	}
	
	/// <summary>
	/// Starts false and is the only writable member, so it is how a handler answers back.
	/// </summary>
	public bool IgnoreIt
	{ 
		get 
		{ 
			return (m_ignoreIt); 
		} 
        set
        {
            m_ignoreIt = value;
        }
	}
}
}
