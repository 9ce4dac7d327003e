using Common.Logging;

namespace Common.Util
{
	/// <summary>
	/// Enum constants for common enum values 
	/// </summary>
	public class CommonEnums : HelperClassBase
	{
		/// <summary>
		/// Enum string for <see cref="bool"/>s
		/// </summary>
		private const string BASICVALUETYPE_STRING_BOOL = "bool";

		/// <summary>
		/// Enum string for byte[]s
		/// </summary>
		private const string BASICVALUETYPE_STRING_BYTE_ARRAY = "byte[]";

		/// <summary>
		/// Enum string for <see cref="byte"/>s
		/// </summary>
		private const string BASICVALUETYPE_STRING_BYTE = "byte";

		/// <summary>
		/// Enum string for <see cref="char"/>s
		/// </summary>
		private const string BASICVALUETYPE_STRING_CHAR = "char";

		/// <summary>
		/// Enum string for datetimes
		/// </summary>
		private const string BASICVALUETYPE_STRING_DATETIME = "DateTime";

		/// <summary>
		/// Enum string for <see cref="decimal"/>s
		/// </summary>
		private const string BASICVALUETYPE_STRING_DECIMAL = "decimal";

		/// <summary>
		/// Enum string for <see cref="double"/>s
		/// </summary>
		private const string BASICVALUETYPE_STRING_DOUBLE = "double";

		/// <summary>
		/// Enum string for <see cref="float"/>s
		/// </summary>
		private const string BASICVALUETYPE_STRING_FLOAT	= "float";

		/// <summary>
		/// Enum string for <see cref="int"/>s
		/// </summary>
		private const string BASICVALUETYPE_STRING_INT = "int";

		/// <summary>
		/// Enum string for int[]s
		/// </summary>
		private const string BASICVALUETYPE_STRING_INT_ARRAY = "int[]";

		/// <summary>
		/// Enum string for <see cref="long"/>s
		/// </summary>
		private const string BASICVALUETYPE_STRING_LONG = "long";
        
		/// <summary>
		/// Enum string for numerics
		/// </summary>
		private const string BASICVALUETYPE_STRING_NUMERIC = "long";
        
		/// <summary>
		/// Enum string for nulls
		/// </summary>
		private const string BASICVALUETYPE_STRING_NULL = "null";

		/// <summary>
		/// Enum string for objects
		/// </summary>
		private const string BASICVALUETYPE_STRING_OBJECT = "Object";
        
		/// <summary>
		/// Enum string for oracle cursors
		/// </summary>
		private const string BASICVALUETYPE_STRING_ORACLE_CURSOR = "Object";

		/// <summary>
		/// Enum string for <see cref="sbyte"/>s
		/// </summary>
		private const string BASICVALUETYPE_STRING_SBYTE = "sbyte";
        
		/// <summary>
		/// Enum string for <see cref="short"/>s
		/// </summary>
		private const string BASICVALUETYPE_STRING_SHORT = "short";

		/// <summary>
		/// Enum string for <see cref="string"/>s
		/// </summary>
		private const string BASICVALUETYPE_STRING_STRING = "String";
        
		/// <summary>
		/// Enum string for string[]s
		/// </summary>
		private const string BASICVALUETYPE_STRING_STRING_ARRAY = "String[]";
        
		/// <summary>
		/// Enum string for timewpans
		/// </summary>
		private const string BASICVALUETYPE_STRING_TIMESPAN = "TimeSpan";

		/// <summary>
		/// Enum string for <see cref="uint"/>s
		/// </summary>
		private const string BASICVALUETYPE_STRING_UINT = "uint";
        
		/// <summary>
		/// Enum string for <see cref="ulong"/>s
		/// </summary>
		private const string BASICVALUETYPE_STRING_ULONG = "ulong";
         
		/// <summary>
		/// Enum string for <see cref="ushort"/>s
		/// </summary>
		private const string BASICVALUETYPE_STRING_USHORT = "ushort";       

		/// <summary>
		/// Enum string for values
		/// </summary>
		private const string BASICVALUETYPE_STRING_VALUE = "Value";
                
		/// <summary>
		/// Enum string for <see cref="void"/>s
		/// </summary>
		private const string BASICVALUETYPE_STRING_VOID = "void";
		
