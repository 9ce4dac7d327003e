namespace Common.CodeWriters.CodeWriterSections.CSharp
{
	/// <summary>
	/// This represents the text that occurs after a dynamically
	/// generated CSharp code writer class
	/// </summary>
	public class CSharpCodeWriterClassPostfixSection : CSharpCodeWriterSectionBase
	{
		public const string NAME = "Code Writer Class Postfix";

		public CSharpCodeWriterClassPostfixSection()
			: base( NAME )
		{
		}

		public override string GetBody()
		{
			// At least a newline is always returned; the closing brace is added only when code
			// generation is on.
			string returnString = BaseClasses.BaseClass.NL;

			if ( ShouldGenerateCode() )
			{
				returnString += this.GetIndentation() +
					"}" + BaseClasses.BaseClass.NL;
			}

			return returnString;
		}

		override protected string GetIndentation()
		{
			return "\t";
		}
	}
}
