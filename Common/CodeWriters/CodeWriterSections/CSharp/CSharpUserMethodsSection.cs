namespace Common.CodeWriters.CodeWriterSections.CSharp
{
	/// <summary>
	/// Summary description for CSharpUserMethodsSection.
	/// </summary>
	public class CSharpUserMethodsSection : CSharpUserCodeSectionBase
	{
		public const string NAME = "User Methods";

		/// <summary>
		/// NAME identifies this section; all of its behaviour comes from the user code base.
		/// </summary>
		public CSharpUserMethodsSection() : base(NAME)
		{
		}
	}
}
