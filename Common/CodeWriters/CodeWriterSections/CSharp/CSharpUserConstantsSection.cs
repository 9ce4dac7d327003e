namespace Common.CodeWriters.CodeWriterSections.CSharp 
{ 
    /// <summary>
    /// Allows for the storage of user constants.
    /// </summary>
    public class CSharpUserConstantsSection : CSharpUserCodeSectionBase
    {
        // Data Members
        public const string NAME = "User Constants";

        // Constructors
        public CSharpUserConstantsSection() : base(NAME)
        {
        }
    }
}
