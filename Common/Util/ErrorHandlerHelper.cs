using Common.BaseClasses;
using Common.Logging;

namespace Common.Util
{
	/// <summary>
	/// Summary description for ErrorHandlerHelper.
	/// </summary>
	public class ErrorHandlerHelper : HelperClassBase
	{
		/// <summary>
		/// One handler shared by all callers. It stays null until SetCurrentErrorHandler is called,
		/// and setting it replaces the previous one.
		/// </summary>
		private static IErrorHandler CURRENT_ERROR_HANDLER = null;
		/// <summary>
		/// named current error handler so that it doesn't collide with the function
		/// to which the IFunctionErrorHandler relates.
		/// </summary>
		/// <param name="handler"></param>
		public static void SetCurrentErrorHandler(IErrorHandler handler)
		{
			CURRENT_ERROR_HANDLER = handler;
		}
		/// <summary>
		/// named current error handler so that it doesn't collide with the function
		/// to which the IFunctionErrorHandler relates.
		/// </summary>
		public static IErrorHandler GetCurrentErrorHandler()
		{
			return CURRENT_ERROR_HANDLER;
		}
	}
}