		/// <summary>
		/// Method to return a translation of the provided <see cref="BasicValueType"/>
		/// </summary>
		/// <param name="valueType">The provided <see cref="BasicValueType"/></param>
		/// <returns>The string version of the provided <see cref="BasicValueType"/>(</returns>
		/// <remarks>Default return is <see cref="BASICVALUETYPE_STRING_INT"/></remarks>
		public static string BasicValueTypeString( BasicValueType valueType )
		{
			// Any value not handled by a case falls to default and returns null, not the "int"
			// string.
			string returnValue = null;
			// The results mix C# keywords ("int", "bool") with type names ("DateTime", "String",
			// "Object"). The casing is part of the output, e.g. STRING yields "String", not
			// "string".
			switch( valueType )
			{
				case BasicValueType.BOOL:
				{
					returnValue = BASICVALUETYPE_STRING_BOOL;
					break;
				}

				case BasicValueType.BYTE:
				{
					returnValue = BASICVALUETYPE_STRING_BYTE;
					break;
				}

				case BasicValueType.BYTE_ARRAY:
				{
					returnValue = BASICVALUETYPE_STRING_BYTE_ARRAY;
					break;
				}

				case BasicValueType.CHAR:
				{
					returnValue = BASICVALUETYPE_STRING_CHAR;
					break;
				}

				case BasicValueType.DATETIME:
				{
					returnValue = BASICVALUETYPE_STRING_DATETIME;
					break;
				}

				case BasicValueType.DECIMAL:
				{
					returnValue = BASICVALUETYPE_STRING_DECIMAL;
					break;
				}
				case BasicValueType.DOUBLE:
				{
					returnValue = BASICVALUETYPE_STRING_DOUBLE;
					break;
				}

				case BasicValueType.FLOAT:
				{
					returnValue = BASICVALUETYPE_STRING_FLOAT;
					break;
				}

				case BasicValueType.INT:
				{
					returnValue = BASICVALUETYPE_STRING_INT;
					break;
				}

				case BasicValueType.INT_ARRAY:
				{
					returnValue = BASICVALUETYPE_STRING_INT_ARRAY;
					break;
				}

				case BasicValueType.LONG:
				{
					returnValue = BASICVALUETYPE_STRING_LONG;
					break;
				}

				case BasicValueType.NULL:
				{
					returnValue = BASICVALUETYPE_STRING_NULL;
					break;
				}

				// NUMERIC yields "long", the same string as LONG, so the two can't be told apart
				// from the result.
				case BasicValueType.NUMERIC:
				{
					returnValue = BASICVALUETYPE_STRING_NUMERIC;
					break;
				}

				case BasicValueType.OBJECT:
				{
					returnValue = BASICVALUETYPE_STRING_OBJECT;
					break;
				}

				// ORACLE_CURSOR yields "Object", the same as OBJECT, so mapping the string back
				// gives no way to recover which enum value produced it.
				case BasicValueType.ORACLE_CURSOR:
				{
					returnValue = BASICVALUETYPE_STRING_ORACLE_CURSOR;
					break;
				}

				case BasicValueType.SBYTE:
				{
					returnValue = BASICVALUETYPE_STRING_SBYTE;
					break;
				}

				case BasicValueType.SHORT:
				{
					returnValue = BASICVALUETYPE_STRING_SHORT;
					break;
				}

				// STRING_ARRAY likewise gives "String[]" with a capital S, while BYTE_ARRAY and
				// INT_ARRAY use lowercase "byte[]" and "int[]".
				case BasicValueType.STRING:
				{
					returnValue = BASICVALUETYPE_STRING_STRING;
					break;
				}

				case BasicValueType.STRING_ARRAY:
				{
					returnValue = BASICVALUETYPE_STRING_STRING_ARRAY;
					break;
				}

				case BasicValueType.TIMESPAN:
				{
					returnValue = BASICVALUETYPE_STRING_TIMESPAN;
					break;
				}

				case BasicValueType.UINT:
				{
					returnValue = BASICVALUETYPE_STRING_UINT;
					break;
				}

				case BasicValueType.ULONG:
				{
					returnValue = BASICVALUETYPE_STRING_ULONG;
					break;
				}

				case BasicValueType.USHORT:
				{
					returnValue = BASICVALUETYPE_STRING_USHORT;
					break;
				}

				case BasicValueType.VALUE:
				{
					returnValue = BASICVALUETYPE_STRING_VALUE;
					break;
				}

				case BasicValueType.VOID:
				{
					returnValue = BASICVALUETYPE_STRING_VOID;
					break;
				}
				default:
				{
					// Concatenating an enum gives its member name, or the bare number for a value
					// with no defined member. Nothing is thrown, so the caller gets null.
					Logs.Dbg.Log( "CommonEnums", "BasicValueTypeString", valueType + " is not a recognized type" );
					break;
				}
			}

			// Callers must handle a null return, because the default branch only logs.
			return returnValue;
		}
	}
}
