namespace Common.Parsers.Implementations.DDL.Packages {
	using System;

	using Common.Logging;
	using Common.Parsers.Implementations.DDL.Functions;
	using Common.Parsers.Implementations.DDL.Procedures;
	using Common.Util;

	/// <summary>
	/// Encapsulates a DDL packages parser
	/// </summary>
	public class DDLPackagesParser : RepeatedSegmentsStringParserBase {
		/// <summary>
		/// Public constructor.
		/// Type is the return type for individual sub parsers
		/// </summary>
		public DDLPackagesParser() : base(typeof(DDLProcedure)) {}

		/// <summary>
		/// Gets or sets all method names which were already used
		/// To prevent name collisions/redfinitions, this array allows us to make sure we
		/// don't reuse previously used names.
		/// </summary>
		public string[] MethodNamesAlreadyUsed  { get { return m_methodNamesAlreadyUsed; } set { m_methodNamesAlreadyUsed = value; } }
		
		/// <summary>
		/// Gets the starting string that is needed to mark the beginning of repeated segments
		/// </summary>
		protected override string GetRepeatedSegmentStartingString()  { return NL+"PACKAGE";  }

		
		/// <summary>
		/// Gets the ending string that is needed to mark the ending of repeated segments
		/// </summary>
		protected override string GetRepeatedSegmentEndingString()  { return NL+"END";  }

		/// <summary>
		/// Performs some string replacements to source (NL+PACKAGE, NL+END) prior to the parsing happening
		/// </summary>
		protected override string DoPreParsingReplacements(string source)  {
			string source2 = source;
			if (source2 != null) {

				// Some services export package bodes that are dense, so we start by flattening all whitespace
				LogAndMeasureStepTimeStart("DoPreParsingReplacements", "Flattening the whitespace", "Flattening the whitespace");
				source2 = StringHelper.FlattenWhiteSpaceIn(source2);
				LogAndMeasureStepTimeEnd("DoPreParsingReplacements", "Flattening the whitespace", "Completed Flattening the whitespace");

				// At this point, we're good-to-go to use line-based text methods since we're confident
				// that each line is consistent with \n prefixes.
				string[] source2Lines = StringHelper.LinesFromString(source2);

				// First, remove any tutorial lines which begin with *, as they can screw-up parses later
				LogAndMeasureStepTimeStart("DoPreParsingReplacements", "Removing lines beginning with an *", "Removing lines beginning with an *");
				source2Lines = StringArrayHelper.RemoveLinesBeginningWith(source2Lines, "*");
				LogAndMeasureStepTimeEnd("DoPreParsingReplacements", "Removing lines beginning with an *", "Completed Removing lines beginning with an *");

				// Remove any trailing comment markers in individual lines
				LogAndMeasureStepTimeStart("DoPreParsingReplacements", "Trimming the lines at /* 's", "Trimming the lines at /* 's");
				source2Lines = StringArrayHelper.TrimLinesAt(source2Lines, "/*");
				LogAndMeasureStepTimeEnd("DoPreParsingReplacements", "Trimming the lines at /* 's", "Completed Trimming the lines at /* 's");
				LogAndMeasureStepTimeStart("DoPreParsingReplacements", "Trimming the lines at -- 's", "Trimming the lines at -- 's");
				source2Lines = StringArrayHelper.TrimLinesAt(source2Lines, "--");
				LogAndMeasureStepTimeEnd("DoPreParsingReplacements", "Trimming the lines at -- 's", "Completed Trimming the lines at -- 's");

				// Reinstantiate our source2 variable
				source2 = StringHelper.GetStringFromLines(source2Lines);

				// Remove any occurences of a table definition as exported by Quest Code Tester for Oracle
				LogAndMeasureStepTimeStart("DoPreParsingReplacements", "Removing TYPE segments", "Removing TYPE segments");
				// Removes each span from a line starting with TYPE up to the next ";". This way,
				// type declarations are gone before packages are split into procedures and
				// functions.
				source2 = StringHelper.RemoveSegmentsMarkedBy(source2, NL+"TYPE", ";");
				LogAndMeasureStepTimeEnd("DoPreParsingReplacements", "Removing TYPE segments", "Completed Removing TYPE segments");

				// Do the same for lowercasedness
				LogAndMeasureStepTimeStart("DoPreParsingReplacements", "Removing type segments", "Removing type segments");
				source2 = StringHelper.RemoveSegmentsMarkedBy(source2, NL+"type", ";");
				LogAndMeasureStepTimeEnd("DoPreParsingReplacements", "Removing type segments", "Completed Removing type segments");

				// Sometimes things are lower-cased.  We need to up-case for the parser.
				LogAndMeasureStepTimeStart("DoPreParsingReplacements", "Uppercasing package terms", "Uppercasing package terms");
				// The segment markers are the upper-case NL+"PACKAGE" and NL+"END", so lower-case
				// forms are normalized before splitting.
				source2 = StringHelper.CaseInsensitiveReplace(source2, NL+"package", NL+"PACKAGE");
				LogAndMeasureStepTimeEnd("DoPreParsingReplacements", "Uppercasing package terms", "Completed Uppercasing package terms");
				LogAndMeasureStepTimeStart("DoPreParsingReplacements", "Uppercasing end terms", "Uppercasing end terms");
				source2 = StringHelper.CaseInsensitiveReplace(source2, NL+"end", NL+"END");
				LogAndMeasureStepTimeEnd("DoPreParsingReplacements", "Uppercasing end terms", "Completed Uppercasing end terms");

				// The Quest Toad tool creates syntax that's not exactly what we're looking for
				LogAndMeasureStepTimeStart("DoPreParsingReplacements", "Replacing [nl]IS[nl]", "Replacing [nl]IS[nl]");
				source2 = StringHelper.CaseInsensitiveReplace(source2, NL+"IS"+NL, NL);
				LogAndMeasureStepTimeEnd("DoPreParsingReplacements", "Replacing [nl]IS[nl]", "Completed Replacing [nl]IS[nl]");

				// Write out the file lines for inspection
				FileHelper.WriteTextFile(@".\DDL With High-Level Substitutions.txt", source2);
			}

			return source2;
		}


