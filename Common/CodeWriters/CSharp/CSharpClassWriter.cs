using Common.CodeWriters;
using Common.CodeWriters.CodeWriterSections;
using Common.CodeWriters.CodeWriterSections.CSharp;
using Common.Logging;
namespace Common.CodeWriters.CSharp
{
	/// <summary>
	/// A C# Class Writer class
	/// </summary>
	public class CSharpClassWriter : CodeWriterBase
	{
		/// <summary>
		/// constructor
		/// </summary>
		public CSharpClassWriter() : base
		(
			new ICodeWriterSection[] 
			{
				new CSharpCodeWriterUsingSection(),
				new CSharpUserUsingSection(),

				new CSharpCodeWriterNameSpacePrefixSection("MyNameSpace"),

				new CSharpUserClassDescriptionSection(),
				new CSharpCodeWriterClassPrefixSection("MyClass","MyBaseClass"),

				new CSharpCodeWriterConstantsSection(),
				new CSharpCodeWriterAttributesSection(),

				new CSharpCodeWriterConstructorsSection("Code Writer Constructors","public","MyClass"),
				new CSharpCodeWriterPropertiesSection("Code Writer Properties"),
				new CSharpCodeWriterMethodsSection("Code Writer Methods"),

				new CSharpUserConstantsSection(),
				new CSharpUserAttributesSection(),
				new CSharpUserConstructorsSection(),
				new CSharpUserPropertiesSection(),
				new CSharpUserMethodsSection(),

				new CSharpCodeWriterClassPostfixSection(),
				new CSharpCodeWriterNameSpacePostfixSection()
			}
		)
		{
		}

		/// <summary>
		/// strong constructor
		/// </summary>
		protected CSharpClassWriter(ICodeWriterSection[] sections) : base(sections)
		{
		}

		/// <summary>
		/// set the code writer using section body
		/// </summary>
		protected void SetCodeWriterUsingSectionBody(string bodyText)
		{
			// Only the null check below decides whether the section changes. An empty string still
			// replaces the body, but null leaves it as it is.
			Logs.Dbg.Log(bodyText,this,"SetCodeWriterUsingSectionBody","No body text provided");
			//if we have body text
			if (bodyText != null)
			{
				// A plain cast passes a missing section through as null. It throws if the section
				// under this name is of a different type.
				CSharpCodeWriterUsingSection section = (CSharpCodeWriterUsingSection)GetSectionNamed("Code Writer Using");
				Logs.Dbg.Log(section,this,"SetCodeWriterUsingSectionBody","Section not found");
				//if we have the section
				if (section != null)
				{
					// Unlike SetCodeWriterUsingBody, this path never passes a null body on to the
					// section.
					section.SetBody(bodyText);
				}
			}
		}

		/// <summary>
		/// add a code writer constant
		/// </summary>
		public void AddConstant(string descriptionPhrase,string visibilityPhrase,string typeName,string name,string valuePhrase)
		{
			// If no constants section exists, the new constant is dropped silently. Only the log
			// records that.
			CSharpCodeWriterConstantsSection section = (CSharpCodeWriterConstantsSection)GetSectionNamed("Code Writer Constants");
			Logs.Dbg.Log(section,this,"AddConstant","Couldn't find parent section");
			if (section != null)
			{
				// The description phrase is not handed to the constant section.
				CSharpCodeWriterConstantSection constantSection = new CSharpCodeWriterConstantSection(name,visibilityPhrase,typeName,valuePhrase);
				section.Add(constantSection);
			}
		}

		/// <summary>
		/// add a code writer attribute
		/// </summary>
		public void AddAttribute(string descriptionPhrase, string visibilityPhrase, string typeName, string name, string valuePhrase)
		{
			// If no attributes section exists, the new attribute is dropped silently. Only the log
			// records that.
			CSharpCodeWriterAttributesSection section = (CSharpCodeWriterAttributesSection)GetSectionNamed("Code Writer Attributes");
			Logs.Dbg.Log(section,this,"AddAttribute","Couldn't find parent section");
			if (section != null)
			{
				CSharpCodeWriterAttributeSection attributeSection = new CSharpCodeWriterAttributeSection(name,visibilityPhrase,typeName,valuePhrase);
				section.Add(attributeSection);
			}
		}

