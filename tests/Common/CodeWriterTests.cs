using System;
using Common.CodeWriters.CodeWriterSections.CSharp;
using Common.CodeWriters.CSharp;
using Xunit;

namespace Tests.Common
{
	public class CodeWriterTests
	{
		static CSharpClassWriter OrderWriter()
		{
			CSharpClassWriter writer = new CSharpClassWriter();
			writer.SetNamespaceName("Shop");
			writer.SetClassName("Order");
			writer.SetBaseClassName("EntityBase");
			writer.SetCodeWriterUsingBody("using System;");
			writer.AddConstant("max", "public const", "int", "MAX_LINES", "10;");
			writer.AddAttribute("total", "private", "decimal", "m_total", "0m;");
			writer.Add(new CSharpCodeWriterPropertySection("Total", "public", "decimal"));
			writer.Add(new CSharpCodeWriterMethodSection("Save", "public", "void", "Save", true));
			return writer;
		}

		[Fact]
		public void ClassWriterWritesEverySectionInOrder()
		{
			string code = OrderWriter().GetCode();
			string[] expected = {
				"using System;",
				"// [USER_USING] This section may be edited by you.",
				"namespace Shop",
				"\tpublic class Order : EntityBase, IEnumerable",
				"\t\tpublic const int MAX_LINES = 10;",
				"\t\tprivate decimal m_total = 0m;",
				"\t\tpublic Order() : base()",
				"\t\t// [Total] DO NOT EDIT THIS SECTION!",
				"\t\tpublic void Save()",
				"\t\t// [User Methods] This section may be edited by you.",
				"\t}",
				"}" };
			int at = 0;
			foreach (string line in expected)
			{
				int found = code.IndexOf(Environment.NewLine + line + Environment.NewLine, at, StringComparison.Ordinal);
				Assert.True(found >= 0, "missing in order: " + line);
				at = found + 1;
			}
		}

		[Fact]
		public void SectionsMarkedNotToGenerateKeepOnlyTheirMarkers()
		{
			CSharpClassWriter writer = OrderWriter();
			CSharpCodeWriterConstantSection hidden = new CSharpCodeWriterConstantSection("HIDDEN", "const", "int", "1;");
			hidden.SetShouldGenerateCode(false);
			writer.Add(hidden);
			writer.Add(new CSharpCodeWriterMethodSection("Draft", "public", "void", "Draft", false));
			((CSharpCodeWriterAttributesSection)writer.GetSectionNamed(CSharpCodeWriterAttributesSection.NAME)).SetShouldGenerateCode(false);
			string code = writer.GetCode();
			Assert.Contains("// [HIDDEN] DO NOT EDIT THIS SECTION!", code);
			Assert.DoesNotContain("const int HIDDEN", code);
			Assert.DoesNotContain("m_total", code);
			Assert.Contains("// [Draft] DO NOT EDIT THIS SECTION!", code);
			Assert.DoesNotContain("void Draft()", code);
			Assert.Contains("public const int MAX_LINES = 10;", code);
		}

		[Fact]
		public void LoadCodeKeepsHandEditedUserRegionsAndNamedValues()
		{
			string code = OrderWriter().GetCode()
				.Replace("// [/USER_USING]", "using System.Linq;" + Environment.NewLine + "// [/USER_USING]")
				.Replace("\t\t// [/User Methods]", "\t\tpublic void Print() {}" + Environment.NewLine + "\t\t// [/User Methods]");

			CSharpClassWriter again = new CSharpClassWriter();
			again.LoadCode(code);
			Assert.Equal("Order", again.GetClassName());
			string regenerated = again.GetCode();
			Assert.Contains("using System.Linq;" + Environment.NewLine + "// [/USER_USING]", regenerated);
			Assert.Contains("\t\tpublic void Print() {}" + Environment.NewLine + "\t\t// [/User Methods]", regenerated);
			Assert.Contains("namespace Shop" + Environment.NewLine, regenerated);
			Assert.Equal("using System;", again.GetCodeWriterUsingBody().Trim());

			CSharpClassWriter third = new CSharpClassWriter();
			third.LoadCode(regenerated);
			Assert.Equal(regenerated, third.GetCode());
		}
	}
}
