namespace Common.CodeWriters.CodeWriterSections.CSharp
{
	/// <summary>
	/// Embedded user comments describing the class
	/// </summary>
	public class CSharpUserClassDescriptionSection : CSharpUserCodeSectionBase
	{ 
		public const string NAME = "User Class Description" ;

		public CSharpUserClassDescriptionSection() : base( NAME )
		{
		}

		/// <summary>
		/// Description lines get a single tab of indentation.
		/// </summary>
		protected override string GetIndentation()
		{
			return "\t" ;
		}
	}
}
