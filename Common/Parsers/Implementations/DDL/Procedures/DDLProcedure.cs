/*
 * Represents a parsed procedure: it marks itself as a PROCEDURE method and keeps the typed
 * parameter array it is given, which the base class reaches through GetParameters for ToString and
 * signature strings.
 */
using Common.BaseClasses;
using Common.Collections;
using Common.Descriptors;
using Common.Logging;
using Common.Util;
using System.Resources;
using Common.Parsers.Implementations.DDL.Packages;

namespace Common.Parsers.Implementations.DDL.Procedures {
	public class DDLProcedure : DDLMethodBase {

		//----------   Constructors   ----------
		
		public DDLProcedure(DDLPackage package, string rawProcedureName, string cleanedUpProcedureName, DDLProcedureParameter[] parameters) : base(DDLMethodType.PROCEDURE, package, rawProcedureName, cleanedUpProcedureName) {
			m_parameters	=	parameters;
		}



		//----------   Variables   ----------
		
		private DDLProcedureParameter[] m_parameters	=	null;



		//----------   Accessors   ----------

		public DDLProcedureParameter[] Parameters {
			get {
				return m_parameters;
			}
		}
		
		

		//----------   Overridden methods   ----------

		// overrides parent
		protected override DDLParameterBase[] GetParameters() {
			// The typed array is returned as DDLParameterBase[] through array covariance; null
			// means the procedure lists no parameters.
			return Parameters;
		}
	}
}
