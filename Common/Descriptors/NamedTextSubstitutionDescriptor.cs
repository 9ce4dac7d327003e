/*
 * Adds a name to a text substitution descriptor, kept in the same descriptor key-value storage as
 * the find and replace strings but under its own key. ToString returns that name, so lists of
 * these descriptors display by name.
 */
using Common.Logging;

namespace Common.Descriptors {
	
	public class NamedTextSubstitutionDescriptor : TextSubstitutionDescriptor {
		
		//----------   Variables   ----------
		
		private const string NAME = "NameOfSubstitution";
		
		
				
		//----------   Constructors   ----------
		
		public NamedTextSubstitutionDescriptor(string name, string stringToReplace, string stringToReplaceItWith) : base(stringToReplace, stringToReplaceItWith) {
			Logs.Dbg.Log(EmptyObject(name), this, "Constructor", "No name provided");
			// The name is stored after the base constructor has stored both substitution strings.
			Name = name;
		}
		
		//--------------------
		
		protected NamedTextSubstitutionDescriptor() : base() { }
		
		//--------------------
		
		public NamedTextSubstitutionDescriptor(string stringRepresentation) : base(stringRepresentation) { }



		//----------   Accessors   ----------	
		
		public string Name {
			get {
				return GetValue(NAME);
			}
			set {
				SetValue(NAME, value);
			}
		}
		
		
		
		//----------  Overridden methods  ----------
		
		public override string ToString() {
			return Name;
		}
	}
}
