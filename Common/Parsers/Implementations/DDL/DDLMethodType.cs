using Common.BaseClasses;

namespace Common.Parsers.Implementations.DDL
{
	/// <summary>Provides the method types</summary>
	public enum DDLMethodType
	{
		/// <summary>An invalid method type</summary>
		UNKNOWN,

		/// <summary>The type for indicating a procedure</summary>
		PROCEDURE,

		/// <summary>The type for indicating a function</summary>
		FUNCTION
	}
}
