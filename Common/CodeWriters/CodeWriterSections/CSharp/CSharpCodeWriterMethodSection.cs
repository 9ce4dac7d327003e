namespace Common.CodeWriters.CodeWriterSections.CSharp
{
	/// <summary>
	/// Provides a method section that knows how it looks and who children are
	/// </summary>
	public class CSharpCodeWriterMethodSection : CSharpCodeWriterSectionBase
	{
		private const string VISIBILITY  = "Visibility";
		private const string TYPE_NAME   = "TypeName";
		private const string METHOD_NAME = "Name";

		/// <summary>Initializes a new instance of the CSharpCodeWriterMethodSection class</summary>
		public CSharpCodeWriterMethodSection(string name, string visibilityPhrase, string typeName, string methodName, bool generate) : base(name)
		{
			Add(new CSharpCodeWriterNamedValueSection(VISIBILITY,  visibilityPhrase, GetIndentation()));
			Add(new CSharpCodeWriterNamedValueSection(TYPE_NAME,   typeName,         GetIndentation()));
			Add(new CSharpCodeWriterNamedValueSection(METHOD_NAME, methodName,       GetIndentation()));
			// Runs after the named values are added. SetNamedValue changes only entries that
			// already exist, so the flag takes effect only if a generate entry was added during
			// base construction.
			SetShouldGenerateCode(generate);
		}

		/// <summary>
		/// Provides/States the visibility phrase
		/// </summary>
		public string GetVisibilityPhrase()
		{
			return GetNamedValue(VISIBILITY);
		}

		/// <summary>
		/// Provides/States the visibility phrase
		/// </summary>
		public void SetVisibilityPhrase(string visibilityPhrase)
		{
			SetNamedValue(VISIBILITY, visibilityPhrase);
		}

		/// <summary>
		/// Provides the type name
		/// </summary>
		protected string GetTypeName()
		{
			return GetNamedValue(TYPE_NAME);
		}

		/// <summary>
		/// Provides the body from the values given
		/// </summary>
		public override string GetBody()
		{
			// When generation is off, the body is a single NL.
			string ret = NL;

			if (ShouldGenerateCode())
			{
				// A stub with no parameters and an empty body. "public", "void" and "Run" give
				// "public void Run()" and an empty pair of braces, each line prefixed by
				// GetIndentation.
				ret = NL + GetIndentation() + GetVisibilityPhrase() + " " + GetTypeName() + " " + GetMethodName() + "()" + NL;
				ret = ret + GetIndentation() + "{" + NL;
				ret = ret + GetIndentation() + "}" + NL;
			}
			return ret;
		}

		/// <summary>
		/// sets the method name
		/// </summary>
		/// <param name="methodName"></param>
		public void SetMethodName(string methodName)
		{
			SetNamedValue(METHOD_NAME, methodName);
		}

		/// <summary>
		/// gets the method name
		/// </summary>
		public string GetMethodName()
		{
			return GetNamedValue(METHOD_NAME);
		}

		/// <summary>
		/// returns the name of the method
		/// </summary>
		public override string ToString()
		{
			// Gives the method-name value, not the section name passed to the constructor, and
			// null if that value is null.
			return GetMethodName();
		}
	}
}
