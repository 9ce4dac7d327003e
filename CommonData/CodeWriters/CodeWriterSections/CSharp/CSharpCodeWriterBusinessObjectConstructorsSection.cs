/*
 * Writes the constructor of a generated business object class. GetBody always starts with a
 * newline. When ShouldGenerateCode allows it, it adds a comment and then an empty constructor that
 * chains to the base. For example, visibility "public" and class "Order" give "public
 * Order(BusinessObjectSet parent, ref DataRow row)", then ": base(parent, ref row)" one level
 * deeper, then "{" and "}".
 */
using System;
using Common.CodeWriters.CodeWriterSections.CSharp;


namespace CommonData.CodeWriters.CodeWriterSections.CSharp
{

	/// <summary>
	/// This section is used to write the constructor of a business object, as its set builds it
	/// </summary>
	public class CSharpCodeWriterBusinessObjectConstructorsSection: CSharpCodeWriterConstructorsSection
	{

		public CSharpCodeWriterBusinessObjectConstructorsSection(string name, string constructorVisibilityPhrase, string className):
			base(name, constructorVisibilityPhrase, className)
		{
		}

		public override string GetBody()
		{
			// The leading newline is returned even when no code is generated.
			string body										= Environment.NewLine;

			if(ShouldGenerateCode())
			{
				body										+= GetCommentaryString(GetIndentation(), "The constructor.");
				body										+= GetIndentation() + GetVisibilityPhrase() + " " + GetClassName() + "(BusinessObjectSet parent, ref DataRow row)" + Environment.NewLine;
				body										+= GetChildIndentation() + ": base(parent, ref row)" + Environment.NewLine;
				body										+= GetIndentation() + "{" + Environment.NewLine;
				body										+= GetIndentation() + "}" + Environment.NewLine;
			}

			return body;
		}

	}

}
