/*
 * Generates the C# source for one property bound to a DataTable column. The column name becomes
 * the property name and its .NET type name becomes the property type. The column name is also
 * stored as a named value, which GetBody and ToString read back. GetBody emits a get/set pair
 * calling HandleGetFieldValue and HandleSetFieldValue with the column name, switching to the
 * DateTime variants for System.DateTime columns.
 */
using System;
using System.Data;

using NamedValuePair = Common.Collections.NameValuePair;
using CodeWriterNamedValueSection = Common.CodeWriters.CodeWriterSections.CodeWriterNamedValueSection;
using CSharpCodeWriterNamedValueSection = Common.CodeWriters.CodeWriterSections.CSharp.CSharpCodeWriterNamedValueSection;
using CSharpCodeWriterPropertySection = Common.CodeWriters.CodeWriterSections.CSharp.CSharpCodeWriterPropertySection;

namespace CommonData.CodeWriters.CodeWriterSections.CSharp
{
	public class CSharpCodeWriterDataColumnPropertySection : CSharpCodeWriterPropertySection
	{
		/// <summary>
		/// DataType.ToString gives the full type name, for example System.Int32, which is the form
		/// GetBody compares against System.DateTime.
		/// </summary>
		public CSharpCodeWriterDataColumnPropertySection(DataColumn column) : base(column.ColumnName, "public", column.DataType.ToString())
		{
			Add(new CSharpCodeWriterNamedValueSection(DATA_COLUMN, column.ColumnName, GetIndentation()));
		}

		#region CodeWriterSection Members

		public override string ToString()
		{
			return GetNamedValue(DATA_COLUMN);
		}

		protected string GetDataColumn()
		{
			return GetNamedValue(DATA_COLUMN);
		}

		/// <summary>
		/// For a DateTime column named Created, the getter line becomes return (System.DateTime)
		/// HandleGetFieldValueDateTime("Created");. When ShouldGenerateCode is false, only a
		/// newline is returned.
		/// </summary>
		public override string GetBody()
		{
			string				section;

			section				= Environment.NewLine;

			if (base.ShouldGenerateCode())
			{
				section			+= GetCommentaryString(GetIndentation(), "The property for the " + GetDataColumn() + " column.",
														(NamedValuePair []) null,
														"The property value.");
				section			+= GetIndentation() + GetVisibilityPhrase() + " " + GetTypeName() + " " + GetPropertyName() + Environment.NewLine;
				section			+= GetIndentation() + "{" + Environment.NewLine;
				section			+= GetChildIndentation() + "get" + Environment.NewLine;
				section			+= GetChildIndentation() + "{" + Environment.NewLine;
				// The extra tab places the statement one level inside the accessor braces, which
				// share the child indentation with the get keyword.
				section			+= GetChildIndentation() + "\treturn (" + GetTypeName() + ") HandleGetFieldValue";

				if (GetTypeName().CompareTo("System.DateTime") == 0)
				{
					section		+= "DateTime";
				}

				section			+= "(\"" + GetDataColumn() + "\");" + Environment.NewLine;
				section			+= GetChildIndentation() + "}" + Environment.NewLine;
				section			+= GetChildIndentation() + "set" + Environment.NewLine;
				section			+= GetChildIndentation() + "{" + Environment.NewLine;
				section			+= GetChildIndentation() + "\tHandleSetFieldValue";

				if (GetTypeName().CompareTo("System.DateTime") == 0)
				{
					section		+= "DateTime";
				}

				section			+= "(\"" + GetDataColumn() + "\", value);" + Environment.NewLine;
				section			+= GetChildIndentation() + "}" + Environment.NewLine;
				section			+= GetIndentation() + "}" + Environment.NewLine;
			}

			return section;
		}
		#endregion

		private const string		DATA_COLUMN						= "DataColumn";
	}
}
