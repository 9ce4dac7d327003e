using System.Xml.XPath;

using Common.Util;
using Common.Logging;
using Common.Converter.Values;

namespace Common.CodeWriters.CodeWriterSections.CSharp
{
	/// <summary>
	/// Class that provides the heading and footing for C# code sections.
	/// </summary>
	public abstract class CSharpCodeWriterSectionCollectionSection : CodeWriterSectionCollectionSection
	{
		/// <summary>
		/// Parameter value that indicates whether the current section should generate its code.
		/// </summary>
		private const string GENERATE = "Generate";

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="name">name of the section.</param>
		public CSharpCodeWriterSectionCollectionSection(string name) : base(name)
		{
			Add(new CSharpCodeWriterNamedValueSection(GENERATE, true.ToString(), GetIndentation()));
		}

		/// <summary>
		/// Based on the state of the section, provide whether any code should be generated
		/// for this section.
		/// </summary>
		/// <returns>true if the section should generate code.</returns>
		public bool ShouldGenerateCode()
		{
			bool retval = true; // assume true
			string generate = GetNamedValue(GENERATE);

			Value val = new Value(generate);
			retval = val.AsBool();
			return retval;
		}

		/// <summary>
		/// Set the state of whether this section should generate its code.
		/// </summary>
		/// <param name="shouldGenerate">state indicating if the class should generate code.</param>
		public void SetShouldGenerateCode(bool shouldGenerate)
		{
			SetNamedValue(GENERATE, shouldGenerate.ToString());
		}

		/// <summary>
		/// Returns the heading for this section.
		/// </summary>
		/// <returns>heading that represents the start of this section.</returns>
		public override string GetHeading()
		{
			return CSharpCodeWriterHelper.GetCodeWriterSectionHeading(GetIndentation(), GetName(),
				GetBeginningMarker(), "DO NOT EDIT THIS SECTION!");
		}

		/// <summary>
		/// Returns the footing for this section.
		/// </summary>
		/// <returns>footing that represents the end of this section.</returns>
		public override string GetFooting()
		{
			return CSharpCodeWriterHelper.GetCodeWriterSectionFooting(GetIndentation(), GetEndingMarker());
		}

		/// <summary>
		/// Get the indentation level for this section.
		/// </summary>
		/// <returns>indentation string of tabs.</returns>
		protected override string GetIndentation()
		{
			return "\t\t";
		}

		/// <summary>
		/// Get the indentation level for children of this section.
		/// </summary>
		/// <returns>indentation string of tabs.</returns>
		protected override string GetChildIndentation()
		{
			return GetIndentation() + "\t";
		}
	}
}
