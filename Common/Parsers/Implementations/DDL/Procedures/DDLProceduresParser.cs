/*
 * Turns the text of a DDL package's PROCEDURE declarations into DDLProcedure objects. It gives its
 * base a segment start string, made of a newline followed by PROCEDURE, and a semicolon as the end
 * string. It also gives a cleanup pass that removes default values and quoted commas, which would
 * otherwise break the comma split of parameters. Each phrase given to GetResultsFromPhrase is
 * split into a name and the text between its parentheses. That text is split on commas, each piece
 * becomes a DDLProcedureParameter whose mode and value type come from mapper collections, and the
 * procedure is built with a method name from GetMethodName.
 */
using System;

namespace Common.Parsers.Implementations.DDL.Procedures
{
	public class DDLProceduresParser : DDLMethodsParserBase
	{
		public DDLProceduresParser(Packages.DDLPackage package)
			: base(package, typeof(DDLProcedure))
		{
		}

		protected override string GetRepeatedSegmentStartingString()
		{
			// Because of the leading newline, only a PROCEDURE keyword at the start of a line
			// matches; DoPreParsingReplacements uppercases such keywords so that the lowercase
			// form matches too.
			return BaseClasses.BaseClass.NL + "PROCEDURE";
		}

		protected override string GetRepeatedSegmentEndingString()
		{
			return ";";
		}

		protected override string DoPreParsingReplacements(string source)
		{
			string parameter_cleaned_source = source;

			// A null source is returned unchanged.
			if (source != null)
			{
				// The := ',' and default ',' forms are removed before the bare quoted comma,
				// because removing the bare one first would leave a dangling := or default behind;
				// left in, the comma inside the quotes would split one parameter into two at the
				// comma split.
				parameter_cleaned_source = parameter_cleaned_source.Replace(":= \',\'", "");
				parameter_cleaned_source = Util.StringHelper.CaseInsensitiveReplace(parameter_cleaned_source, "default \',\'", "");
				parameter_cleaned_source = parameter_cleaned_source.Replace("\',\'", "");
				// Drops the := '' and := 1 defaults so that the last word of a parameter is its
				// type; for example 'p_n IN NUMBER := 1' becomes 'p_n IN NUMBER ', and the
				// trailing space is trimmed later.
				parameter_cleaned_source = parameter_cleaned_source.Replace(":= ''", "");
				parameter_cleaned_source = parameter_cleaned_source.Replace(":= 1", "");

				// Joins the two-word mode into the single word INOUT, which the mode word list in
				// GetParameterFromParameterPhrase also contains.
				parameter_cleaned_source = Util.StringHelper.CaseInsensitiveReplace(parameter_cleaned_source, "in out", "INOUT");

				parameter_cleaned_source = Util.StringHelper.CaseInsensitiveReplace(parameter_cleaned_source, BaseClasses.BaseClass.NL + "procedure", (BaseClasses.BaseClass.NL + "PROCEDURE"));
			}

			return parameter_cleaned_source;
		}

		protected override object[] GetResultsFromPhrase(string phrase)
		{
			// Stays null unless every step below succeeds, so at most one procedure comes from a
			// phrase; a phrase with no parameter block, or whose parameters are all dropped or
			// fail to parse, gives null.
			DDLProcedure[] procedures = null;

			Logging.Logs.Dbg.Log(phrase, this, "GetResultsFromPhrase", "No source phrase provided");

			if (phrase != null)
			{
				string procedure_name = null;
				string parameters_phrase = null;

				SplitNameFromParameters(phrase, out procedure_name, out parameters_phrase);

				// Traps only when the debug flag is set and both the package name and the
				// procedure name match, compared case-insensitively.
				Trap(Definitions.CommonDbgDefinitions.DBG_TRAP_ON_PROCEDURE_BEING_PARSED && Util.StringHelper.CaseInsensitiveCompareTo(this.PackageName, "BUILD_TREE") == 0 && Util.StringHelper.CaseInsensitiveCompareTo(procedure_name, "lov_project") == 0, "Trapped on procedure named: " + this.PackageName + "." + procedure_name);

				if (!EmptyObject(procedure_name))
				{
					if (!EmptyObject(parameters_phrase))
					{
						DDLProcedureParameter[] parameters = GetParametersFromParametersPhrase(procedure_name, parameters_phrase);

						if (!EmptyArray(parameters))
						{
							string method_name = GetMethodName(this.PackageName, procedure_name, parameters, false);

							DDLProcedure procedure = CreateDDLProcedureFrom(this.Package, procedure_name, method_name, parameters);

							procedures = (DDLProcedure[])Util.ArrayHelper.Append(procedures, procedure, typeof(DDLProcedure));
						}
					}
				}
			}

			return procedures;
		}

