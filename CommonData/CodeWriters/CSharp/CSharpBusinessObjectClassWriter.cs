using System.Data;

using Common.CodeWriters;
using Common.CodeWriters.CSharp;
using Common.CodeWriters.CodeWriterSections;
using Common.CodeWriters.CodeWriterSections.CSharp;
using Common.Logging;

using CommonData.CodeWriters.CodeWriterSections.CSharp;

namespace CommonData.CodeWriters.CSharp
{
	/// <summary>
	/// Summary for CSharpBusinessObjectClassWriter
	/// </summary>
	public class CSharpBusinessObjectClassWriter : CSharpClassWriter
	{
		#region Constructors
		/// <summary>
		/// Initializes a new instance of the CSharpBusinessObjectClassWriter class.
		/// </summary>
		public CSharpBusinessObjectClassWriter() : base(
			new ICodeWriterSection [] 
			{ 
				new CSharpCodeWriterNameSpacePrefixSection("MyNameSpace"), 
				new CSharpUserClassDescriptionSection(), 
				new CSharpCodeWriterClassPrefixSection("MyClass", "MyBaseClass"), 
				new CSharpCodeWriterConstantsSection(), 
				new CSharpCodeWriterAttributesSection(),
				new CSharpCodeWriterBusinessObjectConstructorsSection("Code Writer Constructors", "public", "MyClass"), 
				new CSharpCodeWriterDataColumnPropertiesSection(), 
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
		/// Initializes a new instance of the CSharpBusinessObjectClassWriter class.
		/// </summary>
		protected CSharpBusinessObjectClassWriter(ICodeWriterSection [] sections) : base(sections)
		{			
		}
		#endregion Constructors

		#region Static Method Implementations
		#endregion Static Method Implementations

		#region Method Implementations

		#region CreatePropertiesFrom
		/// <summary>
		/// Creates the properties that exist in the given section.
		/// </summary>
		/// <param name="columns">the columns to create the properties from</param>
		protected void CreatePropertiesFrom(System.Data.DataColumnCollection columns)
		{
			// Fetch our DataColumnPropertiesSection...
			CSharpCodeWriterDataColumnPropertiesSection dataColumnPropertiesSection = GetDataColumnPropertiesSection();
			// The message describes only the missing-section case; execution continues either way
			// and the null check below handles it.
			Logs.Dbg.Log(dataColumnPropertiesSection, this, nameof(CreatePropertiesFrom), "No properties section found");
			// A subclass can supply its own section list through the protected constructor, so
			// this section may be absent; the call then does nothing.
			if (dataColumnPropertiesSection != null)
			{
				// Cleared first so that each call rebuilds the properties from just these columns.
				dataColumnPropertiesSection.Clear();
				dataColumnPropertiesSection.CreatePropertiesFrom(columns);
			}
		}
		#endregion CreatePropertiesFrom

		#region CreateDataSectionsFrom
		/// <summary>
		/// Creates all sections that exist in the given section.
		/// </summary>
		/// <param name="columns">the columns to create the sections from</param>
		public void CreateDataSectionsFrom(System.Data.DataColumnCollection columns)
		{
			// This is just pass-through for the time being...
			CreatePropertiesFrom(columns);
		}
		#endregion CreateDataSectionsFrom

		#region GetDataColumnPropertiesSection
		/// <summary>
		/// Returns the "Code Writer Data Column Properties" section.
		/// </summary>
		/// <returns>The "Code Writer Data Column Properties" section.</returns>
		public CSharpCodeWriterDataColumnPropertiesSection GetDataColumnPropertiesSection()
		{
			// Found by name, so this string must match the name the properties section gives
			// itself. A null lookup yields null, but a section of another type under this name
			// makes the cast throw.
			return (CSharpCodeWriterDataColumnPropertiesSection) GetSectionNamed("Code Writer Data Column Properties");
		}
		#endregion GetDataColumnPropertiesSection

		#region GetDataColumnPropertiesSections
		/// <summary>
		/// Returns all sections listed at the root level in the "Code Writer Data Column Properties" section.
		/// </summary>
		/// <returns>The sections listed at the root level in the "Code Writer Data Column Properties" section.  Will be null, if no "Code Writer Data Column Properties" section exists.</returns>
		public ICodeWriterSection [] GetDataColumnPropertiesSections()
		{
			// Stays null when no properties section exists, so callers can tell that apart from a
			// section with no children.
			ICodeWriterSection [] returnValue = null;

			CSharpCodeWriterDataColumnPropertiesSection dataColumnPropertiesSection = GetDataColumnPropertiesSection();
			Logs.Dbg.Log(dataColumnPropertiesSection, this, nameof(GetDataColumnPropertiesSections), "No parent section found");
			if (dataColumnPropertiesSection != null)
			{
				returnValue = dataColumnPropertiesSection.GetChildSections();
			}

			return returnValue;
		}
		#endregion GetDataColumnPropertiesSections

		#endregion Method Implementations
	}
}
