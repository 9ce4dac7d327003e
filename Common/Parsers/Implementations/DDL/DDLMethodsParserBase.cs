/*
 * Shared base for parsers that turn PL/SQL-style package source into method descriptions. It keeps
 * the owning package and a growing list of method-name comparison strings. That list is shared
 * across every GetMethodName call, so the order in which methods are parsed decides which
 * overloads are renamed. Subclasses can replace the value-type mapper and the parameter-name
 * conversion through the virtual hooks.
 */
namespace Common.Parsers.Implementations.DDL {
    using System;

    using Common.Logging;
    using Common.Mappings;
    using Common.Parsers.Implementations.DDL.Packages;
    using Common.Util;

    public abstract class DDLMethodsParserBase : RepeatedSegmentsStringParserBase {
        private DDLPackage m_package;
        /// <summary>
        /// Upper-cased comparison strings of names already handed out; the setter lets callers seed
        /// or share the list.
        /// </summary>
        private String[] m_methodNamesAlreadyUsed;

        protected DDLMethodsParserBase(DDLPackage package, Type typeOfMethod): base(typeOfMethod) {
            m_package = package;
        }

        public DDLPackage Package { get { return m_package; } }
        public String PackageName {
            get {
                String packageName = null;

                if ( m_package != null ) {
                    packageName = m_package.PackageName;
                }

                return packageName;
            }
        }

        public String[] MethodNamesAlreadyUsed { 
            get { return m_methodNamesAlreadyUsed; }
            set { m_methodNamesAlreadyUsed = value; } 
        }

        protected virtual DDLBasicValueTypeStringBeginsWithCollection GetNewBasicValueTypeMapper() {
            return new DDLBasicValueTypeStringBeginsWithCollection();
        }

        /// <summary>
        /// Starts with the raw name and, while the upper-cased comparison string is already
        /// recorded, retries as rawFunctionName_2, _3, and so on. The accepted comparison string is
        /// then recorded. For example, a second colliding GET_ROW comes back as GET_ROW_2 and a
        /// third as GET_ROW_3. Upper-casing makes the collision check case-insensitive.
        /// </summary>
        protected virtual String GetMethodName(String packageName, String rawFunctionName, DDLParameterBase[] parameters, bool usePackageName) {
            String methodName = rawFunctionName;
            int functionNumber = 2;
            String baseComparisonString = null;

            bool methodNameHadToBeModified = false;
            while ( true ) {
                baseComparisonString = DDLMethodBase.GetBaselineComparisonString(packageName, rawFunctionName, methodName, parameters, usePackageName).ToUpper();
                Logs.Trc.Log(false, this, "GetMethodName", "Baseline comparison string: " + baseComparisonString);

                if ( !StringArrayHelper.HasString(MethodNamesAlreadyUsed, baseComparisonString) ) {
                    break;
                }

                methodNameHadToBeModified = true;
                methodName = rawFunctionName + "_" + functionNumber++;
            }

            if( methodNameHadToBeModified) {
                Logs.Wrn.Log("...'" + rawFunctionName + "' renamed to '" + methodName + "' to avoid a method naming conflict!");

                if( rawFunctionName.CompareTo("PROCEDURE") ==0 ) {
                    Logs.Dbg.Log(" ");
                }
            }
            MethodNamesAlreadyUsed = StringArrayHelper.Append(MethodNamesAlreadyUsed, baseComparisonString);

            return methodName;
        }

        /// <summary>
        /// Identity by default; subclasses override it to rename parameters for generated code.
        /// </summary>
        protected virtual String GetMethodParameterName(String rawParameterName, DDLParameterBase.TypeOfParameter parameterType) {
            return rawParameterName;
        }
    }
}