		/// <summary>
		/// Being virtual, a subclass can return its own DDLProcedure type here; the object built
		/// here takes this.Package as its package.
		/// </summary>
		protected virtual DDLProcedure CreateDDLProcedureFrom(Packages.DDLPackage package, string procedureName, string methodName, DDLProcedureParameter[] parameters)
		{
			return new DDLProcedure(this.Package, procedureName, methodName, parameters);
		}

		protected void SplitNameFromParameters(string phrase, out string procedureName, out string parametersPhrase)
		{
			// Both outputs start as null, so a null phrase leaves both null, and a phrase without
			// '(' leaves parametersPhrase null.
			procedureName = null;
			parametersPhrase = null;

			Logging.Logs.Dbg.Log(phrase, this, "SplitNameFromParameters", "No phrase provided");

			if (phrase != null)
			{
				phrase = phrase.Trim();

				// For 'GET_X (p_id IN NUMBER, p_s OUT VARCHAR2)' the '(' is at 6, so the name is
				// 'GET_X ' before trimming, and the text after the '(' is then searched for ')'.
				int open_paren_pos = phrase.IndexOf("(");

				if (open_paren_pos >= 0)
				{
					procedureName = phrase.Substring(0, open_paren_pos);
					// TrimEnd with an empty char array removes trailing white space, here the
					// space before the '('.
					procedureName = procedureName.TrimEnd(new char[] { });

					phrase = phrase.Substring(open_paren_pos + 1, phrase.Length - (open_paren_pos + 1));

					// The first ')' in the remainder closes the block, which gives 'p_id IN
					// NUMBER, p_s OUT VARCHAR2'; with no ')' the parameters stay null and the
					// remainder is logged.
					int close_paren_pos = phrase.IndexOf(")");

					if (close_paren_pos >= 0)
					{
						parametersPhrase = phrase.Substring(0, close_paren_pos);

						parametersPhrase = Util.StringHelper.SafeTrimEnd(parametersPhrase);
					}
					else
					{
						Logging.Logs.Dbg.Log(this, "SplitNameFromParameters", "Couldn't find the parameter block end ')' in:");

						Logging.Logs.Dbg.Indent();

						Logging.Logs.Dbg.Log(this, "SplitNameFromParameters", phrase);

						Logging.Logs.Dbg.UnIndent();
					}
				}
				else
				{
					// With no parentheses the whole trimmed phrase becomes the name, and
					// GetResultsFromPhrase then builds nothing, because the parameters phrase is
					// empty.
					procedureName = phrase;
				}

				if (EmptyObject(procedureName))
				{
					Logging.Logs.Dbg.Log(this, "SplitNameFromParameters", "Phrase containing empty procedure name: '" + phrase + "'" );
				}
			}

			Logging.Logs.Trc.Log(false,
								this, 
								"SplitNameFromParameters",
								"DDL Procedures Phrases Separated:",
								new Collections.StringValueNameValuePair[]
								{
									new Collections.StringValueNameValuePair("Phrase: ", "'" + phrase + "'"),
									new Collections.StringValueNameValuePair("Procedure Name: ", "'" + procedureName + "'"),
									new Collections.StringValueNameValuePair("Parameters Phrase: ", "'" + parametersPhrase + "'")
								}
								);
		}

