/*
 * Emits the opening of a generated C# class: a summary doc comment, a declaration line with
 * visibility, class name and base class, and the opening brace. The three values are stored as
 * named child sections added in the constructor, and the getters and setters read and write them
 * by name through the base class.
 */
using Common.Util;
using Common.BaseClasses;

namespace Common.CodeWriters.CodeWriterSections.CSharp
{
	/// <summary>
	/// Summary description for CSharpCodeWriterClassPrefixSection.
	/// </summary>
	public class CSharpCodeWriterClassPrefixSection : CSharpCodeWriterSectionBase
	{
		public const string NAME		= "Code Writer Class Prefix";
		private const string CLASS_NAME = "ClassName";
		private const string BASE_CLASS_NAME = "BaseClassName";
		private const string VISIBILITY	= "Visibility";

		/// <summary>
		/// Visibility starts as "public" and can be replaced later with SetVisibilityPhrase.
		/// </summary>
		public CSharpCodeWriterClassPrefixSection(string className, string baseClassName) : 
			base(NAME)
		{
			Add(new CSharpCodeWriterNamedValueSection(CLASS_NAME, className, 
				GetIndentation()));
			Add(new CSharpCodeWriterNamedValueSection(BASE_CLASS_NAME, baseClassName, 
				GetIndentation()));
			Add(new CSharpCodeWriterNamedValueSection(VISIBILITY, "public", 
				GetIndentation()));
		}

		public string GetClassName()
		{
			 return (GetNamedValue(CLASS_NAME));
		}
		
		public void SetClassName(string className)
		{
			SetNamedValue(CLASS_NAME, className);
		}
		
		public string GetBaseClassName()
		{
			return (GetNamedValue(BASE_CLASS_NAME));
		}
		
		public void SetBaseClassName(string baseClassName)
		{
			SetNamedValue(BASE_CLASS_NAME, baseClassName);
		}

		/// <summary>
		/// The result always starts with a newline. The declaration is added only when
		/// ShouldGenerateCode allows it; otherwise the body is just that newline.
		/// </summary>
		public override string GetBody()
		{
			string	ret		= NL;

			if (ShouldGenerateCode())
			{
				ret		+= GetIndentation() + "/// <summary>" + NL;
				ret		+= GetIndentation() + "/// " + GetClassName() +
					" business object set." + NL;
				ret		+= GetIndentation() + "/// </summary>" + NL;

				// For class name Foo, base Bar and the default visibility, this yields a tab
				// followed by "public class Foo : Bar, IEnumerable". IEnumerable is appended
				// whatever the base class is.
				ret		+= GetIndentation() + 
					GetVisibilityPhrase() + " class " +
					GetClassName() + " : " + GetBaseClassName() + ", IEnumerable" + NL;
				ret		+= GetIndentation() + "{" + NL;
			}

			return(ret);
		}

		public string GetVisibilityPhrase()
		{
			return(GetNamedValue(VISIBILITY));
		}

		public void SetVisibilityPhrase(string visibilityPhrase)
		{
			SetNamedValue(VISIBILITY, visibilityPhrase);
		}

		/// <summary>
		/// Fixed at one tab, so every line this section writes has one level of indentation.
		/// </summary>
		protected override string GetIndentation()
		{
			return("\t");
		}
	}
}
