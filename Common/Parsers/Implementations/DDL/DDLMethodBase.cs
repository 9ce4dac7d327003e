/*
 * Serves as the base for a method parsed from database DDL, tying a raw name and a cleaned-up name
 * to its owning package, with subclasses supplying the parameters. Those parameters feed ToString
 * and the baseline comparison string, an upper-cased list of package, names and IN or INOUT
 * parameters. InsureMethodSignatureDoesntConflictWith checks that string against a shared list,
 * renames the cleaned-up name with a numeric suffix until it is unique, and then adds it to the
 * list so later methods are checked against it.
 */
using System;
using Common.BaseClasses;
using Common.Logging;
using Common.Util;
using Common.Parsers.Implementations.DDL.Packages;

namespace Common.Parsers.Implementations.DDL {
	
	public abstract class DDLMethodBase : BaseClass {
		
		//------------
		
		public enum TypeOfParameter { IN, OUT, INOUT, RETURN_VALUE };

		//----------   Constructors   ----------
		
		public DDLMethodBase(DDLMethodType methodType, DDLPackage package, string rawName, string cleanedUpName) {
			m_methodType = methodType;
			Logs.Dbg.Log(package, this, "Constructor", "No package provided");
			m_package = package;
			
			Logs.Dbg.Log(EmptyObject(rawName), this, "Constructor", "No raw name provided");
			m_rawName = rawName;
			
			Logs.Dbg.Log(EmptyObject(cleanedUpName), this, "Constructor", "No cleaned-up name provided");
			m_cleanedUpName = cleanedUpName;
		}



		//----------   Variables   ----------
		
		private	DDLPackage	m_package	=	null;
		
		//--------------------
		
		private string	m_rawName	=	null;
		private string	m_cleanedUpName	=	null;
		
		/// <summary>
		/// Filled in from outside, for example when the owning DDLPackage's BusinessObjectSetName
		/// is set.
		/// </summary>
		private string	m_businessObjectSetName	=	null;
		
		//--------------------
		
		private DDLMethodType	m_methodType	=	DDLMethodType.UNKNOWN;



		//----------   Accessors   ----------	
		
		public DDLPackage Package {
			get {
				return m_package;
			}
		}
		
		//--------------------
		
		// calls the same method of the package
		public string PackageName {
			get {
				string packageName = null;
				if (m_package != null) {
					packageName = m_package.PackageName;
				}
				return packageName;
			}
		}
		
		//--------------------
		
		public string RawName {
			get {
				return NewString(m_rawName);
			}
		}
		
		//--------------------
		
		public string FullName {
			get {
				// Joins package and raw name with a dot, so PKG and GET_ROW give PKG.GET_ROW;
				// without a package only the raw name is returned, since concatenating with null
				// adds nothing.
				string fullName	=	PackageName;
				if (fullName != null) {
					fullName += ".";
				}
				fullName += RawName;
				return fullName;
			}
		}
		
		//--------------------
		
		public string CleanedUpName {
			get {
				return NewString(m_cleanedUpName);
			}
		}
		
		//--------------------
		
		public string BusinessObjectSetName {
			set	{
				m_businessObjectSetName = NewString(value);
			}
			get	{
				return NewString(m_businessObjectSetName);
			}
		}

		

		//----------  Abstract methods  ----------

		protected abstract DDLParameterBase[] GetParameters();

		

		//----------  Overridden methods  ----------

		public override string ToString() {
			string	str	=	"";
			str			+=	m_rawName;
			str			+=	"(";
			
			DDLParameterBase[]	parameters	=	GetParameters();
			// Null entries are skipped and a comma is written only before the second and later
			// entries, so the list never starts or ends with a separator.
			if (parameters != null) {
				bool	isFirst	=	true;
				for (int i=0, len=parameters.Length; i<len; i++) {
					DDLParameterBase	parameter	=	parameters[i];
					Logs.Dbg.Log(parameter, this, "ToString", "No parameter at " + i);
					if (parameter != null) {
						// add the comma delimeter
						if (isFirst) {
							isFirst	=	false;
						} else {
							str	+=	", ";
						}
	
						str		+=	parameter.ToString();
					}
				}
			}
			
			str			+=	")";
			return str;
		}	

		//--------------------
			
