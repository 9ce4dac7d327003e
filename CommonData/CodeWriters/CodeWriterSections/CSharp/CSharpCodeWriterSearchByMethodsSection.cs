using System.Data;
using Common.CodeWriters;
using Common.CodeWriters.CodeWriterSections.CSharp;
using Common.Logging.Logs;
using Common.Util;

namespace CommonData.CodeWriters.CodeWriterSections.CSharp
{
	/// <summary>
	/// A C# implementation of a list of search by methods code writer section.
	/// </summary>
	public class CSharpCodeWriterSearchByMethodsSection : CSharpCodeWriterMethodsSection
	{
		public const string NAME = "Code Writer Search By Methods";

		/// <summary>
		/// Initializes a new instance of the <see cref="CSharpCodeWriterSearchByMethodsSection"/>
		/// class.
		/// </summary>
		public CSharpCodeWriterSearchByMethodsSection() : base(CSharpCodeWriterSearchByMethodsSection.NAME)
		{}

		/// <summary>
		/// Adds the given Code Writer Section to this Code Writer Section.
		/// </summary>
		/// <param name="obj">The Code Writer Section to add to this Code Writer Section.</param>
		public override void Add(ICodeWriterSection obj)
		{
			// Only single search-by method sections are accepted; anything else is logged and
			// dropped rather than thrown.
			if (obj is CSharpCodeWriterSearchByMethodSection)
			{
				base.Add(obj);
			}
			else
			{
				Dbg.Log(this, "Add", "The section to be added isn't a CSharpCodeWriterSearchByMethodSection, it's a(n) " + HelperClassBase.ShortClassName(obj) + " instead, request ignored");
			}
		}

		/// <summary>
		/// Creates code writer search by sections from the given column collection.
		/// </summary>
		/// <param name="columns">The columns to create code writer search by sections from.</param>
		public void CreateSearchByMethodsFrom(DataColumnCollection columns)
		{
			// Clearing first means repeated calls replace the generated methods instead of
			// appending to them.
			this.Clear();
			CreateDataAdapterCommandsFrom(columns);

			// A null collection leaves this section empty after the Clear.
			if (columns != null)
			{
				for (int i=0; i<columns.Count; i++)
				{
					DataColumn dataColumn = columns[i];
					Dbg.Log(dataColumn, this, "CreateSearchByMethodsFrom", "No column at " + i);
					if (dataColumn != null)
					{
						// Every method is built from its own column together with columns[0], so
						// the first column is also paired with itself.
						CSharpCodeWriterSearchByMethodSection searchByMethodSection = new CSharpCodeWriterSearchByMethodSection(dataColumn, columns[0]);
						this.Add(searchByMethodSection);
					}
				}
			}
		}

		protected void CreateDataAdapterCommandsFrom(DataColumnCollection columns)
		{
		}
	}
}
