/*
 * Generates the text of a parameterless C# constructor that chains to base(). The class name and
 * visibility keyword are stored in two named-value child sections added at construction, so calls
 * to the setters change what later GetBody calls emit.
 */
namespace Common.CodeWriters.CodeWriterSections.CSharp
{
	/// <summary>
	/// Summary description for CSharpCodeWriterConstructorsSection.
	/// </summary>
	public class CSharpCodeWriterConstructorsSection : Common.CodeWriters.CodeWriterSections.CSharp.CSharpCodeWriterSectionBase
	{
		#region Constants
		public new const string BASE_NAME					= "Code Writer Constructors";
		private const string CLASS_NAME						= "ClassName";
		private const string VISIBILITY						= "Visibility";
		#endregion

		#region Construction
		public CSharpCodeWriterConstructorsSection(string name, string constructorVisibilityPhrase, string className) : base(name)
		{
			Add(new CSharpCodeWriterNamedValueSection(CLASS_NAME, className, GetIndentation()));
			Add(new CSharpCodeWriterNamedValueSection(VISIBILITY, constructorVisibilityPhrase, GetIndentation()));
		}
		#endregion

		#region CodeWriterSectionBase Abstract Overrides
		public override string GetBody()
		{
			// Start with something we know we will have
			string strBody = null;
			// null plus NL is just NL, so the body always starts with a newline, and that newline
			// is all that comes back when ShouldGenerateCode is false.
			strBody += Common.BaseClasses.BaseClass.NL;
			if (ShouldGenerateCode())
			{
				// With visibility "public" and class name "Order" this emits "public Order() :
				// base()" followed by an empty brace pair, each line prefixed by the section's
				// indentation.
				strBody += GetIndentation() + GetVisibilityPhrase() + " " + GetClassName() + "() : base()" + Common.BaseClasses.BaseClass.NL;
				strBody += GetIndentation() + "{" + Common.BaseClasses.BaseClass.NL;
				strBody += GetIndentation() + "}" + Common.BaseClasses.BaseClass.NL;
			}
			return strBody;
		}
		#endregion

		#region Gets/Sets
		public string GetClassName()
		{
			return GetNamedValue(CLASS_NAME);
		}

		public void SetClassName(string className)
		{
			SetNamedValue(CLASS_NAME, className);
		}

		public string GetVisibilityPhrase()
		{
			return GetNamedValue(VISIBILITY);
		}

		public void SetVisibilityPhrase(string visibility)
		{
			SetNamedValue(VISIBILITY, visibility);
		}
		#endregion
	}
}
