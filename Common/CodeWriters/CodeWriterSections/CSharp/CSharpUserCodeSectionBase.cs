/*
 * Supplies the C# layout for user-editable code sections: the heading and footing wrap the section
 * name and its begin and end markers at a tab-based indentation. End positions are found by
 * passing the footing and the code to the helper. Subclasses change the layout by overriding
 * GetIndentation, which also shifts the child indentation.
 */
#region Namespaces

#region System Namespaces


#endregion

#region App Namespaces

using Common.CodeWriters.CodeWriterSections.CSharp;
using Common.BaseClasses;
using Common.Util;

#endregion

#endregion

namespace Common.CodeWriters.CodeWriterSections.CSharp
{
	/// <summary>
	/// This represents a C# user defined code section
	/// </summary>
	public class CSharpUserCodeSectionBase : UserSectionBase
	{
		#region Constructors

		public CSharpUserCodeSectionBase( string name )
			: base( name )
		{
		}
		#endregion

		#region Methods

		protected virtual string GetIndentation()
		{
			return "\t\t";
		}

		protected virtual string GetChildIndentation()
		{
			// By default the two tabs of GetIndentation become three here.
			return GetIndentation() + "\t";
		}

		public override string GetHeading()
		{
			return CSharpCodeWriterHelper.GetUserSectionHeading( GetIndentation(),
				GetName(),
				GetBeginningMarker(),
				"This section may be edited by you." );
		}

		public override string GetFooting()
		{
			return CSharpCodeWriterHelper.GetUserSectionFooting( GetIndentation(),
				GetEndingMarker() );
		}

		public override int GetFinalEndPos( string code )
		{
			return CSharpCodeWriterHelper.GetFinalEndPos( GetFooting(),
				code );
		}
		#endregion
	}
}