		/// <summary>
		/// set the code writer using body
		/// </summary>
		public virtual void SetCodeWriterUsingBody(string body)
		{
			// The body is passed on even when it is null, so a null body reaches SetBody
			// unchanged.
			CSharpCodeWriterUsingSection section = (CSharpCodeWriterUsingSection)GetSectionNamed("Code Writer Using");
			Logs.Dbg.Log(section,this,"SetCodeWriterUsingBody","Couldn't find section");
			if (section != null)
			{
				section.SetBody(body);
			}
		}

		/// <summary>
		/// get the code writer using body
		/// </summary>
		public virtual string GetCodeWriterUsingBody()
		{
			//set up the return value
			string retValue = null;

			// Returns null both when the section is missing and when the section's body is null.
			// Callers cannot tell the two cases apart.
			CSharpCodeWriterUsingSection section = (CSharpCodeWriterUsingSection)GetSectionNamed("Code Writer Using");
			Logs.Dbg.Log(section,this,"GetCodeWriterUsingBody","Couldn't find section");
			if (section != null)
			{
				retValue = section.GetBody();
			}
			
			//return the value
			return retValue;
		}

		/// <summary>
		/// clear all
		/// </summary>
		public virtual void ClearAll()
		{
			// Only these four generated sections are emptied. Constructors, the usings, the
			// namespace and class names, and every user section keep their content.
			ClearCodeWriterConstants();
			ClearCodeWriterAttributes();
			ClearCodeWriterProperties();
			ClearCodeWriterMethods();
		}

		/// <summary>
		/// clear the code writer constants
		/// </summary>
		public virtual void ClearCodeWriterConstants()
		{
			CSharpCodeWriterConstantsSection section = (CSharpCodeWriterConstantsSection)GetSectionNamed("Code Writer Constants");
			Logs.Dbg.Log(section,this,"ClearConstants","Couldn't find section");
			if (section != null)
			{
				section.Clear();
			}
		}

		/// <summary>
		/// add a code writer constant section
		/// </summary>
		public virtual void Add(CSharpCodeWriterConstantSection section)
		{
			// A null section is ignored. A non-null one is also dropped if the constants section
			// cannot be found.
			Logs.Dbg.Log(section,this,"Add","No section provided");
			//if we have a section
			if (section != null)
			{
				//get the section
				CSharpCodeWriterConstantsSection parentSection = (CSharpCodeWriterConstantsSection)GetSectionNamed("Code Writer Constants");
				Logs.Dbg.Log(parentSection,this,"Add","Couldn't find section");
				if (parentSection != null)
				{
					//add the section
					parentSection.Add(section);
				}
			}
		}

		/// <summary>
		/// clear the code writer attributes
		/// </summary>
		public virtual void ClearCodeWriterAttributes()
		{
			CSharpCodeWriterAttributesSection section = (CSharpCodeWriterAttributesSection)GetSectionNamed("Code Writer Attributes");
			Logs.Dbg.Log(section,this,"ClearCodeWriterAttributes","Couldn't find section");
			if (section != null)
			{
				section.Clear();
			}
		}

		/// <summary>
		/// add a code writer attribute section
		/// </summary>
		public virtual void Add(CSharpCodeWriterAttributeSection section)
		{
			// A null section is ignored. A non-null one is also dropped if the attributes section
			// cannot be found.
			Logs.Dbg.Log(section,this,"Add","No section provided");
			//if we have a section
			if (section != null)
			{
				//get the section
				CSharpCodeWriterAttributesSection parentSection = (CSharpCodeWriterAttributesSection)GetSectionNamed("Code Writer Attributes");
				Logs.Dbg.Log(parentSection,this,"Add","Couldn't find section");
				if (parentSection != null)
				{
					//add the section
					parentSection.Add(section);
				}
			}
		}

