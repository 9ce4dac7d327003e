/*
 * Tests the C# code writers by writing a Fruit business object class and a FruitSet class from the
 * columns of a live "fruit" table. The first test compiles the written source in memory with
 * CSharpCodeProvider and drives the resulting set by reflection against the same table. The second
 * test only inspects the text. WriteSet builds both writers; with userEdits it also supplies the
 * using directives, a static connection string field and the embedded Fruit class, which the
 * compiling test needs.
 */
using System;
using System.CodeDom.Compiler;
using System.Data;
using System.Reflection;
using CommonData.BusinessObjectSets;
using CommonData.CodeWriters.CSharp;
using CommonData.CodeWriters.CodeWriterSections.CSharp;
using CommonData.Util;
using Microsoft.CSharp;
using Xunit;
using global::Common.CodeWriters.CodeWriterSections;
using global::Common.CodeWriters.CodeWriterSections.CSharp;
using SectionBase = global::Common.CodeWriters.CodeWriterSections.CSharp.CSharpCodeWriterSectionBase;

namespace Tests.CommonData
{
	public class CodeWriterTests
	{
		/// <summary>
		/// Using directives for the compiled source, put in place through SetCodeWriterUsingBody.
		/// </summary>
		private const string USINGS = "using System; using System.Collections; using System.Data; using System.Data.Odbc; using Common.Enumerators;"
			+ " using Common.Logging.Logs; using Common.Util; using CommonData.BaseClasses; using CommonData.BusinessObjectSets; using CommonData.Util;";

		/// <summary>The business object class and its set, written from the fruit table's columns as a caller does.</summary>
		private static string WriteSet(OdbcDatabase db, bool userEdits)
		{
			// The columns read from the table drive both writers, so the written members follow
			// the table: id, name, picked.
			DataColumnCollection columns = QueryHelper.GetDataColumns(db.Connect(), "fruit");
			CSharpBusinessObjectClassWriter fruit = new CSharpBusinessObjectClassWriter();
			fruit.SetNamespaceName("Orchard");
			fruit.SetClassName("Fruit");
			fruit.SetBaseClassName("BusinessObjectBase");
			fruit.CreateDataSectionsFrom(columns);

			CSharpBusinessObjectSetClassWriter set = new CSharpBusinessObjectSetClassWriter();
			set.SetNamespaceName("Orchard");
			set.SetClassName("FruitSet");
			set.SetBaseClassName("BusinessObjectSet");
			set.SetBusinessObjectName("Fruit");
			set.SetPrimaryKeyFieldName("id");
			// "picked" is named as the change time column and shows up in the written base call.
			set.SetChangeDateTimeFieldName("picked");
			set.CreateDataSectionsFrom(ConnectionType.Odbc, db.ConnectionString, "fruit", columns);
			// Each fill-by section is set to generate, giving methods such as HandleFillByName.
			// The second one, which the text test shows filtering on "name", is then made
			// descending, which orders its rows by "id DESC".
			foreach (SectionBase fillBy in set.GetFillByMethodSections())
			{
				fillBy.SetShouldGenerateCode(true);
			}
			((CSharpCodeWriterFillByMethodSection)set.GetFillByMethodSections()[1]).SetDescending(true);
			if (userEdits)
			{
				// The caller's part: the connection string the written set names.
				((UserSectionBase)set.GetSectionNamed(CSharpUserAttributesSection.NAME)).SetBody("\t\tpublic static string MyConnectionString;\n");
				set.SetCodeWriterUsingBody(USINGS);
				// Fruit's code goes inside the set's source, so one compile holds both classes.
				set.GetBusinessObjectClassSection().SetBody(fruit.GetCode());
			}
			return set.GetCode();
		}

		private static OdbcDatabase Orchard()
		{
			OdbcDatabase db = new OdbcDatabase();
			db.Execute("CREATE TABLE fruit (id INTEGER PRIMARY KEY, name VARCHAR(20), picked TIMESTAMP)",
				"INSERT INTO fruit VALUES (1, 'apple', '2020-01-02 03:04:05')", "INSERT INTO fruit VALUES (2, 'pear', NULL)");
			return db;
		}

