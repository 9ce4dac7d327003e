/*
 * Generates a C# property for each column of a DataTable and a GetEnumerator method that
 * enumerates the property names. CreatePropertiesFrom rebuilds the child sections from the
 * columns, and GetBody joins their code and then appends the enumerator.
 */
#region usings

using System;
using System.Collections;
using System.Data;

using Common.CodeWriters;
using Common.CodeWriters.CodeWriterSections;
using Common.CodeWriters.CodeWriterSections.CSharp;
using Common.CodeWriters.CSharp;
using Common.Logging;
using Common.Util;


#endregion

namespace CommonData.CodeWriters.CodeWriterSections.CSharp
{
	public class CSharpCodeWriterDataColumnPropertiesSection : CSharpCodeWriterPropertiesSection
    {
		#region constants
		
			public const string NAME = "Code Writer Data Column Properties";
			
		#endregion

		#region methods

			public CSharpCodeWriterDataColumnPropertiesSection() :
						base(NAME)
			{
			}

			public void CreatePropertiesFrom(DataColumnCollection columns)
		{
			// Clearing first means repeated calls replace the properties instead of appending; a
			// null collection leaves the section empty.
			Clear();
			if (columns != null)
			{
				for (int i = 0; i < columns.Count; i++)
				{
					DataColumn column = columns[i];
					Logs.Dbg.Log(column, this, "CreatePropertiesFrom", "No column at " + i);
					if (column != null)
					{
						CSharpCodeWriterDataColumnPropertySection propertySection = new CSharpCodeWriterDataColumnPropertySection(column);
						Add(propertySection);
					}
				}
			}
		}

		public override string GetBody()
		{
			string strBody = null;
			// Properties Id and Name give new String[] { "Id", "Name" }; with no properties the
			// array literal is empty.
			string strList = "new String[] { ";
			int count = Count;
			for (int i = 0; i < count; i++)
			{
				CSharpCodeWriterPropertySection propertySection = (CSharpCodeWriterPropertySection) this[i];
				Logs.Dbg.Log(propertySection, this, "GetBody", "No section at " + i);
				if (propertySection != null)
				{
					strBody += Environment.NewLine + propertySection.GetCode();
					if (i > 0)
					{
						strList += ", ";
					}
					strList += "\"" + propertySection.GetPropertyName() + "\"";
				}
			}
			strList += " }";
			// The enumerator method is emitted even when there are no properties.
			strBody += Environment.NewLine;
			strBody += GetCommentaryString(GetIndentation(), "The enumerator for the property names.");
			strBody += GetIndentation() + "public IEnumerator GetEnumerator()" + Environment.NewLine;
			strBody += GetIndentation() + "{" + Environment.NewLine;
			strBody += GetChildIndentation() + "return new EnumeratorBase(" + strList + ");" + Environment.NewLine;
			strBody += GetIndentation() + "}" + Environment.NewLine;
			return strBody;
		}

		#endregion
	}
}