		/// <summary>
		/// clear the code writer properties
		/// </summary>
		public virtual void ClearCodeWriterProperties()
		{
			CSharpCodeWriterPropertiesSection section = (CSharpCodeWriterPropertiesSection)GetSectionNamed("Code Writer Properties");
			Logs.Dbg.Log(section,this,"ClearCodeWriterProperties","Couldn't find section");
			if (section != null)
			{
				section.Clear();
			}
		}

		/// <summary>
		/// add a code writer property section
		/// </summary>
		public virtual void Add(CSharpCodeWriterPropertySection section)
		{
			// A null section is ignored. A non-null one is also dropped if the properties section
			// cannot be found.
			Logs.Dbg.Log(section,this,"Add","No section provided");
			//if we have a section
			if (section != null)
			{
				//get the section
				CSharpCodeWriterPropertiesSection parentSection = (CSharpCodeWriterPropertiesSection)GetSectionNamed("Code Writer Properties");
				Logs.Dbg.Log(parentSection,this,"Add","Couldn't find section");
				if (parentSection != null)
				{
					//add the section
					parentSection.Add(section);
				}
			}
		}

		/// <summary>
		/// clear the code writer methods
		/// </summary>
		public virtual void ClearCodeWriterMethods()
		{
			CSharpCodeWriterMethodsSection section = (CSharpCodeWriterMethodsSection)GetSectionNamed("Code Writer Methods");
			Logs.Dbg.Log(section,this,"ClearCodeWriterMethods","Couldn't find section");
			if (section != null)
			{
				section.Clear();
			}
		}

		/// <summary>
		/// add a code writer method section
		/// </summary>
		public virtual void Add(CSharpCodeWriterMethodSection section)
		{
			// A null section is ignored. A non-null one is also dropped if the methods section
			// cannot be found.
			Logs.Dbg.Log(section,this,"Add","No section provided");
			//if we have a section
			if (section != null)
			{
				//get the section
				CSharpCodeWriterMethodsSection parentSection = (CSharpCodeWriterMethodsSection)GetSectionNamed("Code Writer Methods");
				Logs.Dbg.Log(parentSection,this,"Add","Couldn't find section");
				if (parentSection != null)
				{
					//add the section
					parentSection.Add(section);
				}
			}
		}

		/// <summary>
		/// get the child sections for a section by name
		/// </summary>
		protected virtual ICodeWriterSection[] GetChildSections(string sectionName)
		{
			//set up the return value
			ICodeWriterSection[] retValue = null;

			// Returns null for a null name or an unknown name. Callers must treat null separately
			// from an empty array.
			Logs.Dbg.Log(sectionName,this,"GetChildSections","No section name provided");
			//if we have a section name
			if (sectionName != null)
			{
				//get the section
				ICodeWriterSection section = GetSectionNamed(sectionName);
				Logs.Dbg.Log(section,this,"GetChildSections","No section found with the name " + sectionName);
				//if we have the section
				if (section != null)
				{
					//get the child sections
					retValue = section.GetChildSections();
				}
			}

			//return the value
			return retValue;
		}

		/// <summary>
		/// get the method sections
		/// </summary>
		public virtual ICodeWriterSection[] GetMethodSections()
		{
			//set up the return value
			ICodeWriterSection[] retValue = null;

			// Returns null if there is no methods section, not an empty array.
			ICodeWriterSection section = (ICodeWriterSection)GetSectionNamed("Code Writer Methods");
			Logs.Dbg.Log(section,this,"GetMethodSections","No methods section found");
			if (section != null)
			{
				retValue = section.GetChildSections();
			}

			//return the value
			return retValue;
		}

		/// <summary>
		/// get the methods section
		/// </summary>
		protected virtual CSharpCodeWriterMethodsSection GetMethodsSection()
		{
			// No null check or log here. A missing section comes back as null, and a section of
			// another type under this name throws.
			return (CSharpCodeWriterMethodsSection)GetSectionNamed("Code Writer Methods");
		}

