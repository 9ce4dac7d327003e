using Common.BaseClasses;

namespace Common.CodeWriters.CodeWriterSections.CSharp
{
	/// <summary>
	/// Provides a using section that knows how it looks and who children are
	/// </summary>
	public class CSharpCodeWriterUsingSection : CSharpCodeWriterSectionBase
	{
		/// <summary>Indicates the name of this code section</summary>
		public const string NAME = "Code Writer Using";

		/// <summary>Initializes a new instance of the CSharpCodeWriterUsingSection class</summary>
		public CSharpCodeWriterUsingSection() : base(NAME)
		{
		}

		/// <summary>The full heading, with a new line before the body of this code section</summary>
		/// <returns>the full heading of this code section</returns>
		public override string GetFullHeading()
		{
			// The extra NL puts a blank line between the heading and its named values and the
			// using lines.
			return base.GetFullHeading() + NL;
		}

		/// <summary>
		/// Provides the indentation of the text of this section
		/// </summary>
		/// <returns>the indentation of the text of this section</returns>
		protected override string GetIndentation()
		{
			// No indentation, so the using directives start at column 0.
			return "";
		}

		/// <summary>Retrieves the UPPERCASE name of this code section which is used by the LoadCode to insure proper loading of code sections</summary>
		/// <returns>the valid name for this section</returns>
		override public string GetHeading()
		{
			// Any heading text, this NL included, must match exactly when a written file is
			// loaded. Changing it stops earlier files from being found.
			return base.GetHeading() + NL;
		}
	}
}
