namespace Common.TextSubstituters
{
	/// <summary>
	/// Defines the basic interface for all text substituters
	/// </summary>
	public interface ITextSubstituter
	{
		/// <summary>
		/// Provides a textual description of this substituter
		/// </summary>
		/// <returns>textual description of this substituter</returns>
		string GetDescription();

		/// <summary>
		/// Accepts text and provides text with all substitutions performed
		/// </summary>
		/// <returns>string with substitutions performed if any</returns>
		string ReplaceValues(string src);

		/// <summary>
		/// Indicates whether this implementation of the ITextSubstituter interface 
		/// should restore its resulting substituted text back into the original format
		/// </summary>
		/// <returns>true if the implementation should restore the original text, false otherwise</returns>
		bool CanRestoreValues();

		/// <summary>
		/// This implementation is optional and not required - as each implementation provides a
		/// different method of parsing the text - this is used to utilize the methods of each implementation
		/// to restore the text to its original state.
		/// </summary>
		/// <param name="src">the source text to restore</param>
		/// <returns>the restored text - in 'template' form before the substitutions replaced the values</returns>
		string RestoreValues(string src);
	}
}
