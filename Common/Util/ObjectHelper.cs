/*
 * Calls methods through reflection, either by name or by MethodInfo, and each path narrows down to
 * Invoke(object, MethodInfo, object[]). Name lookups use the given BindingFlags, optionally with
 * exact parameter types, and default to public and non-public instance methods. A missing target,
 * name or method is logged and gives null. An exception thrown by the invoked method is logged
 * with the call's details and rethrown unwrapped, unless an InvokeWithoutExceptions overload
 * catches it and logs it instead.
 */
using System;
using System.Reflection;
using Common.Logging;
using Common.Converter.Values;

namespace Common.Util
{
	/// <summary>
	/// Summary description for ObjectHelper.
	/// </summary>
	public class ObjectHelper : HelperClassBase
	{
		#region Invoke ...
		#region No Specific Target Method Type
		// --- Method with a name ---
		public static object Invoke( object objHoldingMethod, string nameOfMethod, object[] parameterValues )
		{
			// Static methods are not found with these flags, because BindingFlags.Static is
			// absent.
			return ObjectHelper.Invoke( objHoldingMethod, nameOfMethod, parameterValues, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic );
		}
		#endregion No Specific Target Method Type
		#region Specific Target Method Type
		public static object Invoke( object objHoldingMethod, string nameOfMethod, Type[] specificTypes, object[] parameterValues )
		{
			// These are the same default flags as above, but the lookup also matches the exact
			// parameter types.
			return ObjectHelper.Invoke( objHoldingMethod, nameOfMethod, specificTypes, parameterValues, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic );
		}
		#endregion Specific Target Method Type
		#region uilt
		/// <summary>
		/// Two nulls count as equal and one null as unequal; otherwise object1's Equals decides, so
		/// an Equals that is not symmetric can give an answer that depends on argument order.
		/// </summary>
		public static bool ObjectsAreEqual( object object1, object object2 )
		{
			bool result = false;

			if ( object1 != null )
			{
				if ( object2 != null )
					result = object1.Equals( object2 );
			}
			else if ( object2 == null )
				result = true;

			return result;
		}

		public static object Invoke( object objHoldingMethod, MethodInfo methodInfo, object[] parameterValues )
		{
			// null is returned both when the invoked method returns null or is void and when the
			// target or MethodInfo is missing.
			object result = null;

			if ( objHoldingMethod != null )
			{
				if ( methodInfo != null )
				{
					try
					{
						if ( methodInfo != null )
						{
							// Reflection wraps any exception from the invoked method in
							// TargetInvocationException; a parameter count or type mismatch raises
							// other exceptions that pass straight out.
							result = methodInfo.Invoke( objHoldingMethod, parameterValues );
						}
						else
							Logs.Dbg.Log( "ObjectHelper", "Invoke", "No methodInfo provided" );
					}

					catch ( TargetInvocationException ex )
					{
						//--- Try the inner exception if there is one (usually a method that's invoked indirectly) ---
						Logs.Dbg.Log( "ObjectHelper", "Invoke", "An exception error (" + ex.InnerException.Message + ") occurred:" );
						// Each Indent is paired with an UnIndent before the rethrow, so the shared
						// debug log's depth is restored.
						Logs.Dbg.Indent();
						Logs.Dbg.Log( "ObjectHelper", "Invoke", "...while trying to invoke the '" + ShortClassName( objHoldingMethod ) + "." + methodInfo.Name + "' method with the following parameters:" );
						Logs.Dbg.Indent();
						Logs.Dbg.LogDump( "ObjectHelper", "Invoke", TypeHelper.GetTypeArrayFrom( parameterValues ) );
						Logs.Dbg.UnIndent();
						Logs.Dbg.Log( "ObjectHelper", "Invoke", "...the MethodInfo it was being invoked upon follows:" );
						Logs.Dbg.Indent();
						Logs.Dbg.LogDump( "ObjectHelper", "Invoke", methodInfo );
						Logs.Dbg.UnIndent();
						Logs.Dbg.UnIndent();
						// Rethrowing the inner exception gives callers the invoked method's own
						// exception type, but its stack trace is reset to this point.
						throw ex.InnerException;
					}
				}
				else
					Logs.Dbg.Log( "ObjectHelper", "Invoke", "No method info provided" );
			}
			else
				Logs.Dbg.Log( "ObjectHelper", "Invoke", "No object holding the method provided" );

			return result;
		}

