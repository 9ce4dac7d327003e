using Common.Util;
using CommonWin.Forms;

namespace CommonWin.Descriptors {
	/// <summary>
	/// Describes a page a uri form shows (a link button's title and tool tip, the web page
	/// and local file uris and which of them to show first); Configure sets a form to it.
	/// </summary>
	public class UriFormDescriptor {
		private string m_title;
		private string m_toolTipText;
		private UriFormDescriptorType m_descriptorType = UriFormDescriptorType.Simple;
		private WebPageOrLocalFileSequence m_documentSequence = WebPageOrLocalFileSequence.None;
		private string m_localFileUri;
		private string m_webPageUri;

		public UriFormDescriptor() {
		}

		public UriFormDescriptor(string title, string toolTipText, UriFormDescriptorType descriptorType,
			WebPageOrLocalFileSequence documentSequence, string localFileUri, string webPageUri) {
			m_title = title;
			m_toolTipText = toolTipText;
			m_descriptorType = descriptorType;
			m_documentSequence = documentSequence;
			m_localFileUri = localFileUri;
			m_webPageUri = webPageUri;
		}

		public string Title {
			get { return m_title; }
			set { m_title = value; }
		}

		public string ToolTipText {
			get { return m_toolTipText; }
			set { m_toolTipText = value; }
		}

		public UriFormDescriptorType DescriptorType {
			get { return m_descriptorType; }
			set { m_descriptorType = value; }
		}

		public WebPageOrLocalFileSequence DocumentSequence {
			get { return m_documentSequence; }
			set { m_documentSequence = value; }
		}

		public string LocalFileUri {
			get { return m_localFileUri; }
			set { m_localFileUri = value; }
		}

		public string WebPageUri {
			get { return m_webPageUri; }
			set { m_webPageUri = value; }
		}

		/// <summary>
		/// Sets the form to this page; offset uris get the form's prefixes put before them.
		/// </summary>
		public virtual void Configure(IUriForm form) {
			// Locals keep the stored uris unprefixed, so repeated Configure calls never stack
			// prefixes.
			string webPageUri = m_webPageUri, localFileUri = m_localFileUri;
			if (m_descriptorType == UriFormDescriptorType.OffsetFromBaseUri) {
				// For example, prefix "P/" and uri "x" give "P/x". A null uri yields the prefix
				// alone, and Simple descriptors use the uris unchanged.
				webPageUri = form.GetWebPagePrefix() + webPageUri;
				localFileUri = form.GetLocalFilePrefix() + localFileUri;
			}
			else if (m_descriptorType == UriFormDescriptorType.OffsetFromProductUri) {
				webPageUri = form.GetProductWebPagePrefix() + webPageUri;
				// Both offset types share the local file prefix; only the web page prefix differs.
				localFileUri = form.GetLocalFilePrefix() + localFileUri;
			}
			form.SetTitleTo(m_title);
			form.SetWebPageUriTo(webPageUri);
			form.SetLocalFileUriTo(localFileUri);
			form.SetDocumentSequenceTo(m_documentSequence);
		}

		public override string ToString() {
			// Returns the title, which may be null.
			return m_title;
		}
	}
}