		protected DDLProcedureParameter[] GetParametersFromParametersPhrase(string procedureName, string parametersPhrase)
		{
			DDLProcedureParameter[] parameters = null;

			Logging.Logs.Dbg.Log(EmptyObject(parametersPhrase), this, "GetParametersFromParametersPhrase", "No phrase provided");

			if (!EmptyObject(parametersPhrase))
			{
				// The split is on commas, which is why quoted commas were removed in
				// DoPreParsingReplacements.
				string[] parameter_phrase_segments = Util.StringHelper.Split(parametersPhrase, ",", true, true);

				if (parameter_phrase_segments != null)
				{
					Logging.Logs.Trc.Log(false, 
										this, 
										"GetParametersFromParametersPhrase", 
										"Parameters from Parameters Phrase:", 
										new Collections.StringValueNameValuePair[]
										{
											new Collections.StringValueNameValuePair("Procedure Name", this.PackageName + "." + procedureName),
											new Collections.StringValueNameValuePair("Phrase", parametersPhrase)
										}
										);

					Logging.Logs.Trc.Indent(false);
					{
						Logging.Logs.Trc.Log(false, this, "GetParametersFromParametersPhrase", "Parameters Generated:");

						Logging.Logs.Trc.Indent(false);
						{								
							// parameter_counter counts every segment, including those that are
							// skipped, so the number shown in messages is the segment's zero-based
							// position in the split.
							for (int parameter_counter = 0, parameter_count = parameter_phrase_segments.Length ; parameter_counter < parameter_count ; parameter_counter++)
							{
								string parameter_phrase = parameter_phrase_segments[parameter_counter];

								Logging.Logs.Dbg.Log(EmptyObject(parameter_phrase), this, "GetParametersFromParametersPhrase", "No parameter string at " + parameter_counter + " in the " + Util.StringHelper.GetFirstLineFrom(procedureName) + " procedure");

								if (!EmptyObject(parameter_phrase))
								{
									DDLProcedureParameter parameter = GetParameterFromParameterPhrase(procedureName, parameter_phrase, parameter_counter);

									if (parameter != null)
									{
										// A parameter whose cleaned-up name is pv_sUserName is
										// left out of the list, so it is passed neither to
										// GetMethodName nor to the procedure.
										if (parameter.CleanedUpParameterName.CompareTo("pv_sUserName") != 0)
										{										
											parameters = (DDLProcedureParameter[])Util.ArrayHelper.Append(parameters, parameter, typeof(DDLProcedureParameter));
											
											Logging.Logs.Trc.Log(false, this, "GetParametersFromParametersPhrase", parameter.RawParameterName + " --> " + parameter.CleanedUpParameterName);
										}
									}
								}
							}
						}
						Logging.Logs.Trc.UnIndent(false);
					}
					Logging.Logs.Trc.UnIndent(false);
				}
			}

			return parameters;
		}

		protected DDLProcedureParameter GetParameterFromParameterPhrase(string procedureName, string parameterPhrase, int phraseNumber)
		{
			DDLProcedureParameter parameter = null;

			parameterPhrase = Util.StringHelper.StripCommentsFromLines(parameterPhrase, "--");

			// After trimming, the first whitespace marks the end of the name and the last
			// whitespace marks the start of the type.
			parameterPhrase = parameterPhrase.Trim();

			if (!EmptyObject(parameterPhrase))
			{
				string value_type_phrase_word = null;
				int value_type_start = -1;
				// Searches the text after the name for a mode word, with the two-word and joined
				// forms listed before IN and OUT; Math.Max keeps the start index at zero or more,
				// and only the word found is kept, since its position is overwritten next.
				Util.StringHelper.FirstStringFoundIn(
								parameterPhrase.Substring(Math.Max(0, Util.StringHelper.FirstWhiteSpacePositionIn(parameterPhrase))),
								new string[]
								{
									"IN OUT",
									"INOUT",
									"IN",
									"OUT",
									"in out",
									"inout",
									"in",
									"out"
								},
								out value_type_phrase_word,
								out value_type_start
								);

				// For 'p_id IN NUMBER' the first whitespace is at 4, so the raw name is 'p_id'; a
				// result of zero or less means no end of the name was found, and only a log entry
				// results.
				value_type_start = Util.StringHelper.FirstWhiteSpacePositionIn(parameterPhrase);

				if (value_type_start > 0 )
				{
					string raw_parameter_name = parameterPhrase.Substring(0, value_type_start);
					raw_parameter_name = raw_parameter_name.Trim();

					// When no mode word was found, GetParameterTypeFromValueTypePhrase returns its
					// default of IN.
					DDLParameterBase.TypeOfParameter co_parameter_type = GetParameterTypeFromValueTypePhrase(raw_parameter_name, value_type_phrase_word);

					Util.BasicValueType co_value_type = Util.BasicValueType.STRING;

					// The last word is taken as the type: in 'p_id IN NUMBER' the last whitespace
					// is at 7, so value_start is 8 and the type phrase is 'NUMBER'.
					int value_start = Util.StringHelper.LastWhiteSpacePositionIn(parameterPhrase) + 1;

					if (value_start >= 0)
					{
						string raw_value_type_phrase = parameterPhrase.Substring(value_start);

						co_value_type = GetValTypeFromValueTypePhrase(raw_parameter_name, raw_value_type_phrase);
					}
					else
					{
						Logging.Logs.Dbg.Log(this, "GetParameterFromParameterPhrase", "Unable to locate the beginning of the '" + Util.StringHelper.GetFirstLineFrom(procedureName) + "' value type phrase (number " + phraseNumber + " in:");

						Logging.Logs.Dbg.Indent();

						Logging.Logs.Dbg.Log(this, "GetParameterFromParameterPhrase", parameterPhrase);

						Logging.Logs.Dbg.UnIndent();
					}

					// The parameter keeps the raw name together with the method parameter name
					// from GetMethodParameterName, which is also given the mode.
					parameter = new DDLProcedureParameter(raw_parameter_name, GetMethodParameterName(raw_parameter_name, co_parameter_type), co_parameter_type, co_value_type);
				}
				else
				{
					Logging.Logs.Dbg.Log(this, "GetParameterFromParameterPhrase", "Couldn't locate the end of the '" + Util.StringHelper.GetFirstLineFrom(procedureName) + "' parameter name on parameter " + phraseNumber + " phrase:");

					Logging.Logs.Dbg.Indent();

					Logging.Logs.Dbg.Log(this, "GetParameterFromParameterPhrase", parameterPhrase);

					Logging.Logs.Dbg.UnIndent();
				}
			}

			return parameter;
		}

