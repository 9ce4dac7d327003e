/*
 * Parses the FUNCTION declarations in package source into DDLFunction objects. Source is first
 * normalised by DoPreParsingReplacements. The base class then cuts out each segment that runs from
 * a line starting with FUNCTION up to the next semicolon. For each segment, GetResultsFromPhrase
 * splits off the name, the parenthesised parameter list and the text after it. The trailing text
 * becomes a leading return-value parameter, and each comma-separated piece becomes an IN, OUT or
 * INOUT parameter with a basic value type. GetMethodName then gives the function a unique method
 * name before it is built.
 */
namespace Common.Parsers.Implementations.DDL.Functions {
    using System;

    using Common.BaseClasses;
    using Common.Collections;
    using Common.Definitions;
    using Common.Logging;
    using Common.Parsers.Implementations.DDL.Packages;
    using Common.Util;

    public class DDLFunctionsParser : DDLMethodsParserBase {
        public DDLFunctionsParser(DDLPackage package)
            : base(package, typeof(DDLFunction)) {
        }

        protected override String GetRepeatedSegmentStartingString() {
            return BaseClass.NL + "FUNCTION";
        }

        protected override string GetRepeatedSegmentEndingString() {
            return ";";
        }

        /// <summary>
        /// Removes default-value fragments that contain commas so the later split on "," does not
        /// cut a parameter in two. Order matters: ":= ','" must go before "','", or a bare ":= "
        /// would remain. "in out" is collapsed to one token, INOUT, and "pipelined" is dropped from
        /// the return clause. The literal Replace calls are case-sensitive.
        /// </summary>
        protected override String DoPreParsingReplacements(String source) {
            String baseResult = source;

            if ( source != null ) {
                baseResult = baseResult.Replace(":= ','", "");
                baseResult = StringHelper.CaseInsensitiveReplace(baseResult, "default ','", "");
                baseResult = baseResult.Replace("','", "");
                baseResult = baseResult.Replace("', '", "");
                baseResult = baseResult.Replace(":= ''", "");
                baseResult = baseResult.Replace(":= 1", "");

                baseResult = StringHelper.CaseInsensitiveReplace(baseResult, "in out", "INOUT");
                baseResult = StringHelper.CaseInsensitiveReplace(baseResult, NL + "function", NL + "FUNCTION");
                baseResult = StringHelper.CaseInsensitiveReplace(baseResult, "pipelined", "");
            }

            return baseResult;
        }

        /// <summary>
        /// Yields at most one function per phrase, and nothing when the name or parameter list is
        /// empty. GetFirstParameterFrom always returns a new object, so the parameter array always
        /// starts with the retVal entry, whose value type is also the function's return type.
        /// </summary>
        protected override Object[] GetResultsFromPhrase(String phrase) {
            DDLFunction[] results = null;

            Logs.Dbg.Log(phrase, this, "GetResultsFromPhrase", "No source phrase provided");
            if ( phrase != null ) {
                String functionName = null;
                String parametersPhrase = null;
                String firstParameterPhrase = null;
                SplitNameFromParameters(phrase, out functionName, out parametersPhrase, out firstParameterPhrase);

                // A debug trap that fires only when the DBG_TRAP_ON_FUNCTION_BEING_PARSED flag is
                // set and the current package and function match the names in the condition.
                Trap(CommonDbgDefinitions.DBG_TRAP_ON_FUNCTION_BEING_PARSED && StringHelper.CaseInsensitiveCompareTo(PackageName, "BUILD_TREE") == 0 && StringHelper.CaseInsensitiveCompareTo(functionName, "lov_project") == 0, "Trapped on function named: " + PackageName + "." + functionName);

                if ( !EmptyObject(functionName) ) {
                    if ( !EmptyObject(parametersPhrase) ) {
                        BasicValueType returnType = BasicValueType.VOID;

                        DDLFunctionParameter[] parameters = null;
                        DDLFunctionParameter firstParameter = GetFirstParameterFrom(firstParameterPhrase);
                        Logs.Dbg.Log(firstParameter, this, "GetResultsFromPhrase", "No first parameter found for function: '" + functionName + "' in '" + firstParameterPhrase + "'");

                        if ( firstParameter != null ) {
                            returnType = firstParameter.ValueType;
                            parameters = new DDLFunctionParameter[] { GetFirstParameterFrom(firstParameterPhrase) };
                        }

                        parameters = (DDLFunctionParameter[])ArrayHelper.Append(parameters, GetParametersFromParametersPhrase(functionName, parametersPhrase), typeof(DDLFunctionParameter));

                        if ( !EmptyArray(parameters) ) {
                            // Passing false asks for a comparison string without the package name.
                            String methodName = GetMethodName(PackageName, functionName, parameters, false);
                            DDLFunction function = CreateDDLFunctionFrom(Package, functionName, methodName, returnType, parameters);

                            results = (DDLFunction[])ArrayHelper.Append(results, function, typeof(DDLFunction));
                        }
                    }
                }
            }
            return results;
        }

