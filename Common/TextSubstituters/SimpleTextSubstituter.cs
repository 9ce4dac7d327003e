/*
 * Provides a concrete text substituter that adds nothing, accepting its substitutions as an array
 * or a collection and passing either to TextSubstituterBase.
 */
using Common.Descriptors;
using Common.Logging;
using Common.Util;

namespace Common.TextSubstituters {
	public class SimpleTextSubstituter : TextSubstituterBase {

		//----------   Constructors   ----------

		public SimpleTextSubstituter(ITextSubstituter[] substitutions) : base(substitutions) { }
		
		//--------------------
		
		public SimpleTextSubstituter(ITextSubstitutionCollection substitutions) : base(substitutions) { }
    }
}
