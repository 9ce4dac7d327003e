/*
 * Holds one string value as a code-writer section's body, so GetBody returns whatever SetValue
 * last stored. LoadCode extracts that value from generated code: the start comes from
 * CSharpCodeWriterHelper using the heading, the end from GetBodyEndPos using the footing, and the
 * text between them becomes the new value.
 */
using Common.Util;
using Common.Logging;

namespace Common.CodeWriters.CodeWriterSections {
	public abstract class CodeWriterNamedValueSection : CodeWriterSectionBase {
		
		private	string	m_value	=	null;

		//----------   Constructors   ----------

		public CodeWriterNamedValueSection(string name, string val) : base(name) {
			SetValue(val);
		}
		

		//----------   Accessors   ----------

		public void SetValue(string val) {
			Logs.Dbg.Log(val, this, "SetValue", "No value provided");
			m_value	=	NewString(val);
		}
		

		public string GetValue() {
			return NewString(m_value);
		}

		//----------   Overridden Methods   ----------

		public override string GetBody() {
			return GetValue();
		}
		
		//--------------------
		
		public override int GetBodyStartPos(string code) {
			return CSharpCodeWriterHelper.GetBodyStartPos(GetHeading(), code);
		}
		
		//--------------------
		
		public override int GetBodyEndPos(string code) {
			return CSharpCodeWriterHelper.GetBodyEndPos(GetFooting(), code);
		}
		
		//--------------------
		
		public override void LoadCode(string code) {
			SetBody(null);
			if (code != null) {
				int	bodyStartPos	=	CSharpCodeWriterHelper.GetBodyStartPos(GetHeading(), code);
				if (bodyStartPos >= 0) {
					int	bodyEndPos	=	GetBodyEndPos(code);
					// A body is taken only when the footing is found at or after the start; for
					// example, start 10 and end 25 yield the 15 characters between them.
					if (bodyEndPos >= 0 && bodyEndPos >= bodyStartPos) {
						string	body	=	code.Substring(bodyStartPos, bodyEndPos - bodyStartPos);
						SetValue(body);
					}
				}
			}
		}
	}
}
