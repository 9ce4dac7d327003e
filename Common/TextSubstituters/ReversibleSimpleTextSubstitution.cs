/*
 * Wraps the replacement text of a simple substitution in a prefix and suffix so substituted text
 * carries markers around it; the two-argument constructor uses an underscore for both. Both
 * markers are stored and returned through NewString.
 */
using Common.Descriptors;
using Common.Logging;
using Common.Util;

namespace Common.TextSubstituters {
	public class ReversibleSimpleTextSubstitution : SimpleTextSubstitution {
		
		private string m_prefix;
		private string m_suffix;

		//----------   Constructors   ----------

		public ReversibleSimpleTextSubstitution(
				string stringToReplace,
				string stringToReplaceItWith,
				string prefix,
				string suffix) : base(stringToReplace, stringToReplaceItWith, true) {
			SetPrefix(prefix);
			SetSuffix(suffix);
		}
		
		public ReversibleSimpleTextSubstitution(
				string stringToReplace,
				string stringToReplaceItWith) : base(stringToReplace, stringToReplaceItWith, true) {
			SetPrefix("_");
			SetSuffix("_");
		}

		//----------   Methods   ----------	
		
		//*******************
		// ACCESSORS
		
		protected void SetPrefix(string prefix) {
			m_prefix = NewString(prefix);
		}
		
		protected string GetPrefix() {
			return NewString(m_prefix);
		}
		
		protected void SetSuffix(string suffix) {
			m_suffix = NewString(suffix);
		}
		
		protected string GetSuffix() {
			return NewString(m_suffix);
		}

		//*******************
		// OVERRIDDEN METHODS
		
		protected override string GetReplacementString() {
			Logs.Dbg.Log(EmptyObject(GetPrefix() + GetSuffix()), this, "GetReplacementString", "Warning: Both the prefix and the suffix are empty, the substitution may not really be reversible");
			// With the defaults, replacing name with id gives _id_; only the replacement side is
			// wrapped, not the string being searched for.
			return GetPrefix() + StringToReplaceItWith+ GetSuffix();
		}
    }
}
