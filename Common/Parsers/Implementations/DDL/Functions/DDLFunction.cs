/*
 * Describes a function in a DDL package: the base receives the FUNCTION method type with the
 * package and both names, and this class adds the return type and the parameter array.
 */
using Common.Util;
using Common.Parsers;
using Common.Parsers.Implementations;

using Common.Parsers.Implementations.DDL.Packages;

namespace Common.Parsers.Implementations.DDL.Functions {
	public class DDLFunction : DDLMethodBase
	{		
		private DDLFunctionParameter[] m_parameters = null;
		private BasicValueType m_returnType = BasicValueType.OBJECT;

		public DDLFunction(DDLPackage package, string rawName, string cleanedUpName, 
			BasicValueType returnType, DDLFunctionParameter[] parameters) 
		: base(DDLMethodType.FUNCTION, package, rawName, cleanedUpName)
		{
			m_parameters = parameters;
			m_returnType = returnType;
		}

		public DDLFunctionParameter[] Parameters
		{
			get { return m_parameters ; }
		}

		public BasicValueType ReturnType 
		{
			get { return m_returnType; }
		}

		/// <summary>
		/// Gives the base class the parameters as DDLParameterBase[] through array covariance,
		/// returning the array passed to the constructor, which may be null.
		/// </summary>
		protected override DDLParameterBase[] GetParameters() 
		{
			return Parameters;
		}
	}
}
