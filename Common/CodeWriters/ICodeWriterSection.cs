namespace Common.CodeWriters
{
	/// <summary>
	/// Provides an interface of the code sections this object provides
	/// </summary>
	public interface ICodeWriterSection
	{
		/// <summary>
		/// Provides the name of the section
		/// </summary>
		/// <returns>the name of the section</returns>
		string GetName();

		/// <summary>
		/// Provides the code within this code section
		/// </summary>
		/// <returns>the code that this section holds</returns>
		string GetCode();

		/// <summary>
		/// Provides the body within this code section - the actual code of this
		/// section.
		/// </summary>
		/// <returns>The actual body of this section of code</returns>
		string GetBody();

		/// <summary>
		/// Load the code provided into all known classes/sections
		/// </summary>
		/// <param name="code">the code to load into this code writer</param>
		void LoadCode(string code);

		/// <summary>
		/// Retrieves the child sections immediately contained within this class
		/// </summary>
		/// <returns>the sections immediately contained within this class</returns>
		ICodeWriterSection[] GetChildSections();

		/// <summary>
		/// Provides the final character position of this code writer section based upon the original code that was provided to it.
		/// </summary>
		/// <param name="code">the code to evaluate in relation to this class's final end point</param>
		/// <returns>the final character position of this code writer section based upon the original code that was provided to it.</returns>
		int GetFinalEndPos(string code);
	}
}
