/*
 * Feeds small Oracle DDL texts to the package, procedure and function parsers and to the type
 * lookup collections, then checks the parsed names, parameter directions and mapped value types.
 * Lines joins fragments with the platform newline and adds one more at the end, so every parsed
 * text ends on a line break. Describe reduces a parameter to name, direction and value type, so
 * whole parameter lists can be compared as string arrays. The package test parses inside
 * try/finally so that a text file in the working directory is deleted whether or not parsing
 * throws.
 */
using System;
using System.IO;
using Common.Parsers.Implementations.DDL;
using Common.Parsers.Implementations.DDL.Functions;
using Common.Parsers.Implementations.DDL.Packages;
using Common.Parsers.Implementations.DDL.Procedures;
using Common.Util;
using Xunit;

namespace Tests.Common
{
	public class DdlParserTests
	{
		/// <summary>
		/// Each fragment becomes one line and the trailing newline closes the last one; the
		/// procedure and function tests pass an empty first fragment so their text starts with a
		/// line break.
		/// </summary>
		static string Lines(params string[] lines)
		{
			return string.Join(Environment.NewLine, lines) + Environment.NewLine;
		}

		/// <summary>
		/// Name, direction and value type are separated by single spaces, e.g. "p_id INOUT
		/// NUMERIC", so the assertions read close to the DDL.
		/// </summary>
		static string Describe(DDLParameterBase p)
		{
			return p.RawParameterName + " " + p.ParameterType + " " + p.ValueType;
		}

		[Fact]
		public void PackagesParserFindsPackagesProceduresFunctionsAndParameters()
		{
			// The text mixes keyword case, puts "IS " with a trailing space on its own line, adds
			// a stray asterisk line and a trailing "--" comment, and ends with a second package
			// that declares nothing; the assertions show the parser copes with each of these.
			string ddl = Lines(
				"create or replace",
				"package emp_api",
				"IS ",
				"  * tutorial line",
				"  procedure add_emp(p_name IN VARCHAR2, p_salary IN NUMBER, p_id OUT NUMBER); -- adds",
				"  PROCEDURE move_emp(p_id in out NUMBER, p_when IN DATE);",
				"  FUNCTION count_emps(p_dept IN VARCHAR2) RETURN NUMBER;",
				"  function last_login RETURN DATE;",
				"end emp_api;",
				"PACKAGE empty_pkg",
				"IS",
				"END;");
			object[] results;
			try
			{
				results = new DDLPackagesParser().Parse(ddl);
			}
			finally
			{
				File.Delete("DDL With High-Level Substitutions.txt");
			}

			// Two packages come back in the order they appear; the package name is upper-cased,
			// while RawName of procedures and functions keeps the DDL's case.
			Assert.Equal(2, results.Length);
			DDLPackage package = (DDLPackage)results[0];
			Assert.Equal("EMP_API", package.PackageName);
			Assert.Equal(new[] { "add_emp", "move_emp" }, Array.ConvertAll(package.Procedures, p => p.RawName));
			// VARCHAR2 maps to STRING and NUMBER to NUMERIC; lower-case "in out" becomes INOUT and
			// DATE becomes DATETIME.
			Assert.Equal(new[] { "p_name IN STRING", "p_salary IN NUMERIC", "p_id OUT NUMERIC" },
				Array.ConvertAll(package.Procedures[0].Parameters, Describe));
			Assert.Equal(new[] { "p_id INOUT NUMERIC", "p_when IN DATETIME" },
				Array.ConvertAll(package.Procedures[1].Parameters, Describe));
			DDLFunction function = package.Functions[0];
			Assert.Equal("count_emps", function.RawName);
			Assert.Equal(BasicValueType.NUMERIC, function.ReturnType);
			// The declared parameter is taken from the last index because a function's parameter
			// list also holds a return-value entry, which the assertions below show as the only
			// entry of a parameterless function.
			Assert.Equal("p_dept IN STRING", Describe(function.Parameters[function.Parameters.Length - 1]));
			Assert.Equal("last_login", package.Functions[1].RawName);
			Assert.Equal(new[] { "retVal RETURN_VALUE DATETIME" }, Array.ConvertAll(package.Functions[1].Parameters, Describe));

			// A package that declares no procedures leaves Procedures null rather than an empty
			// array, so callers need a null check.
			DDLPackage empty = (DDLPackage)results[1];
			Assert.Equal("EMPTY_PKG", empty.PackageName);
			Assert.Null(empty.Procedures);
		}

