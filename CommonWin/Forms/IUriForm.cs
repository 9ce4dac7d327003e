/*
 * Contract for forms that accept a web page URI, local file URI or document sequence and a title,
 * and that expose three URI prefixes.
 */
using Common.Util;

namespace CommonWin.Forms {
	public interface IUriForm {
		void SetWebPageUriTo(string uri);
		void SetLocalFileUriTo(string uri);
		void SetDocumentSequenceTo(WebPageOrLocalFileSequence sequence);
		void SetTitleTo(string title);
		string GetProductWebPagePrefix();
		string GetWebPagePrefix();
		string GetLocalFilePrefix();
   }
}
