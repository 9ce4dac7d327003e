namespace Common.CodeWriters.CodeWriterSections.CSharp
{
	/// <summary>
	/// This represents a user defined using section
	/// </summary>
	public class CSharpUserUsingSection : CSharpUserCodeSectionBase
	{
		#region Member fields

		public const string NAME = "USER_USING";
		#endregion

		#region Constructors
		public CSharpUserUsingSection()
			: base( NAME )
		{
		}
		#endregion

		#region Methods
		/// <summary>
		/// Empty, so heading and footing start at column zero and child lines one tab in.
		/// </summary>
		override protected string GetIndentation()
		{
			return "";
		}
		#endregion
	}
}
