namespace Common.Readers {
	using System.IO;
	using Common.Collections;
	using Common.Logging;
	using Common.BaseClasses;

	/// <summary>
	/// Encapsulates a base class reader to a file.
	/// A potential call structure for this class is:
	///		1) Construct with a file path
	///		2) OpenStream()
	///		3) AdvanceByChars(n)*
	///     4) GetNextWords(n)*
	///		5) CloseStream()		
	/// </summary>
	public class FileReaderBase : StreamStringReaderBase {
		/// <summary>
		/// Construction
		/// </summary>
		public FileReaderBase(string filePath) {
			Logs.Dbg.Log(filePath, this, "Constructor", "No file/path provided");
			m_filePath = NewString(filePath);
		}

		/// <summary>
		/// Hook event before the streamer is opened
		/// Return false to cancel the open; return true to allow the open to become fulfilled
		/// </summary>
		protected override bool OnAboutToOpenStream()  { 
			// A missing file is created empty first, so opening it yields an empty stream instead
			// of failing on the missing path.
			if (!File.Exists(m_filePath)) {
				FileStream stream = File.Create(m_filePath);
				// The created stream is closed before StreamReader opens the same path, so the
				// file is not still held open.
				stream.Close();
			}
			SetReader(new StreamReader(m_filePath));
			return true; 
		}

		
		// Holds the file path
		private string m_filePath; 
	}
}
