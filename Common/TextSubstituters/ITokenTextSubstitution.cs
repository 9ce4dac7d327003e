namespace Common.TextSubstituters
{
	/// <summary>
	/// Specialization of the IStringSubstitution that identifies a simple token replacement operation
	/// </summary>
	public interface ITokenTextSubstitution : ITextSubstituter
	{
		/// <summary>Retrieves the token being replaced</summary>
		/// <returns>the token being replaced</returns>
		string GetTokenBeingReplaced();

		/// <summary>
		/// Returns the replacement text
		/// </summary>
		/// <returns></returns>
		string GetReplacementText();
	}
}