		public static object Invoke( object objHoldingMethod, string nameOfMethod, object[] parameterValues, BindingFlags bindingFlags )
		{
			object result = null;

			if ( objHoldingMethod != null )
			{
				Type objHoldingMethodType = null;
				MethodInfo methodInfo = null;

				if ( nameOfMethod != null )
				{
					objHoldingMethodType = objHoldingMethod.GetType();
					// A lookup by name alone throws AmbiguousMatchException when several overloads
					// match; that exception is not caught here, so overloaded methods need the
					// Type[] overload.
					methodInfo = objHoldingMethodType.GetMethod( nameOfMethod, bindingFlags );

					if ( methodInfo != null )
					{
						result = ObjectHelper.Invoke( objHoldingMethod, methodInfo, parameterValues );
					}
					else
					{
						Logs.Dbg.Log( "ObjectHelper", "Invoke", "No method info found for:" );
						Logs.Dbg.Indent();
						// The failed call is described by its argument values' runtime types, so a
						// null argument shows as null.
						Logs.Dbg.Log( "ObjectHelper", "Invoke", GetMethodDescription( objHoldingMethod, nameOfMethod, parameterValues ) );
						Logs.Dbg.UnIndent();
					}
				}
				else
					Logs.Dbg.Log( "ObjectHelper", "Invoke", "No method name provided" );
			}
			else
				Logs.Dbg.Log( "ObjectHelper", "Invoke", "No object holding the method provided" );

			return result;
		}

		/// <summary>
		/// The text is built as Holder.Method(A, B): the holder's short class name or [null], then
		/// each argument's short class name or null, separated by commas.
		/// </summary>
		protected static string GetMethodDescription( object objHoldingMethod, string methodName, object[] parameterValues )
		{
			string result = "";

			//--- Class and Method Name ---
			if ( objHoldingMethod != null )
				result += ShortClassName( objHoldingMethod );
			else
				result += "[null]";
			result += ".";
			result += methodName + "(";

			//--- Parameters ---
			if ( !EmptyArray( parameterValues ) )
			{
				int count = parameterValues.Length;
				for ( int i = 0; i < count; i++ )
				{
					// A separator goes before each parameter except the first, so three values
					// give "A, B, C" and an empty or null array gives "()".
					if ( i != 0 )
						result += ", ";

					object parameterValue = parameterValues[i];

					if ( parameterValue != null )
						result += ShortClassName( parameterValue );
					else
						result += "null";
				}
			}

			result += ")";

			return result;
		}
		/// <summary>
		/// This uses the same layout as the object[] form but names the requested parameter types,
		/// for lookups made by signature.
		/// </summary>
		protected static string GetMethodDescription( object objHoldingMethod, string methodName, Type[] parameterValues )
		{
			string result = "";

			//--- Class and Method Name ---
			if ( objHoldingMethod != null )
				result += ShortClassName( objHoldingMethod );
			else
				result += "[null]";
			result += ".";
			result += methodName + "(";

			//--- Parameters ---
			if ( !EmptyArray( parameterValues ) )
			{
				int count = parameterValues.Length;
				for ( int i = 0; i < count; i++ )
				{
					if ( i != 0 )
						result += ", ";

					Type parameterValue = parameterValues[i];

					if ( parameterValue != null )
						result += TypeHelper.ShortSafeTypeName( parameterValue );
					else
						result += "null";
				}
			}

			result += ")";

			return result;
		}

		/// <summary>
		/// The lookup is the same as in the name-only Invoke, but a lookup error or an exception
		/// from the invoked method is caught and logged, and the result stays null.
		/// </summary>
		public static object InvokeWithoutExceptions( object objHoldingMethod, string nameOfMethod, object[] parameterValues, BindingFlags bindingFlags )
		{
			object result = null;

