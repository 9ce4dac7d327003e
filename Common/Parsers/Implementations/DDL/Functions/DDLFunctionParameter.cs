/*
 * Concrete parameter type for DDL functions. It adds nothing to the base class and makes its
 * protected constructor public.
 */
using Common.Util;

namespace Common.Parsers.Implementations.DDL.Functions
{
	public class DDLFunctionParameter : DDLParameterBase
	{
		#region Construction

		public DDLFunctionParameter(string rawParameterName, string cleanedUpParameterName, TypeOfParameter typeOfParameter, BasicValueType valueType)
			: base(rawParameterName, cleanedUpParameterName, typeOfParameter, valueType)
		{
		}

		#endregion
	}
}
