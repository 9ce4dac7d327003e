/*
 * Tests property sets backed by an XML document and by a Hashtable, and typed reads through
 * GenericPropertySet that report whether the property existed.
 */
using System.Collections;
using System.Xml;
using Common.PropertySets;
using Common.PropertySets.Adapters;
using Xunit;

namespace Tests.Common
{
	public class PropertySetTests
	{
		class Settings : GenericPropertySet
		{
			public Settings(IPropertySetAdapter adapter) : base(adapter) { }
			/// <summary>
			/// had tells whether the property was present.
			/// </summary>
			public int Size(out bool had) { return IntValue("size", out had); }
			public bool Shown(out bool had) { return BoolValue("shown", out had); }
		}

		[Fact]
		public void XmlDocumentPropertySetKeepsEachPropertyAsANamedElement()
		{
			XmlDocument doc = new XmlDocument();
			doc.LoadXml("<cfg><props/></cfg>");
			// Properties are kept as 'p' elements under the node selected by '/cfg/props', each
			// one named by its name attribute.
			XmlDocumentPropertySet set = new XmlDocumentPropertySet(doc, "/cfg/props", "p");
			set["colour"] = "red";
			// Setting an existing name replaces its text instead of adding a second element.
			set["colour"] = "blue";
			set["size"] = 3;
			Assert.Equal("<cfg><props><p name=\"colour\">blue</p><p name=\"size\">3</p></props></cfg>", doc.OuterXml);
			Assert.Equal("3", new XmlDocumentPropertySet(doc, "/cfg/props", "p")["size"]);
			Assert.Null(set["missing"]);
			// A path that selects nothing reads as null.
			Assert.Null(new XmlDocumentPropertySet(doc, "/nowhere", "p")["size"]);
		}

		[Fact]
		public void HashtableAndStringKeySetsShareTheirTable()
		{
			Hashtable table = new Hashtable();
			HashtablePropertySet set = new HashtablePropertySet(table);
			set[1] = "one";
			Assert.Equal("one", table[1]);
			StringKeyPropertySet named = new StringKeyPropertySet(new HashtablePropertySetAdapter(table));
			named["size"] = "12";
			// Both sets share one table, so a write through either one is visible to the other.
			Assert.Equal("12", set["size"]);
		}

		[Fact]
		public void TypedValuesTellWhetherTheyWereThere()
		{
			Hashtable table = new Hashtable();
			table["size"] = "12";
			table["shown"] = "true";
			Settings settings = new Settings(new HashtablePropertySetAdapter(table));
			bool had;
			Assert.Equal(12, settings.Size(out had));
			Assert.True(had);
			Assert.True(settings.Shown(out had));
			table.Clear();
			// With the table emptied, the read falls back to -1 and had is false.
			Assert.Equal(-1, settings.Size(out had));
			Assert.False(had);
		}
	}
}