			if ( objHoldingMethod != null )
			{
				if ( nameOfMethod != null )
				{
					try
					{
						Type objHoldingMethodType = objHoldingMethod.GetType();
						MethodInfo methodInfo = objHoldingMethodType.GetMethod( nameOfMethod, bindingFlags );

						if ( methodInfo != null )
						{
							// Here the MethodInfo form has already logged the call's details and
							// rethrown the method's own exception, so that exception reaches the
							// catch below.
							result = Invoke( objHoldingMethod, methodInfo, parameterValues );
						}
						else
						{
							Logs.Dbg.Log( "ObjectHelper", "Invoke", "No method info found for:" );
							Logs.Dbg.Indent();
							Logs.Dbg.Log( "ObjectHelper", "Invoke", GetMethodDescription( objHoldingMethod, nameOfMethod, parameterValues ) );
							Logs.Dbg.UnIndent();
						}
					}

					catch ( Exception ex )
					{
						Logs.Dbg.Log( "ObjectHelper", "InvokeWithoutExceptions", "An exception occurred while trying to invoke '" + ShortClassName( objHoldingMethod ) + "." + nameOfMethod + "':" );
						Logs.Dbg.Indent();
						Logs.Dbg.LogExceptionError( "ObjectHelper", "InvokeWithoutExceptions", ex.InnerException );
						Logs.Dbg.UnIndent();
					}
				}
				else
					Logs.Dbg.Log( "ObjectHelper", "InvokeWithoutExceptions", "No method name provided" );
			}
			else
				Logs.Dbg.Log( "ObjectHelper", "InvokeWithoutExceptions", "No object holding the method provided" );

			return result;
		}
		#region Specific Target Method Type
		/// <summary>
		/// The method is matched by its exact parameter types, so overloads that share a name are
		/// told apart.
		/// </summary>
		public static object Invoke( object objHoldingMethod, string nameOfMethod, Type[] types, object[] parameterValues, BindingFlags bindingFlags )
		{
			object result = null;

			if ( objHoldingMethod != null )
			{
				Type objHoldingMethodType = null;

				if ( nameOfMethod != null )
				{
					objHoldingMethodType = objHoldingMethod.GetType();
					// Null for the binder and modifiers selects the default binder; a null types
					// array makes GetMethod throw ArgumentNullException, which is not caught here.
					MethodInfo methodInfo = objHoldingMethodType.GetMethod( nameOfMethod, bindingFlags, null, types, null );

					if ( methodInfo != null )
					{
						result = ObjectHelper.Invoke( objHoldingMethod, methodInfo, parameterValues );
					}
					else
					{
						Logs.Dbg.Log( "ObjectHelper", "Invoke", "No method info found for:" );
						Logs.Dbg.Indent();
						Logs.Dbg.Log( "ObjectHelper", "Invoke", GetMethodDescription( objHoldingMethod, nameOfMethod, types ) );
						Logs.Dbg.UnIndent();
					}
				}
				else
					Logs.Dbg.Log( "ObjectHelper", "Invoke", "No method name provided" );
			}
			else
				Logs.Dbg.Log( "ObjectHelper", "Invoke", "No object holding the method provided" );

			return result;
		}

		/// <summary>
		/// This is the signature-based Invoke, except that any lookup or invocation exception,
		/// including ArgumentNullException from a null types array, is caught and logged and null
		/// is returned.
		/// </summary>
		public static object InvokeWithoutExceptions( object objHoldingMethod, string nameOfMethod, Type[] types, object[] parameterValues, BindingFlags bindingFlags )
		{
			object result = null;

			if ( objHoldingMethod != null )
			{
				if ( nameOfMethod != null )
				{
					try
					{
						Type objHoldingMethodType = objHoldingMethod.GetType();
						MethodInfo methodInfo = objHoldingMethodType.GetMethod( nameOfMethod, bindingFlags, null, types, null );

						if ( methodInfo != null )
						{
							result = Invoke( objHoldingMethod, methodInfo, parameterValues );
						}
						else
						{
							Logs.Dbg.Log( "ObjectHelper", "Invoke", "No method info found for:" );
							Logs.Dbg.Indent();
							Logs.Dbg.Log( "ObjectHelper", "Invoke", GetMethodDescription( objHoldingMethod, nameOfMethod, types ) );
							Logs.Dbg.UnIndent();
						}
					}

					catch ( Exception ex )
					{
						Logs.Dbg.Log( "ObjectHelper", "InvokeWithoutExceptions", "An exception occurred while trying to invoke '" + ShortClassName( objHoldingMethod ) + "." + nameOfMethod + "':" );
						Logs.Dbg.Indent();
						Logs.Dbg.LogExceptionError( "ObjectHelper", "InvokeWithoutExceptions", ex.InnerException );
						Logs.Dbg.UnIndent();
					}
				}
				else
					Logs.Dbg.Log( "ObjectHelper", "InvokeWithoutExceptions", "No method name provided" );
			}
			else
				Logs.Dbg.Log( "ObjectHelper", "InvokeWithoutExceptions", "No object holding the method provided" );

			return result;
		}
		#endregion Specific Target Method Type
		#endregion uilt
		#endregion Invoke ...
	}
}
