/*
 * Declares a C# user-code section named "User Properties", the same text held in NAME.
 */
namespace Common.CodeWriters.CodeWriterSections.CSharp {
    public class CSharpUserPropertiesSection : CSharpUserCodeSectionBase {

        public const string NAME = "User Properties";

    	public CSharpUserPropertiesSection() : base("User Properties") { }
    }
}
