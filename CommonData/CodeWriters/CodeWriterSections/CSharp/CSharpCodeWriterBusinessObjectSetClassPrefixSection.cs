using System;
using Common.CodeWriters.CodeWriterSections.CSharp;

namespace CommonData.CodeWriters.CodeWriterSections.CSharp
{
	/// <summary>
	/// A C# implementation of an object set class prefix section.
	/// </summary>
	public class CSharpCodeWriterBusinessObjectSetClassPrefixSection : CSharpCodeWriterClassPrefixSection
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="CSharpCodeWriterBusinessObjectSetClassPrefixSection"/> class.
		/// </summary>
		/// <param name="className">The name of the class.</param>
		/// <param name="baseClassName">The name of the base class.</param>
		public CSharpCodeWriterBusinessObjectSetClassPrefixSection(string className, string baseClassName) : base(className, baseClassName)
		{}

		/// <summary>
		/// Gets the body of the Code Writer Section.
		/// </summary>
		/// <returns>A string containing the body of the Code Writer Section's code.</returns>
		public override string GetBody()
		{
			// The leading newline is returned even when no code is generated, so this section
			// always adds at least one line break to the output.
			string result = Environment.NewLine;

			if (this.ShouldGenerateCode())
			{
				result += this.GetIndentation() + "/// <summary>" + Environment.NewLine;
				result += this.GetIndentation() + "/// " + this.GetClassName() + " business object set." + Environment.NewLine;
				result += this.GetIndentation() + "/// </summary>" + Environment.NewLine;
				result += this.GetIndentation() + "[Serializable()]" + Environment.NewLine;
				result += this.GetIndentation() + "[System.ComponentModel.DesignerCategoryAttribute(\"code\")]" + Environment.NewLine;
				result += this.GetIndentation() + "[System.Diagnostics.DebuggerStepThrough()]" + Environment.NewLine;
				result += this.GetIndentation() + "[System.ComponentModel.ToolboxItem(true)]" + Environment.NewLine;
				// The generated class implements IEnumerable and IEnumerator as well as extending
				// the base class, so the generated file needs those interfaces in scope to
				// compile.
				result += this.GetIndentation() + this.GetVisibilityPhrase() + " class " + this.GetClassName() + " : " + this.GetBaseClassName() + ", IEnumerable, IEnumerator" + Environment.NewLine;
				// The opening brace is left unclosed here, so a later section must emit the
				// matching closing brace for the generated class to compile.
				result += this.GetIndentation() + "{" + Environment.NewLine;
			}

			return result;
		}
	}
}