		public override string Dump(Indentation indenter, string prefix) {
			string	str	=	base.Dump(indenter, prefix);
			indenter.Indent();
			
			str	+=	LoggingHelper.Dump(indenter, PackageName, "Package Name");
			str	+=	LoggingHelper.Dump(indenter, m_rawName, "Raw Name");
			str	+=	LoggingHelper.Dump(indenter, m_cleanedUpName, "Cleaned Up Name");

			indenter.UnIndent();
			return str;
		}
		
		//--------------------

		public virtual string GetBaselineComparisonString() {
			return GetBaselineComparisonString(PackageName, RawName, CleanedUpName, GetParameters(), true);
		}
		
		//--------------------
		
		public static string GetBaselineComparisonString(string packageName, string rawName, string cleanedUpName, DDLParameterBase[] parameters, bool usePackageName) {
			// Starts as null, which string concatenation treats as empty, so the first append
			// yields plain text.
			string	returnValue	=	null;
			
			if (usePackageName) {
				returnValue	+=	packageName + ",";
			}
			returnValue		+=	rawName + ",";
			returnValue		+=	cleanedUpName;
			
			if (parameters != null) {
				for (int i=0, len=parameters.Length; i<len; i++) {
					DDLParameterBase	parameter	=	parameters[i];
					if (parameter != null) {
						// Only IN and INOUT parameters count, so two overloads that differ only in
						// OUT parameters or return value give the same string and are treated as
						// conflicting.
						if (parameter.ParameterType == DDLParameterBase.TypeOfParameter.IN || parameter.ParameterType == DDLParameterBase.TypeOfParameter.INOUT) {
							returnValue	+=	"," + parameter.GetBaselineComparisonString();
						}
					} else {
						Logs.Dbg.Log("DDLProcedure", "GetBaselineComparisonString", "No parameter at " + i);
					}
				}
			}
			// Upper-casing makes comparison case-insensitive; for package pk, names get and get_a,
			// and no parameters, the result is PK,GET,GET_A.
			returnValue = returnValue.ToUpper();
			
			return returnValue;
		}
		
		//--------------------

		// we might have two methods with the same name and same argument types, such as from Oracle PL/SQL overloading
		public void InsureMethodSignatureDoesntConflictWith(ref string[] methodSignatures) {
			int	increment	=	1;
			
			string	uniqueMethodSignature	=	null;
			
			bool	renamed	=	false;
			// Each pass rebuilds the signature from the current cleaned-up name; on a hit the
			// cleaned-up name becomes the raw name plus _1, _2 and so on, and the loop stops once
			// the rebuilt signature is absent from the list. For example, with PKG,GET,GET already
			// listed, GET becomes GET_1 and PKG,GET,GET_1 is checked next.
			do {
				uniqueMethodSignature	=	this.GetBaselineComparisonString();

				// see if an existing string exists
				if (StringArrayHelper.HasString(methodSignatures, uniqueMethodSignature)) {

					// we have a conflict, so we rename ourselves
					m_cleanedUpName	=	RawName + "_" + increment++;
					renamed = true;
				}
			} while (StringArrayHelper.HasString(methodSignatures, uniqueMethodSignature));
			
			// tell the user that we've tweaked the method name
			if (renamed) {
				Logs.Lg.Log(this, "InsureMethodSignatureDoesntConflictWith", "...'" + RawName + "' renamed to '" + m_cleanedUpName + "' to avoid a conflict!");
			}
			
			// Appending the final signature through ref lets the caller pass the grown list on to
			// the next method.
			methodSignatures = StringArrayHelper.Append(methodSignatures, uniqueMethodSignature);
		}
		
		//--------------------
		
		// makes no guarantees of contraint entries, indentation, or white space!
		// such things will be inserted in the actual writing of the procedures
		public virtual string GetMethodString() {
			// Subclasses are expected to override this and GetMethodSignature; the base only logs
			// and returns null.
			Logs.Dbg.LogNotImplemented(this, "GetMethodString");
			return null;
		}
		
		//--------------------

		public virtual string GetMethodSignature() {
			Logs.Dbg.LogNotImplemented(this, "GetMethodSignature");
			return null;
		}

		//--------------------
		
		public DDLMethodType GetMethodType() {
			return m_methodType;
		}
	}
}
