namespace Common.CodeWriters.CodeWriterSections.CSharp
{
	/// <summary>
	/// Namespace footer lines
	/// </summary>
	public class CSharpCodeWriterNameSpacePostfixSection : CSharpCodeWriterSectionBase
	{
		#region Class constants


		/// <summary>
		/// Title of this section
		/// </summary>
		public const string NAME = "Code Writer Namespace Postfix";
		#endregion

		#region Class constructors
		public CSharpCodeWriterNameSpacePostfixSection() : base ( NAME )
		{
		} // end ctor
		#endregion

		#region Section body methods
		/// <summary>
		/// Return the body of this section
		/// </summary>
		/// <returns></returns>
		public override string GetBody()
		{
			// The body always begins with a newline, even when no code is generated.
			string retVal = NL;

			if ( ShouldGenerateCode() )
			{
				// The namespace's closing brace has no indentation; see GetIndentation below.
				retVal += GetIndentation () + "}" + NL;
			} // end if

			return retVal;
		} // end GetBody()
		#endregion

		#region Accessor/mutator methods
		/// <summary>
		/// Namespace braces sit at column zero, so no indentation prefix is added.
		/// </summary>
		protected override string GetIndentation ()
		{
			return "";
		} // end GetIndentation()

		#endregion

	} // end class CSharpCodeWriterNameSpacePostfixSection
} // end namespace