        protected virtual DDLFunction CreateDDLFunctionFrom(DDLPackage package, string functionName, string methodName, BasicValueType returnType, DDLFunctionParameter[] parameters) {
            return new DDLFunction(Package, functionName, methodName, returnType, parameters);
        }

        /// <summary>
        /// Example: "calc_total(p_id IN NUMBER) RETURN NUMBER" should give the name "calc_total"
        /// and a parameters phrase of "p_id IN NUMBER". The text after the first ")", " RETURN
        /// NUMBER", becomes the first parameter phrase. Without parentheses, the text before RETURN
        /// is the parameters phrase and the text after the keyword is the return phrase. When
        /// neither marker is found, everything after the name is treated as parameters and no
        /// return phrase is set.
        /// </summary>
        protected void SplitNameFromParameters(String phrase, out String functionName, out String parametersPhrase, out String firstParameterPhrase) {
            functionName = null;
            parametersPhrase = null;
            firstParameterPhrase = null;

            Logs.Dbg.Log(phrase, this, "SplitNameFromParameters", "No phrase provided");
            if ( phrase != null ) {
                phrase = phrase.Trim();

                int position = -1;
                String foundPhrase = null;
                // The name ends at the first whitespace or "(", so the name cannot contain either.
                StringHelper.FirstStringFoundIn(phrase, new String[] { " ", "\t", "\r", "\n", "(" }, out foundPhrase, out position);
                if ( position >= 0 ) {
                    functionName = phrase.Substring(0, position);
                    String phrase2 = phrase.Substring(position, phrase.Length - position);

                    foundPhrase = null;
                    int pos = -1;
                    StringHelper.FirstStringFoundIn(phrase2, new String[] { "(", "RETURN", "return" }, out foundPhrase, out pos);
                    if ( pos >= 0 ) {
                        if ( foundPhrase.CompareTo("(") == 0 ) {
                            parametersPhrase = StringHelper.GetFirstPhrase(phrase2, "(", false, ")", false);
                            int lastPos = phrase2.IndexOf(")");
                            if ( lastPos > 0 ) {
                                firstParameterPhrase = phrase2.Substring(lastPos + 1);
                            }
                            else {
                                firstParameterPhrase = "";
                            }
                        }
                        else {
                            parametersPhrase = phrase2.Substring(0, pos);
                            // Skips the six characters of the keyword itself, whichever case
                            // matched.
                            firstParameterPhrase = phrase2.Substring(pos + "RETURN".Length);
                        }
                    }
                    else {
                        parametersPhrase = phrase2;
                    }
                }
                else {
                    functionName = phrase;
                }

                if ( EmptyObject(functionName) ) {
                    Logs.Dbg.Log(this, "SplitNameFromParameters", "Phrase containing empty function name: '" + phrase + "'");
                }
            }
            Logs.Trc.Log(false, this, "SplitNameFromParameters", "Values Split:",
                new StringValueNameValuePair("Phrase: ", "'" + phrase + "'"),
                new StringValueNameValuePair("Function Name: ", "'" + functionName + "'"),
                new StringValueNameValuePair("Parameters Phrase: ", "'" + parametersPhrase + "'"),
                new StringValueNameValuePair("First Parameter Phrase: ", "'" + firstParameterPhrase + "'")
                );
        }