		[Fact]
		public void OverloadedProceduresGetUniqueMethodNames()
		{
			// Of three procedures named log_it, only the second, whose single VARCHAR2 parameter
			// matches the first's type, is renamed log_it_2; the third, taking NUMBER, keeps the
			// plain name.
			DDLProceduresParser parser = new DDLProceduresParser(new DDLPackage("p"));
			object[] results = parser.Parse(Lines("",
				"PROCEDURE log_it(p_msg IN VARCHAR2);",
				"PROCEDURE log_it(p_text IN VARCHAR2);",
				"PROCEDURE log_it(p_code IN NUMBER);"));
			Assert.Equal(new[] { "log_it", "log_it_2", "log_it" }, Array.ConvertAll(results, r => ((DDLProcedure)r).CleanedUpName));
		}

		[Fact]
		public void PlSqlIntegerAndFloatingParametersGetNumberTypes()
		{
			// BINARY_INTEGER and PLS_INTEGER both map to INT, BINARY_FLOAT to FLOAT and
			// BINARY_DOUBLE to DOUBLE.
			object[] results = new DDLProceduresParser(new DDLPackage("p")).Parse(Lines("",
				"PROCEDURE tally(p_count IN BINARY_INTEGER, p_step IN PLS_INTEGER, p_rate IN BINARY_FLOAT, p_total OUT BINARY_DOUBLE);"));
			Assert.Equal(new[] { "p_count IN INT", "p_step IN INT", "p_rate IN FLOAT", "p_total OUT DOUBLE" },
				Array.ConvertAll(((DDLProcedure)results[0]).Parameters, Describe));
		}

		[Fact]
		public void ParameterNamesHoldingDirectionWordsAndQuotedCommaDefaultsAreParsed()
		{
			// The name p_outdir contains the word "out" and the default ',' holds a comma inside
			// quotes; the expected lists show neither an OUT direction nor an extra parameter
			// results. Both the := and the DEFAULT syntax are covered.
			object[] procedures = new DDLProceduresParser(new DDLPackage("p")).Parse(Lines("",
				"PROCEDURE put_line(p_outdir IN VARCHAR2, p_sep IN VARCHAR2 := ',');"));
			Assert.Equal(new[] { "p_outdir IN STRING", "p_sep IN STRING" },
				Array.ConvertAll(((DDLProcedure)procedures[0]).Parameters, Describe));
			object[] functions = new DDLFunctionsParser(new DDLPackage("p")).Parse(Lines("",
				"FUNCTION join_it(p_outdir IN VARCHAR2, p_sep IN VARCHAR2 DEFAULT ',') RETURN VARCHAR2;"));
			Assert.Equal(new[] { "retVal RETURN_VALUE STRING", "p_outdir IN STRING", "p_sep IN STRING" },
				Array.ConvertAll(((DDLFunction)functions[0]).Parameters, Describe));
		}

		[Fact]
		public void TypeCollectionsMapPhraseBeginningsAndUnknowns()
		{
			// Lookups match the beginning of a phrase regardless of case: "in out" gives INOUT,
			// "OUT NOCOPY" gives OUT, and RETURN, which no entry matches, gives UNKNOWN instead of
			// throwing.
			DDLProcedureParameterTypeStringBeginsWithCollection directions = new DDLProcedureParameterTypeStringBeginsWithCollection();
			Assert.Equal(DDLParameterBase.TypeOfParameter.INOUT, directions["in out"]);
			Assert.Equal(DDLParameterBase.TypeOfParameter.OUT, directions["OUT NOCOPY"]);
			Assert.Equal(DDLParameterBase.TypeOfParameter.UNKNOWN, directions["RETURN"]);
			Assert.Equal(DDLParameterBase.TypeOfParameter.IN, new DDLFunctionParameterTypeStringBeginsWithCollection()["in"]);

			DDLBasicValueTypeStringBeginsWithCollection types = new DDLBasicValueTypeStringBeginsWithCollection();
			// "long raw" maps to BYTE_ARRAY while plain LONG maps to STRING, so the longer phrase
			// wins even though it also begins with LONG. After Add("XML", STRING), XMLTYPE is
			// found by its beginning and no longer reports UNKNOWN.
			Assert.Equal(BasicValueType.BYTE_ARRAY, types["long raw"]);
			Assert.Equal(BasicValueType.STRING, types["LONG"]);
			Assert.Equal(BasicValueType.ORACLE_CURSOR, types["SYS_REFCURSOR"]);
			Assert.Equal(BasicValueType.UNKNOWN, types["XMLTYPE"]);
			types.Add("XML", BasicValueType.STRING);
			Assert.Equal(BasicValueType.STRING, types["XMLTYPE"]);
		}

		[Fact]
		public void FlattenWhiteSpaceKeepsWordsBeforeLineEnds()
		{
			// The space and tab before the newline are dropped, the newline itself stays, and the
			// run of three spaces collapses to one.
			Assert.Equal("IS" + Environment.NewLine + "a b", StringHelper.FlattenWhiteSpaceIn("IS \t\na   b"));
		}
	}
}
