/*
 * Configures a C# class writer whose sections emit a business object set class, and fills those
 * sections from a table's column list and connection details. Each helper looks a section up by
 * its name string, casts it to the expected section type and forwards the call, doing nothing when
 * the section is absent. CreateDataSectionsFrom is the main entry: it builds the fill-by methods
 * and data adapter command overrides, passes the columns to the business object collection
 * section, and pushes the table name and connection type into the constructors section. The
 * setters for business object name, key field, change date field and table name overwrite the
 * values the constructors section was created with.
 */
#region usings

using System;
using System.Data;

using Common.CodeWriters;
using Common.CodeWriters.CodeWriterSections.CSharp;
using Common.CodeWriters.CSharp;
using Common.Logging;
using Common.Util;


using CommonData.CodeWriters.CodeWriterSections.CSharp;
using CommonData.Util;

#endregion

namespace CommonData.CodeWriters.CSharp
{
	public class CSharpBusinessObjectSetClassWriter : CSharpClassWriter
    {
		#region methods

			/// <summary>
			/// Sections are listed as usings, business object class, namespace and class openings,
			/// constructors, collection, fill-by and adapter command methods, user sections, then
			/// the closing class and namespace. The constructors section starts with
			/// ConnectionType.Unknown and fixed names that the setters and CreateDataSectionsFrom
			/// replace.
			/// </summary>
			public CSharpBusinessObjectSetClassWriter() : 
						base (new ICodeWriterSection[] 
						{
							new CSharpCodeWriterUsingSection(),
							new CSharpUserUsingSection(),
							new CSharpCodeWriterBusinessObjectClassSection(),
							new CSharpCodeWriterNameSpacePrefixSection("MyNameSpace"),
							new CSharpUserClassDescriptionSection(),
							new CSharpCodeWriterBusinessObjectSetClassPrefixSection("MyClass", "MyBaseClass"),
							new CSharpCodeWriterBusinessObjectSetConstructorsSection("public", "MyClass",
																ConnectionType.Unknown,
																"MyConnectionString", "MyTableName",
																"MyPrimaryKeyFieldName", "MyChangeDateTimeFieldName", false,
																"MyBusinessObjectClass", true),
							new CSharpCodeWriterBusinessObjectSetBusinessObjectCollectionSection(),
							new CSharpCodeWriterFillByMethodsSection(),
							new CSharpCodeWriterDataAdapterCommandOverrideMethodsSection(),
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
			/// Lets a subclass supply its own section list; the name-based lookups below then find
			/// only the sections it includes.
			/// </summary>
			protected CSharpBusinessObjectSetClassWriter(ICodeWriterSection[] sections) : base(sections)
			{
			}

			protected void CreateFillByMethodsFrom(DataColumnCollection columns)
		{
			CSharpCodeWriterFillByMethodsSection section = GetFillByMethodsSection();
			Logs.Dbg.Log(section, this, "CreateFillByMethodsFrom", "No methods section found");
			if (section != null)
			{
				section.CreateFillByMethodsFrom(columns);
			}
		}

		protected void SetBusinessObjectCollectionColumnData(DataColumnCollection columns)
		{
			// Direct cast: a section registered under this name with another type throws
			// InvalidCastException instead of being skipped.
			CSharpCodeWriterBusinessObjectSetBusinessObjectCollectionSection section = (CSharpCodeWriterBusinessObjectSetBusinessObjectCollectionSection) GetSectionNamed("Code Writer Business Object Collection");
			Logs.Dbg.Log(section, this, "SetBusinessObjectCollectionColumnData", "Section Not Found");
			if (section != null)
			{
				section.SetColumnData(columns);
			}
		}

		/// <summary>
		/// For a table with columns Id and Name, this creates two fill-by methods, the adapter
		/// command overrides for that table, and the collection's column data, then sets the
		/// constructors section's table name and connection type.
		/// </summary>
		public void CreateDataSectionsFrom(ConnectionType connectionType, string connectionString, string tableName, DataColumnCollection columns)
		{
			CreateFillByMethodsFrom(columns);
			CreateDataAdapterCommandOverrideMethodsFrom(connectionType, connectionString, tableName);
			SetBusinessObjectCollectionColumnData(columns);
			SetTableName(tableName);
			CSharpCodeWriterBusinessObjectSetConstructorsSection section = (CSharpCodeWriterBusinessObjectSetConstructorsSection) GetConstructorsSection();
			Logs.Dbg.Log(section, this, "CreateDataSectionsFrom", "No constructors section found");
			if (section != null)
			{
				section.SetConnectionType(connectionType);
			}
		}

		/// <summary>
		/// Nothing is generated unless both the connection string and the table name are non-null;
		/// otherwise the section keeps whatever methods it already had.
		/// </summary>
		protected void CreateDataAdapterCommandOverrideMethodsFrom(ConnectionType connectionType, string connectionString, string tableName)
		{
			Logs.Dbg.Log(connectionString, this, "CreateDataAdapterCommandOverrideMethodsFrom", "No connection string provided");
			if (connectionString != null)
			{
				Logs.Dbg.Log(tableName, this, "CreateDataAdapterCommandOverrideMethodsFrom", "No table name provided");
				if (tableName != null)
				{
					CSharpCodeWriterDataAdapterCommandOverrideMethodsSection section = GetDataAdapterCommandOverrideMethodsSection();
					Logs.Dbg.Log(section, this, "CreateDataAdapterCommandOverrideMethodsFrom", "No methods section found");
					if (section != null)
					{
						section.CreateMethodsFrom(connectionType, connectionString, tableName);
					}
				}
			}
		}

		/// <summary>
		/// The name matches CSharpCodeWriterFillByMethodsSection.NAME, the name that section passes
		/// to its base constructor.
		/// </summary>
		public CSharpCodeWriterFillByMethodsSection GetFillByMethodsSection()
		{
			return (CSharpCodeWriterFillByMethodsSection) GetSectionNamed("Code Writer Fill By Methods");
		}

		/// <summary>
		/// Returns the per-column fill-by method sections, or null when the parent section is
		/// absent.
		/// </summary>
		public ICodeWriterSection[] GetFillByMethodSections()
		{
			ICodeWriterSection[] sections = null;
			CSharpCodeWriterFillByMethodsSection parentSection = GetFillByMethodsSection();
			Logs.Dbg.Log(parentSection, this, "GetFillByMethodSections", "Parent section not found");
			if (parentSection != null)
			{
				sections = parentSection.GetChildSections();
			}
			return sections;
		}

		public CSharpCodeWriterDataAdapterCommandOverrideMethodsSection GetDataAdapterCommandOverrideMethodsSection()
		{
			return (CSharpCodeWriterDataAdapterCommandOverrideMethodsSection) GetSectionNamed("Code Writer Data Adapter Command Override Methods");
		}

		public ICodeWriterSection[] GetDataAdapterCommandOverrideMethodSections()
		{
			ICodeWriterSection[] sections = null;
			CSharpCodeWriterDataAdapterCommandOverrideMethodsSection parentSection = GetDataAdapterCommandOverrideMethodsSection();
			Logs.Dbg.Log(parentSection, this, "GetFillByMethodSections", "Parent section not found");
			if (parentSection != null)
			{
				sections = parentSection.GetChildSections();
			}
			return sections;
		}

		/// <summary>
		/// Returns the untyped section; the callers here cast it to
		/// CSharpCodeWriterBusinessObjectSetConstructorsSection.
		/// </summary>
		public override ICodeWriterSection GetConstructorsSection()
		{
			return GetSectionNamed("Code Writer Constructors");
		}

		/// <summary>
		/// Writes the name to both the constructors section and the collection section, so the
		/// generated class refers to one business object type in both places; a null name changes
		/// neither.
		/// </summary>
		public virtual void SetBusinessObjectName(string name)
		{
			Logs.Dbg.Log(name, this, "SetBusinessObjectName", "No name provided");
			if (name != null)
			{
				CSharpCodeWriterBusinessObjectSetConstructorsSection constructorsSection = (CSharpCodeWriterBusinessObjectSetConstructorsSection) GetConstructorsSection();
				Logs.Dbg.Log(constructorsSection, this, "SetBusinessObjectName", "Business object set constructors section not found");
				if (constructorsSection != null)
				{
					constructorsSection.SetTypeOfBusinessObjectHeld(name);
				}
				
				CSharpCodeWriterBusinessObjectSetBusinessObjectCollectionSection businessObjectCollectionSection = (CSharpCodeWriterBusinessObjectSetBusinessObjectCollectionSection) GetSectionNamed("Code Writer Business Object Collection");
				Logs.Dbg.Log(businessObjectCollectionSection, this, "SetBusinessObjectName", "Business object collection section not found");
				if (businessObjectCollectionSection != null)
				{
					businessObjectCollectionSection.SetBusinessObjectName(name);
				}
			}
		}

		/// <summary>
		/// Reads the name back from the collection section only, and returns null when that section
		/// is absent.
		/// </summary>
		public string GetBusinessObjectName()
		{
			string bizName = null;
			CSharpCodeWriterBusinessObjectSetBusinessObjectCollectionSection businessObjectCollectionSection = (CSharpCodeWriterBusinessObjectSetBusinessObjectCollectionSection) GetSectionNamed("Code Writer Business Object Collection");
			Logs.Dbg.Log(businessObjectCollectionSection, this, "GetBusinessObjectName", "Section not found");
			if (businessObjectCollectionSection != null)
			{
				return businessObjectCollectionSection.GetBusinessObjectName();
			}
			return bizName;
		}

		public virtual CSharpCodeWriterBusinessObjectClassSection GetBusinessObjectClassSection()
		{
			return (CSharpCodeWriterBusinessObjectClassSection) GetSectionNamed("Code Writer Business Object Class");
		}

		/// <summary>
		/// Unlike SetBusinessObjectName, a null name is passed on to the section unchecked.
		/// </summary>
		public virtual void SetPrimaryKeyFieldName(string name)
		{
			CSharpCodeWriterBusinessObjectSetConstructorsSection section = (CSharpCodeWriterBusinessObjectSetConstructorsSection) GetConstructorsSection();
			Logs.Dbg.Log(section, this, "SetPrimaryKeyFieldName", "No constructors section found");
			if (section != null)
			{
				section.SetPrimaryKeyFieldName(name);
			}
		}

		public virtual void SetChangeDateTimeFieldName(string name)
		{
			CSharpCodeWriterBusinessObjectSetConstructorsSection section = (CSharpCodeWriterBusinessObjectSetConstructorsSection) GetConstructorsSection();
			Logs.Dbg.Log(section, this, "SetChangeDateTimeFieldName", "No constructors section found");
			if (section != null)
			{
				section.SetChangeDateTimeFieldName(name);
			}
		}

		/// <summary>
		/// Also called by CreateDataSectionsFrom with the same table name used for the adapter
		/// commands.
		/// </summary>
		public virtual void SetTableName(string tableName)
		{
			CSharpCodeWriterBusinessObjectSetConstructorsSection section = (CSharpCodeWriterBusinessObjectSetConstructorsSection) GetConstructorsSection();
			Logs.Dbg.Log(section, this, "SetTableName", "No constructors section found");
			if (section != null)
			{
				section.SetTableName(tableName);
			}
		}

		#endregion
	}
}