        /// <summary>
        /// Maps the text after the parameter list to the return type by the first case-insensitive
        /// substring match, in the order shown. For example, " RETURN VARCHAR2" gives STRING, while
        /// "date_count" gives DATETIME because "date" is tested before "count". Empty text gives
        /// OBJECT, as does text that matches nothing, which is traced.
        /// </summary>
        protected DDLFunctionParameter GetFirstParameterFrom(String firstParameterPhrase) {
            BasicValueType returnValueType = BasicValueType.OBJECT;

            if ( !EmptyObject(firstParameterPhrase) ) {
                if ( StringHelper.CaseInsensitiveIndexOf(firstParameterPhrase, "number") >= 0 ) {
                    returnValueType = BasicValueType.NUMERIC;
                }
                else if ( StringHelper.CaseInsensitiveIndexOf(firstParameterPhrase, "integer") >= 0 ) {
                    returnValueType = BasicValueType.NUMERIC;
                }
                else if ( StringHelper.CaseInsensitiveIndexOf(firstParameterPhrase, "varchar") >= 0 ) {
                    returnValueType = BasicValueType.STRING;
                }
                else if ( StringHelper.CaseInsensitiveIndexOf(firstParameterPhrase, "date") >= 0 ) {
                    returnValueType = BasicValueType.DATETIME;
                }
                else if ( StringHelper.CaseInsensitiveIndexOf(firstParameterPhrase, "boolean") >= 0 ) {
                    returnValueType = BasicValueType.BOOL;
                }
                else if ( StringHelper.CaseInsensitiveIndexOf(firstParameterPhrase, "cursor") >= 0 ) {
                    returnValueType = BasicValueType.ORACLE_CURSOR;
                }
                else if ( StringHelper.CaseInsensitiveIndexOf(firstParameterPhrase, "count") >= 0 ) {
                    returnValueType = BasicValueType.NUMERIC;
                }
                else if ( StringHelper.CaseInsensitiveIndexOf(firstParameterPhrase, "_id%") >= 0 ) {
                    returnValueType = BasicValueType.NUMERIC;
                }
                else if ( StringHelper.CaseInsensitiveIndexOf(firstParameterPhrase, ".text%") >= 0 ) {
                    returnValueType = BasicValueType.STRING;
                }
                else if ( StringHelper.CaseInsensitiveIndexOf(firstParameterPhrase, "_name%") >= 0 ) {
                    returnValueType = BasicValueType.STRING;
                }
                else if ( StringHelper.CaseInsensitiveIndexOf(firstParameterPhrase, "_amt%") >= 0 ) {
                    returnValueType = BasicValueType.NUMERIC;
                }
                else if ( StringHelper.CaseInsensitiveIndexOf(firstParameterPhrase, "_rate%") >= 0 ) {
                    returnValueType = BasicValueType.NUMERIC;
                }
                else {
                    Logs.Trc.Log(false, this, "GetFirstParameterFrom", "First parameter type not identified for:", 
                        new StringValueNameValuePair("First Parameter Phrase: ", "'" + firstParameterPhrase + "'")
                    );
                }
            }

            return new DDLFunctionParameter("retVal", "retVal", DDLParameterBase.TypeOfParameter.RETURN_VALUE, returnValueType);
        }

