/*
 * Parameter of a parsed DDL procedure, passing its raw and cleaned-up names, kind and value type
 * to DDLParameterBase.
 */
namespace Common.Parsers.Implementations.DDL.Procedures
{
using Common.Util;

public class DDLProcedureParameter : DDLParameterBase
{
	// *** CONSTRUCTORS ***

	public DDLProcedureParameter(string rawParameterName, string cleanedUpParameterName,
									DDLParameterBase.TypeOfParameter typeOfParameter,
									BasicValueType valueType)
			: base(rawParameterName, cleanedUpParameterName, typeOfParameter, valueType)
	{
	}
}
}
