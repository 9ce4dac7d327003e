/*
 * Builds the text of one constant declaration for generated C# code. The constructor stores
 * visibility, type, name and value as named child sections, and GetBody joins them into one
 * indented line.
 */
using Common.BaseClasses;

namespace Common.CodeWriters.CodeWriterSections.CSharp
{
	public class CSharpCodeWriterConstantSection : CSharpCodeWriterSectionBase
	{
		private const string VISIBILITY = "Visibility";
		private const string TYPE_NAME = "TypeName";
		private const string CONSTANT_NAME = "Name";
		private const string VALUE = "Value";

		public CSharpCodeWriterConstantSection(string name, string visibilityPhrase, string typeName, string valuePhrase): base(name)
		{
			Add(new CSharpCodeWriterNamedValueSection(VISIBILITY, visibilityPhrase, GetIndentation()));
			Add(new CSharpCodeWriterNamedValueSection(TYPE_NAME, typeName, GetIndentation()));
			Add(new CSharpCodeWriterNamedValueSection(CONSTANT_NAME, name, GetIndentation()));
			Add(new CSharpCodeWriterNamedValueSection(VALUE, valuePhrase, GetIndentation()));
		}

		public override string GetBody()
		{
			// The newline comes first, so a section with generation switched off still gives one
			// empty line.
			string body = NL;
			if (ShouldGenerateCode())
			{
				// For "public", "int", "Max" and "5", the line is two tabs and "public int Max =
				// 5", followed by NL.
				body = body + GetIndentation() +
					GetNamedValue(VISIBILITY) +
					" " +
					GetNamedValue(TYPE_NAME) +
					" " +
					GetName() +
					" = " +
					GetNamedValue(VALUE) +
					NL;
			}
			return body;
		}
	}
}
