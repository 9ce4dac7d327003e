/*
 * Builds the attributes part of generated C# code by joining each child section's code, one per
 * line, after a leading newline, but only when ShouldGenerateCode allows it.
 */
namespace Common.CodeWriters.CodeWriterSections.CSharp
{
	/// <summary>
	/// Summary description for CSharpCodeWriterAttributesSection.
	/// </summary>
	public class CSharpCodeWriterAttributesSection : CSharpCodeWriterSectionCollectionSection
	{
		public const string NAME = "Code Writer Attributes";

		public CSharpCodeWriterAttributesSection()
			: base( NAME )
		{
		}

		public override string GetBody()
		{
			string returnString = Common.BaseClasses.BaseCollectionBase.NL;

			if ( ShouldGenerateCode() )
			{
				int count = this.Count;
				for ( int j = 0; j < count; j++ )
				{
					ICodeWriterSection section = ( ICodeWriterSection ) this[ j ];
					Common.Logging.Logs.Dbg.Log( section,
													 this,
													 "GetBody",
													 "No section at " + j );
					// Null entries are skipped, so two children where one is null give NL + code +
					// NL.
					if ( section != null )
					{
						returnString += section.GetCode() + Common.BaseClasses.BaseCollectionBase.NL;
					}
				}
			}

			return returnString;
		}
	}
}