		/// <summary>
		/// get the properties section
		/// </summary>
		protected virtual CSharpCodeWriterPropertiesSection GetPropertiesSection()
		{
			return (CSharpCodeWriterPropertiesSection)GetSectionNamed("Code Writer Properties");
		}

		/// <summary>
		/// get the property sections
		/// </summary>
		public virtual ICodeWriterSection[] GetPropertySections()
		{
			//set up the return value
			ICodeWriterSection[] retValue = null;

			// Returns null if there is no properties section, not an empty array.
			ICodeWriterSection section = (ICodeWriterSection)GetSectionNamed("Code Writer Properties");
			Logs.Dbg.Log(section,this,"GetPropertySections","No properties section found");
			if (section != null)
			{
				retValue = section.GetChildSections();
			}

			//return the value
			return retValue;
		}

		/// <summary>
		/// get the class prefix section
		/// </summary>
		public virtual CSharpCodeWriterClassPrefixSection GetClassPrefixSection()
		{
			return (CSharpCodeWriterClassPrefixSection)GetSectionNamed("Code Writer Class Prefix");
		}

		/// <summary>
		/// get the class name
		/// </summary>
		public virtual string GetClassName()
		{
			//set up the return value
			string retValue = null;

			// Returns null when the class prefix section is missing, as well as when it holds no
			// name.
			CSharpCodeWriterClassPrefixSection section = GetClassPrefixSection();
			Logs.Dbg.Log(section,this,"GetClassName","Class prefix section not found");
			if (section != null)
			{
				retValue = section.GetClassName();
			}

			//return the value
			return retValue;
		}

		/// <summary>
		/// set the class name
		/// </summary>
		public virtual void SetClassName(string className)
		{
			// The name goes to both the class prefix and the constructors section, so the
			// generated constructors match the class. Each update is done separately, so a missing
			// section does not stop the other.
			CSharpCodeWriterClassPrefixSection section = GetClassPrefixSection();
			if (section != null)
			{
				section.SetClassName(className);
			}

			// GetConstructorsSection returns the interface type, so it is cast back here to reach
			// SetClassName.
			CSharpCodeWriterConstructorsSection ctorSection = (CSharpCodeWriterConstructorsSection)GetConstructorsSection();
			if (ctorSection != null)
			{
				ctorSection.SetClassName(className);
			}
		}

		/// <summary>
		/// set the base class name
		/// </summary>
		public virtual void SetBaseClassName(string className)
		{
			CSharpCodeWriterClassPrefixSection section = GetClassPrefixSection();
			Logs.Dbg.Log(section,this,"SetClassName","Class prefix section not found");
			if (section != null)
			{
				section.SetBaseClassName(className);
			}
		}

		/// <summary>
		/// get the constructors section
		/// </summary>
		public virtual ICodeWriterSection GetConstructorsSection()
		{
			// The concrete type is returned as ICodeWriterSection. Callers needing its methods
			// have to cast it back.
			return (CSharpCodeWriterConstructorsSection)GetSectionNamed("Code Writer Constructors");
		}

		/// <summary>
		/// get the namespace prefix section
		/// </summary>
		public virtual CSharpCodeWriterNameSpacePrefixSection GetNamespacePrefixSection()
		{
			return (CSharpCodeWriterNameSpacePrefixSection)GetSectionNamed("Code Writer Namespace prefix");
		}

		/// <summary>
		/// set the namespace name
		/// </summary>
		public virtual void SetNamespaceName(string namespaceName)
		{
			// Returns without a change if the namespace prefix section is missing.
			CSharpCodeWriterNameSpacePrefixSection section = GetNamespacePrefixSection();
			Logs.Dbg.Log(section,this,"SetClassName","Namespace section not found");
			if (section != null)
			{
				section.SetNamespaceName(namespaceName);
			}
		}
	}
}