		protected virtual Util.BasicValueType GetValTypeFromValueTypePhrase(string rawParameterName, string valueTypePhrase)
		{
			// STRING is kept when the phrase is empty or no mapper is returned; a mapper result of
			// UNKNOWN is returned as it is and logged.
			Util.BasicValueType valueType = Util.BasicValueType.STRING;

			Logging.Logs.Dbg.Log(EmptyObject(valueTypePhrase), this, "GetValTypeFromValueTypePhrase", "No value type phrase provided");

			if (!EmptyObject(valueTypePhrase))
			{
				// A new mapper is requested from GetNewBasicValueTypeMapper on every call and is
				// indexed by the whole type phrase.
				DDLBasicValueTypeStringBeginsWithCollection valuesToValuesMapper = GetNewBasicValueTypeMapper();

				Logging.Logs.Dbg.Log(valuesToValuesMapper, this, "GetValTypeFromValueTypePhrase", "No data value mapper found");

				if (valuesToValuesMapper != null)
				{
					valueType = valuesToValuesMapper[valueTypePhrase];
				}

				Logging.Logs.Dbg.Log(valueType == Util.BasicValueType.UNKNOWN, this, "GetValTypeFromValueTypePhrase", "Unable to acquire value type from: " + valueTypePhrase);
			}

			return valueType;
		}

		protected virtual DDLParameterBase.TypeOfParameter GetParameterTypeFromValueTypePhrase(string rawParameterName, string parameterTypePhrase)
		{
			// IN is kept for an empty mode word or a missing mapper; an UNKNOWN result from the
			// mapper is returned and logged together with the parameter name.
			DDLParameterBase.TypeOfParameter parameterType = DDLParameterBase.TypeOfParameter.IN;

			if (!EmptyObject(parameterTypePhrase))
			{
				DDLProcedureParameterTypeStringBeginsWithCollection valuesToValuesMapper = GetNewParameterValueTypeMapper();

				Logging.Logs.Dbg.Log(valuesToValuesMapper, this, "GetParameterTypeFromValueTypePhrase", "No data value mapper found");

				if (valuesToValuesMapper != null)
				{
					parameterType = valuesToValuesMapper[parameterTypePhrase];
				}

				Logging.Logs.Dbg.Log(parameterType == DDLParameterBase.TypeOfParameter.UNKNOWN, this, "GetParameterTypeFromValueTypePhrase", "Unable to acquire parameter type from: '" + parameterTypePhrase + "' for parameter named '" + rawParameterName + "'");
			}

			return parameterType;
		}

		/// <summary>
		/// Being virtual, a subclass can supply its own mode table here; a new one is made for each
		/// parameter that has a mode word.
		/// </summary>
		protected virtual DDLProcedureParameterTypeStringBeginsWithCollection GetNewParameterValueTypeMapper()
		{
			return new DDLProcedureParameterTypeStringBeginsWithCollection();
		}
	}
}
