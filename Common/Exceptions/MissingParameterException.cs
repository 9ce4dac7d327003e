/*
 * Exception whose message gives the missing parameter's number and the short class name of the
 * caller plus the method name, in the form "Missing parameter number 2  value in
 * <class>.<method>()".
 */
using System;

using Common.Util;

namespace Common.Exceptions
{
	/// <summary>
	/// Summary description for MissingParameterException.
	/// </summary>
	public class MissingParameterException : Exception
	{
		public MissingParameterException(int parameterNumber, object callingObject, string methodName) : base("Missing parameter number " + parameterNumber + 
			"  value in " + HelperClassBase.ShortClassName(callingObject) + "." + methodName + "()")
		{
		}
	}
}