		[Fact]
		public void WrittenSetCompilesAndWorksOnItsTable()
		{
			using (OdbcDatabase db = Orchard())
			{
				// References are the framework assemblies plus the ones holding the section base
				// and BusinessObjectSet, which the written code uses.
				CompilerParameters options = new CompilerParameters(new[] { "System.dll", "System.Data.dll", "System.Xml.dll",
					typeof(SectionBase).Assembly.Location, typeof(BusinessObjectSet).Assembly.Location });
				options.GenerateInMemory = true;
				CompilerResults compiled = new CSharpCodeProvider().CompileAssemblyFromSource(options, WriteSet(db, true));
				// Any compile error fails the test before the type is used.
				Assert.Empty(compiled.Errors);

				Type setType = compiled.CompiledAssembly.GetType("Orchard.FruitSet");
				// Set first, because the written constructor passes MyConnectionString to its
				// base, as the text test shows.
				setType.GetField("MyConnectionString").SetValue(null, db.ConnectionString);
				BusinessObjectSet set = (BusinessObjectSet)Activator.CreateInstance(setType);
				// Filling by "pear" leaves one row, id 2, which becomes row 0 for the edit to
				// "nashi".
				setType.GetMethod("HandleFillByName").Invoke(set, new object[] { "pear" });
				int found = set.HandleGetResultsCount();
				set.HandleSetFieldValue(0, "name", "nashi");
				// The typed HandleAddRow overload is picked by its exact parameter types and
				// returns a Fruit whose property is named after the column, "name".
				object plum = setType.GetMethod("HandleAddRow", new[] { typeof(int), typeof(string), typeof(DateTime) })
					.Invoke(set, new object[] { 3, "plum", new DateTime(2021, 5, 6) });
				set.HandlePersistChanges();

				Assert.Equal(1, found);
				Assert.Equal("plum", plum.GetType().GetProperty("name").GetValue(plum));
				DataTable rows = ConnectionHelper.ExecuteQuery(db.Connect(), "SELECT id, name, picked FROM fruit WHERE id = 3");
				Assert.Equal("plum", rows.Rows[0]["name"]);
				// The DateTime passed to HandleAddRow is stored in "picked" and reads back equal.
				Assert.Equal(new DateTime(2021, 5, 6), rows.Rows[0]["picked"]);
				Assert.Equal("nashi", ConnectionHelper.ExecuteQuery(db.Connect(), "SELECT name FROM fruit WHERE id = 2").Rows[0]["name"]);
			}
		}

		[Fact]
		public void WrittenSetTextCarriesTheTablesColumnsAndCommands()
		{
			using (OdbcDatabase db = Orchard())
			{
				string code = WriteSet(db, false);

				// The base call uses the static connection string field, the table, the key and
				// change time columns, and typeof(Fruit).
				Assert.Contains("base(ConnectionType.Odbc, MyConnectionString, \"fruit\", \"id\", \"picked\", false, typeof(Fruit), true)", code);
				Assert.Contains("public Fruit HandleAddRow(System.Int32 id, System.String name, System.DateTime picked)", code);
				// The search starts at HandleAddRow, so the match comes from that method.
				Assert.Contains("result = new Fruit(this, ref row);", code.Substring(code.IndexOf("HandleAddRow(")));
				Assert.Contains("new OdbcCommand(\"INSERT INTO fruit (id, name, picked) VALUES (?, ?, ?)\");", code);
				// Insert parameters are written with names like "p2" and an OdbcType.
				Assert.Contains("new OdbcParameter(\"p2\", OdbcType.", code);
				Assert.Contains("HandleSelectAllWhere( new ParameterSet[] { new ParameterSet( \"name\", name ) }, \"id DESC\" );", code);
			}
		}
	}
}
