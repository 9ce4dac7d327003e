namespace Common.BaseClasses
{
	/// <summary>
	/// Handles the reporting of errors - when you don't really know how that error handling should 
	/// be handled - i.e. this isn't coming from a windows app or ASP.NET app - but its just a plain
	/// dll;  so this interface is provided so that any dynamic loading/creating of a dll doesn't
	/// get hung waiting for user input.
	/// </summary>
	public interface IErrorHandler
	{
		/// <summary>
		/// Reports an error
		/// </summary>
		/// <param name="callingObject">The object with the problem</param>
		/// <param name="callingMethod">the method of the object with the problem</param>
		/// <param name="errorString">a string describing the error</param>
		void HandleError(object callingObject, string callingMethod, string errorString);

		/// <summary>
		/// Reports an error
		/// </summary>
		/// <param name="callingObject">The object with the problem</param>
		/// <param name="callingMethod">the method of the object with the problem</param>
		/// <param name="errorString">a string describing the error</param>
		/// <param name="e">the base exception</param>
		void HandleError(object callingObject, string callingMethod, string errorString, System.Exception e);

		/// <summary>
		/// Reports an error
		/// </summary>
		/// <param name="callingObject">The object with the problem</param>
		/// <param name="callingMethod">the method of the object with the problem</param>
		/// <param name="errorString">a string describing the error</param>
		/// <param name="e">the base exception</param>
		/// <param name="objectToDump">the object thought to be the cause of the problem</param>
		/// <param name="nameOfObjectToDump">the name of the object to dump</param>
		void HandleError(object callingObject, string callingMethod, string errorString, System.Exception e, object objectToDump, string nameOfObjectToDump);
	}
}