        /// <summary>
        /// Splits on commas and builds a parameter from each non-empty piece. Any parameter whose
        /// cleaned-up name is exactly "pv_sUserName" is left out. Phrase numbers passed on are
        /// 1-based for the log messages. The two Indent calls are balanced by the two UnIndent
        /// calls at the end.
        /// </summary>
        protected DDLFunctionParameter[] GetParametersFromParametersPhrase(string functionName, string parametersPhrase) {
            DDLFunctionParameter[] parameters = null;

            Logs.Dbg.Log(EmptyObject(parametersPhrase), this, "GetParametersFromParametersPhrase", "No phrase provided");

            if ( !EmptyObject(parametersPhrase) ) {
                String[] parameterPhrases = StringHelper.Split(parametersPhrase, ",", true, true);

                if ( parameterPhrases != null ) {
                    Logs.Trc.Log(false, this, "GetParametersFromParametersPhrase", "Parameters from Parameters Phrase:",
                        new StringValueNameValuePair("Procedure Name",PackageName +"."+ functionName),
                        new StringValueNameValuePair("Phrase", parametersPhrase)
                        );

                    Logs.Trc.Indent(false);

                    Logs.Trc.Log(false, this, "GetParametersFromParametersPhrase", "Parameters Generated:");
                    Logs.Trc.Indent(false);

                    int numberOfParameters = parameterPhrases.Length;
                    for ( int i = 0; i < numberOfParameters; i++ ) {
                        String phrase = parameterPhrases[i];
                        Logs.Dbg.Log(EmptyObject(phrase), this, "GetParametersFromParametersPhrase", "No '" + StringHelper.GetFirstLineFrom(functionName) + "' parameter string at " + i);

                        if ( !EmptyObject(phrase) ) {
                            DDLFunctionParameter parameter = GetParameterFromParameterPhrase(functionName, phrase, i + 1);

                            if ( parameter != null && parameter.CleanedUpParameterName.CompareTo("pv_sUserName") != 0 ) {
                                parameters = (DDLFunctionParameter[])ArrayHelper.Append(parameters, parameter, typeof(DDLFunctionParameter));
                                Logs.Trc.Log(false, this, "GetParametersFromParametersPhrase", parameter.RawParameterName + " --> " + parameter.CleanedUpParameterName);
                            }
                        }
                    }

                    Logs.Trc.UnIndent(false);
                    Logs.Trc.UnIndent(false);
                }               
            }
            return parameters;
        }

        /// <summary>
        /// Example: "p_id IN NUMBER -- key" loses its comment and becomes "p_id IN NUMBER". The
        /// name is "p_id", up to the first whitespace. The direction is taken from the keyword
        /// found after that whitespace, here IN, and the value type from the last word, "NUMBER". A
        /// phrase with no whitespace yields no parameter and is logged.
        /// </summary>
        protected DDLFunctionParameter GetParameterFromParameterPhrase(String functionName, String parameterPhrase, int phraseNumber) {
            DDLFunctionParameter parameter = null;

            parameterPhrase = StringHelper.StripCommentsFromLines(parameterPhrase, "--");
            parameterPhrase = parameterPhrase.Trim();
            if ( !EmptyObject(parameterPhrase) ) {
                String stringFound = null;
                int firstPosition = -1;
                // Searching from the first whitespace keeps letters in the parameter name itself
                // from being taken as IN or OUT.
                StringHelper.FirstStringFoundIn(parameterPhrase.Substring(Math.Max(0, StringHelper.FirstWhiteSpacePositionIn(parameterPhrase))), new String[] { "IN OUT", "INOUT", "IN", "OUT", "in out", "inout", "in", "out" }, out stringFound, out firstPosition);

                firstPosition = StringHelper.FirstWhiteSpacePositionIn(parameterPhrase);
                if(firstPosition > 0) {
                    String rawParameterName = parameterPhrase.Substring(0, firstPosition);
                    rawParameterName = rawParameterName.Trim();
                    DDLParameterBase.TypeOfParameter parameterType = GetParameterTypeFromValueTypePhrase(rawParameterName, stringFound);

                    BasicValueType valType = BasicValueType.STRING;
                    // Stripping comments first matters here, because otherwise a trailing comment
                    // word would be read as the type.
                    int lastPosition = StringHelper.LastWhiteSpacePositionIn(parameterPhrase) + 1;
                    if ( lastPosition >= 0 ) {
                        String valTypePhrase = parameterPhrase.Substring(lastPosition);

                        valType = GetValTypeFromValueTypePhrase(rawParameterName, valTypePhrase);
                    }
                    else {
                        Logs.Dbg.Log(this, "GetParameterFromParameterPhrase", "Unable to locate the beginning of the '" + StringHelper.GetFirstLineFrom(functionName) + "' value type phrase (number " + phraseNumber + " in:");
                        Logs.Dbg.Indent();
                        Logs.Dbg.Log(this, "GetParameterFromParameterPhrase", parameterPhrase);
                        Logs.Dbg.UnIndent();
                    }
                    
                    parameter = new DDLFunctionParameter(rawParameterName, GetMethodParameterName(rawParameterName, parameterType), parameterType, valType);
                }
                else {
                    Logs.Dbg.Log(this, "GetParameterFromParameterPhrase", "Couldn't locate the end of the '" + StringHelper.GetFirstLineFrom(functionName) + "' parameter name on parameter " + phraseNumber + " phrase:");
                    Logs.Dbg.Indent();
                    Logs.Dbg.Log(this, "GetParameterFromParameterPhrase", parameterPhrase);
                    Logs.Dbg.UnIndent();
                }
            }
            return parameter;
        }

