namespace Common.Util {
	/// <summary>
	/// Helps with commonly used folder/directory tasks
	/// </summary>
	public class DirectoryHelper : HelperClassBase {
		
		/// <summary>
		/// Ensures that the path provided ends with the \ character
		/// </summary>
		/// <param name="path">Path to affect</param>
		/// <returns>Resulting path</returns>
		public static string WithTrailingSlash(string path) {
			// The separator appended is the platform's own, so callers get a backslash or a
			// forward slash depending on where the code runs.
			string retVal = NewString(path);
			
			// Append a trailing slash if we need one
			if (!StringHelper.EndingMatches(retVal, "" + System.IO.Path.DirectorySeparatorChar)) { retVal += System.IO.Path.DirectorySeparatorChar; }
			
			return retVal;
			
		} // End WithTrailingSlash()

		
		/// <summary>
		/// Ensures that the path provided DOES NOT end with the \ character
		/// </summary>
		/// <param name="path">Path to affect</param>
		/// <returns>Resulting path</returns>
		public static string WithoutTrailingSlash(string path) {
			// Loops so that every trailing separator is removed, not only the last one; a path
			// made of nothing but separators comes back empty.
			string retVal = NewString(path);
			
			// Remove any trailing slashes
			while(StringHelper.EndingMatches(retVal, "" + System.IO.Path.DirectorySeparatorChar)) { retVal = retVal.Substring(0, retVal.Length - 1); }
			
			return retVal;
			
		} // End WithoutTrailingSlash()
		
	} // End DirectoryHelper class
} // End namespace
