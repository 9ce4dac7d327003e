/*
 * Checks the text dumps, exception descriptions and stack frames produced by the logging and
 * utility helpers. Dumps are line based, with each nesting level three spaces deeper, and are
 * split here on the platform newline, so the trailing newline shows up as a final empty element.
 * One test scans the assembly by reflection for every dumpable type it can create; another builds
 * a separate program with debug symbols and runs it under mono to read a source line number from a
 * stack frame.
 */
using System;
using System.Collections;
using System.CodeDom.Compiler;
using System.Diagnostics;
using System.IO;
using System.Linq;
using Common.BaseClasses;
using Common.Collections;
using Common.Logging;
using Common.Util;
using Microsoft.CSharp;
using Xunit;

namespace Tests.Common
{
	public class DumpTests
	{
		[Fact]
		public void DumpIndentsNestedValues()
		{
			string dump = new NameValuePair("colour", "red").Dump();
			string[] lines = dump.Split(new[] { Environment.NewLine }, StringSplitOptions.None);
			// The pair lists its two items, then its Name and Value properties, each indented
			// three spaces under the full type name.
			Assert.Equal(new[] { "Common.Collections.NameValuePair", "   Item 1: colour", "   Item 2: red", "   Name: colour", "   Value: red", "" }, lines);
		}

		[Fact]
		public void EveryDumpableNamesItselfOnItsFirstLine()
		{
			// Abstract types, interfaces, open generics and types without a public parameterless
			// constructor are filtered out because Activator cannot create them; the count check
			// stops the filter from passing while matching almost nothing.
			Type[] types = typeof(IDumpInterface).Assembly.GetTypes().Where(t => typeof(IDumpInterface).IsAssignableFrom(t)
				&& !t.IsAbstract && !t.IsInterface && !t.ContainsGenericParameters && t.GetConstructor(Type.EmptyTypes) != null).ToArray();
			Assert.True(types.Length > 100);
			foreach (Type type in types)
			{
				string dump = ((IDumpInterface)Activator.CreateInstance(type)).Dump(new Indentation(), "p");
				// Only the first line is checked; splitting on '\n' also works where the newline
				// is "\r\n", because the leftover '\r' does not affect Contains.
				Assert.Contains(type.Name, dump.Split('\n')[0]);
			}
		}

		[Fact]
		public void HelperDumpsArraysTablesAndNulls()
		{
			Hashtable table = new Hashtable();
			table["k"] = 5;
			// A null value prints as "[null]"; array elements are listed by index one level
			// deeper, under a header line that ends in a space.
			Assert.Equal("x: [null]" + Environment.NewLine, LoggingHelper.Dump(null, "x"));
			Assert.Contains("k", LoggingHelper.Dump(table, "t"));
			string[] lines = LoggingHelper.Dump(new[] { "a", "b" }, "s").Split(new[] { Environment.NewLine }, StringSplitOptions.None);
			Assert.Equal(new[] { "s: ", "   [0]: a", "   [1]: b", "" }, lines);
		}

		[Fact]
		public void UsefulDescriptionNamesMessageTypeDetailsAndInnerException()
		{
			Exception caught = null;
			try { throw new ArgumentOutOfRangeException("count", 7, "too many"); }
			catch (Exception e) { caught = e; }
			// The first three lines are skipped and the next eight compared: labels at three
			// spaces, values at six. Source is the assembly that threw, here the test assembly
			// named Tests.
			string[] lines = ExceptionHelper.GetUsefulDescription(caught).Split(new[] { Environment.NewLine }, StringSplitOptions.None);
			Assert.Equal(new[] { "   Exception Type:", "      System.ArgumentOutOfRangeException", "   Parameter Name:", "      count", "   Actual Value:", "      7", "   Source:", "      Tests" },
				lines.Skip(3).Take(8));
			string outer = ExceptionHelper.GetUsefulDescription(new ApplicationException("outer", new ArgumentException("inner")));
			// An inner exception appears under its own label as type name and message.
			Assert.Contains("   Inner Exception:" + Environment.NewLine + "      System.ArgumentException: inner", outer);
			Assert.Equal("<Null Exception>", ExceptionHelper.GetUsefulDescription(null));
		}

		[Fact]
		public void StackTraceHelperListsTheFramesOfAnException()
		{
			Exception caught = null;
			try { Thrower(); }
			catch (Exception e) { caught = e; }
			StackTraceLine[] lines = StackTraceHelper.GetStackTraceLinesFrom(caught);
			// Only two frames are expected because a caught exception's trace runs from the throw
			// to the catching method; NoInlining keeps Thrower as a frame of its own.
			Assert.Equal(new[] { "Thrower", "StackTraceHelperListsTheFramesOfAnException" }, lines.Select(l => l.Method.Name));
			// A null exception gives null, not an empty array.
			Assert.Null(StackTraceHelper.GetStackTraceLinesFrom((Exception)null));
		}

		// A program built with symbols and run under "mono --debug" finds the line that threw.
		[Fact]
		public void MostSignificantStackFrameIsTheThrowersLineInADebugBuild()
		{
			// The helper assembly is copied next to the new executable so mono can load it, and
			// the third CompilerParameters argument requests debug information, so frames carry
			// line numbers.
			string dir = Path.Combine(Path.GetTempPath(), "commontests-" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(dir);
			File.Copy(typeof(ExceptionHelper).Assembly.Location, Path.Combine(dir, "Common.dll"));
			CompilerParameters options = new CompilerParameters(new[] { "System.dll", typeof(ExceptionHelper).Assembly.Location }, Path.Combine(dir, "Thrower.exe"), true);
			options.GenerateExecutable = true;
			CompilerResults compiled = new CSharpCodeProvider().CompileAssemblyFromSource(options, string.Join("\n",
				"class Program {",
				"  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]",
				"  static void Thrower() { throw new System.InvalidOperationException(); }",
				"  static void Main() {",
				"    try { Thrower(); } catch (System.Exception e) {",
				"      System.Diagnostics.StackFrame frame = Common.Util.ExceptionHelper.GetMostSignificantStackFrameFrom(e);",
				"      System.Console.Write(frame == null ? \"none\" : frame.GetMethod().Name + \":\" + frame.GetFileLineNumber()); } } }"));
			Assert.Empty(compiled.Errors);
			Process program = Process.Start(new ProcessStartInfo("mono", "--debug \"" + Path.Combine(dir, "Thrower.exe") + "\"") { UseShellExecute = false, RedirectStandardOutput = true });
			// Standard output is read to its end before WaitForExit, so a full output pipe cannot
			// stall the child process.
			string found = program.StandardOutput.ReadToEnd();
			program.WaitForExit();
			Directory.Delete(dir, true);
			Assert.Equal("Thrower:3", found);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		static void Thrower() { throw new InvalidOperationException("deep"); }
	}
}
