namespace Common.CodeWriters.CodeWriterSections.CSharp
{
	/// <summary>
	/// Section to hold the user defined attributes
	/// </summary>
	public class CSharpUserAttributesSection : CSharpUserCodeSectionBase
	{
		#region Class constants
		/// <summary>
		/// Title passed to the base; it is what identifies this user code section.
		/// </summary>
		public const string NAME = "User Attributes";
		#endregion
		#region Class constructors
		public CSharpUserAttributesSection() : base ( NAME )
		{
		} // end ctor
		#endregion

	} // end class CSharpUserAttributesSection
} // end namespace