		/// <summary>
		/// Gets the resulting array of objects which we obtain when parsing a source phrase
		/// </summary>
		protected override object[] GetResultsFromPhrase(string phrase)  {
			DDLPackage[] results = null;
			Logs.Dbg.Log(phrase, this, "GetResultsFromPhrase", "No source phrase provided");
			if (phrase != null) {			
				string packageName = null;
				string packageBody = null;
				SplitNameFromBody(phrase, out packageName, out packageBody);

				DDLProcedure[] procedures = null;
				DDLFunction[] functions = null;
				Logs.Trc.Log(false, this, "GetResultsFromPhrase", "DDL Package Name: '"+packageName+"'");

				string packageBodyTrimStart = "";
				if (packageBody != null) {
					packageBodyTrimStart = packageBody.TrimStart();
				}

				// A body that begins with "END;" is an empty package. Nothing is sub-parsed, but a
				// package with null procedures and functions is still returned.
				if (!StringHelper.BeginningMatches(packageBodyTrimStart, "END;")) {
					// Now parse the procedures
					DDLPackage package = new DDLPackage(packageName);
					DDLProceduresParser procedureParser = GetProcedureParser(package);
					// Used method names flow from this parser to the procedure parser, then to the
					// function parser, and back here. Each parser therefore sees the names taken
					// before it, including those from earlier packages, so procedures must be
					// parsed before functions.
					procedureParser.MethodNamesAlreadyUsed = MethodNamesAlreadyUsed;
					object[] proceduresResults = procedureParser.Parse(packageBody);
					if (!EmptyArray(proceduresResults)) {
						// Slots whose result fails the type check stay null, so these arrays may
						// contain nulls.
						procedures = new DDLProcedure[proceduresResults.Length];
						for (int i=0, iLen=proceduresResults.Length; i<iLen; i++) {
							object proceduresResult = proceduresResults[i];
							if (Logs.Dbg.VerifiedClassTypeAndNonNull(this, "GetResultsFromPhrase", typeof(DDLProcedure), proceduresResult, true)) {
								procedures[i] = (DDLProcedure)proceduresResults[i];
							}
						}
					}

					// Now parse the functions
					DDLFunctionsParser functionParser = GetFunctionParser(package);
					functionParser.MethodNamesAlreadyUsed = procedureParser.MethodNamesAlreadyUsed;
					object[] functionResults = functionParser.Parse(packageBody);
					if (!EmptyArray(functionResults)) {
						functions = new DDLFunction[functionResults.Length];
						for (int i=0, iLen=functionResults.Length; i<iLen; i++) {
							object functionsResult = functionResults[i];
							if (Logs.Dbg.VerifiedClassTypeAndNonNull(this, "GetResultsFromPhrase", typeof(DDLFunction), functionsResult, true)) {
								functions[i] = (DDLFunction)functionResults[i];
							}
						}
					}

					// Update list of used method names
					MethodNamesAlreadyUsed = functionParser.MethodNamesAlreadyUsed;
				}

				// Some debug info
				Logs.Trc.Log(false, this, "GetResultsFromPhrase", "Method name signatures produced:");
				Logs.Trc.Indent(false);
				// This dumps the cumulative list for all packages parsed so far, not just this
				// one.
				Logs.Trc.LogDump(false, this, "GetResultsFromPhrase", MethodNamesAlreadyUsed);
				Logs.Trc.UnIndent(false);

				// Finally create and load the object
				results = new DDLPackage[] { new DDLPackage(packageName, procedures, functions) };
			}
			return results;
		}


		/// <summary>
		/// Performs some adjustments to the phrase.
		/// Namely, we need to split out the package name
		/// </summary>
		protected void SplitNameFromBody(string phrase, out string packageName, out string packageBody)  {
			// Example: "PKG_A AS PROCEDURE p; END" gives name "PKG_A" and body " AS PROCEDURE p;
			// END". Leading whitespace of the body is kept and trailing whitespace is trimmed.
			packageName = null;
			packageBody = null;
			Logs.Dbg.Log(phrase, this, "SplitNameFromBody", "No source phrase provided");
			if (phrase != null) {
				phrase = phrase.Trim();
				int firstSpacePos = StringHelper.FirstWhiteSpacePositionIn(phrase);
				// Special feature: instances not using a keyword for their bodies
				if (firstSpacePos < 0) {
					// With no whitespace the whole phrase is the name and the body is empty. An
					// empty body does not begin with "END;", so sub-parsing still runs on it.
					firstSpacePos = phrase.Length;
				}
				packageName = phrase.Substring(0, firstSpacePos);
				packageName = packageName.Trim();
				packageBody = phrase.Substring(firstSpacePos);
				if (packageBody != null) {
					packageBody = packageBody.TrimEnd();
				}
			}
		}

		/// <summary>
		/// Returns the parser for procedures
		/// </summary>
		protected virtual DDLProceduresParser GetProcedureParser(DDLPackage package)  {  return new DDLProceduresParser(package);  }

		/// <summary>
		/// Returns the parser for functions
		/// </summary>
		protected virtual DDLFunctionsParser GetFunctionParser(DDLPackage package)  {  return new DDLFunctionsParser(package);  }

		// Holds the method names already used
		private string[] m_methodNamesAlreadyUsed;
	}
}