        /// <summary>
        /// Empty text defaults to STRING; otherwise the mapper's indexer decides, and an UNKNOWN
        /// result is only logged.
        /// </summary>
        protected virtual BasicValueType GetValTypeFromValueTypePhrase(String rawParameterName, String valueTypePhrase) {
            BasicValueType valType = BasicValueType.STRING;

            Logs.Dbg.Log(EmptyObject(valueTypePhrase), this, "GetValTypeFromValueTypePhrase", "No value type phrase provided");

            if ( !EmptyObject(valueTypePhrase) ) {
                DDLBasicValueTypeStringBeginsWithCollection beginningMapper = GetNewBasicValueTypeMapper();
                Logs.Dbg.Log(beginningMapper, this, "GetValTypeFromValueTypePhrase", "No data value mapper found");

                if (beginningMapper!=null) {
                    valType = beginningMapper[valueTypePhrase];
                }

                Logs.Dbg.Log(valType == BasicValueType.UNKNOWN, this, "GetValTypeFromValueTypePhrase", "Unable to acquire value type from: " + valueTypePhrase);
            }

            return valType;
        }

        /// <summary>
        /// No direction keyword means IN; a phrase the mapper cannot classify yields whatever it
        /// returns, and UNKNOWN is logged.
        /// </summary>
        protected virtual DDLParameterBase.TypeOfParameter GetParameterTypeFromValueTypePhrase(String rawParameterName, String parameterTypePhrase) {
            DDLParameterBase.TypeOfParameter parameterType = DDLParameterBase.TypeOfParameter.IN;

            if ( !EmptyObject(parameterTypePhrase) ) {
                DDLFunctionParameterTypeStringBeginsWithCollection beginningMapper = GetNewParameterValueTypeMapper();
                Logs.Dbg.Log(beginningMapper, this, "GetParameterTypeFromValueTypePhrase", "No data value mapper found");

                if ( beginningMapper != null ) {
                    parameterType = beginningMapper[parameterTypePhrase];
                }

                Logs.Dbg.Log(parameterType == DDLParameterBase.TypeOfParameter.UNKNOWN, this, "GetParameterTypeFromValueTypePhrase", "Unable to acquire parameter type from: '" + parameterTypePhrase + "' for parameter named '" + rawParameterName + "'");
            }

            return parameterType;
        }

        protected virtual DDLFunctionParameterTypeStringBeginsWithCollection GetNewParameterValueTypeMapper() {
            return new DDLFunctionParameterTypeStringBeginsWithCollection();
        }
    }
}
