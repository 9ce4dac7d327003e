namespace Common.CodeWriters.CodeWriterSections.CSharp
{
	/// <summary>
	/// Section to hold the user defined constructors
	/// </summary>
	public class CSharpUserConstructorsSection : CSharpUserCodeSectionBase
	{
		#region Class constants
		/// <summary>
		/// Title passed to the base; it is what identifies this user code section.
		/// </summary>
		public const string NAME = "User Constructors";
		#endregion
		#region Class constructors
		public CSharpUserConstructorsSection() : base ( NAME )
		{
		} // end ctor
		#endregion
	} // end class CSharpUserConstructorsSection
} // end namespace
