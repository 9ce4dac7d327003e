/*
 * Describes one text substitution, a string to find and the string to put in its place, keeping
 * both in DescriptorBase storage under two fixed keys rather than in fields. The
 * string-representation constructor leaves reading that text to the base.
 */
using Common.Logging;

namespace Common.Descriptors {
	
	public class TextSubstitutionDescriptor : DescriptorBase {
		
		//----------   Variables   ----------
		
		private const string STRING_TO_REPLACE = "StringToReplace";
		/// <summary>
		/// These key texts name the stored entries, so changing them changes which values GetValue
		/// finds.
		/// </summary>
		private const string STRING_TO_REPLACE_IT_WITH = "StringToReplaceItWith";
		
		
				
		//----------   Constructors   ----------
		
		public TextSubstitutionDescriptor(string stringToReplace, string stringToReplaceItWith) : base() {
			Logs.Dbg.Log(EmptyObject(stringToReplace), this, "Constructor", "No string to replace provided");
			StringToReplace = stringToReplace;
			StringToReplaceItWith = stringToReplaceItWith;
		}
		
		//--------------------
		
		public TextSubstitutionDescriptor() : base() { }
		
		//--------------------
		
		public TextSubstitutionDescriptor(string stringRepresentation) : base(stringRepresentation) { }



		//----------   Accessors   ----------	
		
		public string StringToReplace {
			get {
				return GetValue(STRING_TO_REPLACE);
			}
			set {
				SetValue(STRING_TO_REPLACE, value);
			}
		}
		
		//--------------------
		
		public string StringToReplaceItWith {
			get {
				return GetValue(STRING_TO_REPLACE_IT_WITH);
			}
			set {
				SetValue(STRING_TO_REPLACE_IT_WITH, value);
			}
		}
	}
}
