/*
 * Groups the procedures and functions parsed from one DDL package under a name that is trimmed and
 * upper-cased whenever it is set. Setting BusinessObjectSetName copies the value to every
 * procedure and function in the arrays at that moment. The public conflict check passes one shared
 * signature list through all procedures and then all functions, so clashes within the package are
 * renamed as well as clashes with packages checked earlier.
 */
using System;
using Common.BaseClasses;
using Common.Collections;
using Common.Logging;
using Common.Parsers;
using Common.Util;
using Common.Parsers.Implementations.DDL.Functions;
using Common.Parsers.Implementations.DDL.Procedures;

namespace Common.Parsers.Implementations.DDL.Packages {
	public class DDLPackage : BaseClass {

		//----------   Constructors   ----------
		
		public DDLPackage(string packageName, DDLProcedure[] procedures, DDLFunction[] functions) {
			Logs.Dbg.Log(EmptyObject(packageName), this, "Constructor", "No package name provided");
			PackageName	=	NewString(packageName);
			Procedures	=	procedures;
			Functions	=	functions;
		}
		
		//--------------------

		public DDLPackage(string packageName) {
			Logs.Dbg.Log(EmptyObject(packageName), this, "Constructor", "No package name provided");
			// This constructor leaves both method arrays null until Procedures and Functions are
			// assigned.
			PackageName	=	NewString(packageName);
		}
		
		
		//----------   Variables   ----------
		
		private string		m_packageName		=	null;
		private string		m_businessObjectSetName	=	null;
		
		private DDLProcedure[]	m_procedures		=	null;
		private DDLFunction[]	m_functions		=	null;



		//----------   Accessors   ----------

		public string PackageName {
			set {
				m_packageName = NewString(value);
				// Skips normalizing when the name is empty, so Trim is never called on null; for
				// example " pkg_a " is stored as PKG_A.
				if (! EmptyObject(m_packageName)) {
					m_packageName	=	m_packageName.Trim().ToUpper();
				}
			}
			get {
				return NewString(m_packageName);
			}
		}
		
		//--------------------
		
		public DDLProcedure[] Procedures {
			set {
				m_procedures	=	value;
			}
			get {
				return m_procedures;
			}
		}

		//--------------------
		
		public DDLFunction[] Functions {
			set {
				m_functions	=	value;
			}
			get {
				return m_functions;
			}
		}
		
		//--------------------
		
		public string BusinessObjectSetName {
			set {
				m_businessObjectSetName = NewString(value);
				// propagate the business object set name down
				DDLProcedure[]	procedures	=	Procedures;
				if (procedures != null) {
					// Each element is dereferenced, so these arrays must hold no null entries;
					// methods assigned after this setter runs do not receive the name.
					foreach (DDLProcedure procedure in procedures) {
						procedure.BusinessObjectSetName	=	m_businessObjectSetName;
					}
				}
				DDLFunction[]	functions		=	Functions;
				if (functions != null) {
					foreach (DDLFunction function in functions) {
						function.BusinessObjectSetName	=	m_businessObjectSetName;
					}
				}
			}
			get {
				return NewString(m_businessObjectSetName);
			}
		}

			
		//----------  Overridden methods  ----------
			
		public override string Dump(Indentation indenter, string prefix) {
			string	str	=	base.Dump(indenter, prefix);
			indenter.Indent();
			
			str	+=	LoggingHelper.Dump(indenter, m_packageName, "Package Name");
			str	+=	LoggingHelper.Dump(indenter, m_procedures, "Procedures");
			str	+=	LoggingHelper.Dump(indenter, m_functions, "Functions");

			indenter.UnIndent();
			return str;
		}
		
		//--------------------
		
		public override string ToString() {
			return PackageName;
		}

		
		//----------   Public Methods   ----------
		
		public void InsureMethodSignaturesDontConflictWith(ref string[] methodSignatures) {
			// NOTE:  this also check for conflicts WITHIN this Package, not just across Packages
			
			// handle procedures
			InsureMethodSignaturesDontConflictWith(ref methodSignatures, (DDLMethodBase[]) this.Procedures);
			// Procedures are checked first, so when a procedure and a function share a signature
			// it is the function that gets the numeric suffix.
			InsureMethodSignaturesDontConflictWith(ref methodSignatures, (DDLMethodBase[]) this.Functions);
		}
		
		//--------------------
		
		// for efficiency in comparing method signature strings, we pass by reference
		// NOTE:  this also check for conflicts WITHIN this Package, not just across Packages
		protected void InsureMethodSignaturesDontConflictWith(ref string[] methodSignatures, DDLMethodBase[] methods) {
			// A null array is skipped; otherwise each method both checks against and adds to the
			// same list, in array order.
			if (methods != null) {
				foreach (DDLMethodBase method in methods) {
					method.InsureMethodSignatureDoesntConflictWith(ref methodSignatures);
				}
			}
		}
	}
}
