/*
 * Collects everything written through the TextWriter interface into one string, which GetString
 * returns.
 */
using System.Text;
using System.IO;
namespace Common.TextWriters
{
	/// <summary>
	/// Summary description for StringWriter.
	/// </summary>
	public class StringTextWriter : TextWriter
	{
		public StringTextWriter()
		{
		}

		public override void Write(char chr)
		{
			// TextWriter's other Write overloads end up calling Write(char), so all text arrives
			// here one character at a time.
			m_string += chr;
		}
		public string GetString()
		{
			return m_string;
		}

		//--------------------------------------------------------------------

		// Members
		// -------

		private string			m_string	= "";

		public override Encoding	Encoding
		{
			get
			{
				// Only reported to callers; characters are kept as .NET strings and never encoded.
				return Encoding.ASCII;
			}
		}
	}
}
