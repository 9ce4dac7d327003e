/*
 * Holds the fill-by method sections of a generated class, one per table column, and accepts no
 * other kind of child section.
 */
#region usings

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
	public class CSharpCodeWriterFillByMethodsSection : CSharpCodeWriterMethodsSection
    {
		#region constants
		
			public const string NAME = "Code Writer Fill By Methods";
			
		#endregion

		#region methods

			public CSharpCodeWriterFillByMethodsSection() :
						base(NAME)
			{
			}

			/// <summary>
			/// Other section types are logged and dropped, so the list holds only fill-by methods.
			/// </summary>
			public override void Add(ICodeWriterSection obj)
		{
			if (obj is CSharpCodeWriterFillByMethodSection)
			{
				base.Add(obj);
			}
			else
			{
				Logs.Dbg.Log(this, "Add", "The section to be added isn't a CSharpCodeWriterFillByMethodSection, it's a(n) " + HelperClassBase.ShortClassName(obj) + " instead, request ignored");
			}
		}

		public void CreateFillByMethodsFrom(DataColumnCollection columns)
		{
			// Clearing first makes regeneration replace the previous methods.
			Clear();
			CreateDataAdapterCommandsFrom(columns);
			if (columns != null)
			{
				for (int i = 0; i < columns.Count; i++)
				{
					DataColumn column = columns[i];
					Logs.Dbg.Log(column, this, "CreateFillByMethodsFrom", "No column at " + i);
					if (column != null)
					{
						// Each method gets its own column and the collection's first column; with
						// an empty collection the loop never runs, so columns[0] is not read.
						CSharpCodeWriterFillByMethodSection methodsSection = new CSharpCodeWriterFillByMethodSection(column, columns[0]);
						Add(methodsSection);
					}
				}
			}
		}

		protected void CreateDataAdapterCommandsFrom(DataColumnCollection columns)
		{
		}

		#endregion
	}
}
