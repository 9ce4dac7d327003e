/*
 * Holds the method sections of generated C# code and renders them as one body. Add accepts an
 * object only when the Dbg check confirms it is a non-null CSharpCodeWriterMethodSection. GetBody
 * then joins each section's GetCode output, with a newline before each, and ends with a newline.
 */
using Common.Collections;
using Common.CodeWriters.CodeWriterSections.CSharp;
using Common.Logging.Logs;
using Common.BaseClasses;

namespace Common.CodeWriters.CodeWriterSections.CSharp
{
	/// <summary>
	/// Collection of CSharpCodeWriterMethodSections
	/// </summary>
	public class CSharpCodeWriterMethodsSection : CSharpCodeWriterSectionCollectionSection
	{ 
		public const string BASE_NAME = "Code Writer Methods" ;

		public CSharpCodeWriterMethodsSection( string name ) : base( name )
		{
		}

		public override void Add(ICodeWriterSection obj)
		{
			if ( Dbg.VerifiedClassTypeAndNonNull( this, "Add", typeof( CSharpCodeWriterMethodSection ), obj, true) )
			{
				base.Add (obj);
			}
		}

		//
		// BaseStaticCollectionSection methods

		public override string GetBody()
		{
			// Starting from null works because string concatenation treats null as empty, so with
			// no sections the body is a single newline.
			string rc = null ;

			for ( int i = 0, n = Count ; i < n ; i++ )
			{
				ICodeWriterSection section = (ICodeWriterSection) this[i] ;

				Dbg.Log( section, this, "GetBody", "No section at " + i ) ;

				if (section != null)
				{
					rc = rc + BaseCollectionBase.NL + section.GetCode() ;
				}
			}

			rc += BaseCollectionBase.NL ;

			return rc ;
		}
	}
}
