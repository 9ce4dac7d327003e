/*
 * Writes the opening of a C# namespace block, the namespace line and its brace, and keeps the name
 * in a named-value child section.
 */
namespace Common.CodeWriters.CodeWriterSections.CSharp
{
using Common.BaseClasses;

public class CSharpCodeWriterNameSpacePrefixSection : CSharpCodeWriterSectionBase
{
	public const string NAME = "Code Writer Namespace prefix";

	private const string NAMESPACE = "NameSpace";

	public CSharpCodeWriterNameSpacePrefixSection(string nameSpace) : base(NAME)
	{
		Add(new CSharpCodeWriterNamedValueSection(NAMESPACE, nameSpace, GetIndentation()));
	}

	public string GetNameSpace()
	{
		return GetNamedValue(NAMESPACE);
	}

	public void SetNamespaceName(string nameSpace)
	{
		SetNamedValue(NAMESPACE, nameSpace);
	}

	public override string GetBody()
	{
		// The body always begins with a newline. The namespace line and brace are added only when
		// ShouldGenerateCode allows.
		string code = BaseClass.NL;
		if (ShouldGenerateCode())
		{
			code += GetIndentation() + "namespace " + GetNameSpace() + BaseClass.NL; 
			code += GetIndentation() + "{" + BaseClass.NL; 
		}
		return code;
	}

	/// <summary>
	/// Empty indentation keeps the namespace line at column zero.
	/// </summary>
	protected override string GetIndentation()
	{
		return "";
	}
}
}
