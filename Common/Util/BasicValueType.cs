namespace Common.Util
{
	/// <summary>
	/// Provides more detailed types than TypeCode provided, but is identified/used within consistent 
	/// with that class from the .Net framework.
	/// </summary>
	public enum BasicValueType
	{
		/// <summary> Invalid type provided</summary>
		UNKNOWN,

		/// <summary> Void type - null value with known type useful in stored procs</summary>
		VOID,
        
		/// <summary> Null type - an empty unknown type</summary>
		NULL,
        
		/// <summary> bool - System.Boolean</summary>
		BOOL,
        
		/// <summary> byte - System.Byte</summary>
		BYTE,
        
		/// <summary> byte[] - System.Byte[]</summary>
		BYTE_ARRAY,
        
		/// <summary> char - System.Char</summary>
		CHAR,
        
		/// <summary> dateTime - System.DateTime</summary>
		DATETIME,
        
		/// <summary> decimal - System.Decimal</summary>
		DECIMAL,
        
		/// <summary> double - System.Double</summary>
		DOUBLE,
        
		/// <summary> float - System.Single</summary>
		FLOAT,
        
		/// <summary> int - System.Int32</summary>
		INT,
        
		/// <summary> int[] - System.Int32[]</summary>
		INT_ARRAY,
        
		/// <summary> long - System.Int64</summary>
		LONG,

		/// <summary> numeric - oracle number</summary>
		NUMERIC,
        
		/// <summary> object - System.Object</summary>
		OBJECT,

		/// <summary> oracleCursor - plain ole DataTable</summary>
		ORACLE_CURSOR,
        
		/// <summary> sbyte - System.SByte</summary>
		SBYTE,
        
		/// <summary> short - System.Int16</summary>
		SHORT,
        
		/// <summary> string - System.String</summary>
		STRING,
        
		/// <summary> string[] - System.String[]</summary>
		STRING_ARRAY,
        
		/// <summary> timespan - System.TimeSpan</summary>
		TIMESPAN,
        
		/// <summary> uint - System.UInt32</summary>
		UINT,
        
		/// <summary> ulong - System.UInt64</summary>
		ULONG,
        
		/// <summary> ushort - System.UInt16</summary>
		USHORT,
        
		/// <summary> internal value - this is never seen as an actual type to the outside world as its swapped </summary>
		VALUE
	};
}
