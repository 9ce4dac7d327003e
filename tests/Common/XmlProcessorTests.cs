/*
 * Tests the XML processing chain. XmlDocumentProcessor walks a copy of a document with its element
 * processors. Each element processor acts on elements of its name and carries attribute processors
 * for attributes of a given name. A false result from any of them stops the walk and yields null.
 * XmlNodeBase is checked as a reader of an element's attributes and child element text.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using Common.Xml;
using Common.Xml.Processors;
using Xunit;

namespace Tests.Common
{
	public class XmlProcessorTests
	{
		// Renames an attribute's value to upper case wherever the attribute is named "code".
		class UpperCaseCode : XmlNamedAttributeProcessorBase
		{
			public UpperCaseCode() : base("code") { }
			public override string GetDescription() { return "upper-case codes"; }
			/// <summary>
			/// Returning true lets processing go on.
			/// </summary>
			protected override bool Process(XmlAttribute attr) { attr.Value = attr.Value.ToUpper(); return true; }
		}

		// Counts each <item>, stamps it with its order, and stops at an item marked bad.
		class ItemStamper : XmlNamedElementProcessorBase
		{
			public List<string> Seen = new List<string>();
			public ItemStamper() : base("item", new XmlAttributeProcessorBase[] { new UpperCaseCode() }) { }
			public override string GetDescription() { return "item stamper"; }
			/// <summary>
			/// Values are read before the attribute processors run, so Seen holds the codes in
			/// their original case.
			/// </summary>
			protected override bool Process(ref XmlElement element)
			{
				Seen.Add(element.GetAttribute("code"));
				// "n" is the running count: 1 for the first item met, 2 for the second.
				AddAttributeTo(ref element, "n", Seen.Count.ToString());
				// GetAttribute gives "" for a missing attribute, so only an item with "bad" stops
				// the walk.
				return element.GetAttribute("bad") == "";
			}
		}

		static XmlDocument Doc(string xml)
		{
			XmlDocument doc = new XmlDocument();
			doc.LoadXml(xml);
			return doc;
		}

		[Fact]
		public void DocumentProcessorRunsElementAndAttributeProcessorsOnACopy()
		{
			XmlDocument doc = Doc("<order><item code=\"ab\"/><box code=\"cd\"><item code=\"ef\"/></box></order>");
			ItemStamper stamper = new ItemStamper();
			XmlDocument result = new XmlDocumentProcessor(new XmlElementProcessorBase[] { stamper }).Process(doc);

			// The box's code is upper-cased too though it is no item, so the stamper's attribute
			// processor reaches "code" on every element; the items are numbered in document order.
			Assert.Equal("<order><item code=\"AB\" n=\"1\" /><box code=\"CD\"><item code=\"EF\" n=\"2\" /></box></order>", result.OuterXml);
			Assert.Equal(new[] { "ab", "ef" }, stamper.Seen);
			// The input is left as it was, so processing worked on a copy.
			Assert.Equal("<order><item code=\"ab\" /><box code=\"cd\"><item code=\"ef\" /></box></order>", doc.OuterXml);
		}

		[Fact]
		public void ProcessingStopsAndGivesNoDocumentWhenAProcessorFails()
		{
			ItemStamper stamper = new ItemStamper();
			XmlDocumentProcessor processor = new XmlDocumentProcessor();
			processor.Add(new XmlElementProcessorBase[] { stamper });
			// The first item has "bad", so the walk stops there and the second item is never seen.
			Assert.Null(processor.Process(Doc("<list><item code=\"a\" bad=\"y\"/><item code=\"b\"/></list>")));
			Assert.Equal(new[] { "a" }, stamper.Seen);
			processor.ClearElementProcessors();
			// With no processors left, processing still returns a document.
			Assert.NotNull(processor.Process(Doc("<list/>")));
		}

		class Product : XmlNodeBase
		{
			public Product(XmlNode node) : base(node) { }
			public string Id { get { return GetAttributeValue("id"); } }
			public string Name { get { return GetElementValue("name"); } }
			/// <summary>
			/// The two-name form reads an attribute of the named child element.
			/// </summary>
			public string Currency { get { return GetAttributeValue("price", "currency"); } }
			public float Price { get { return GetChildElementFloat("price"); } }
		}

		[Fact]
		public void XmlNodeBaseReadsAttributesAndChildElements()
		{
			Product product = new Product(Doc("<product id=\"7\"><name>Tea</name><price currency=\"AUD\">4.5</price></product>").DocumentElement);
			Assert.Equal("7", product.Id);
			Assert.Equal("Tea", product.Name);
			Assert.Equal("AUD", product.Currency);
			Assert.Equal(4.5f, product.Price);
			Product empty = new Product(Doc("<product/>").DocumentElement);
			Assert.Null(empty.Name);
			// A missing child gives null as text and 0 as a float.
			Assert.Equal(0f, empty.Price);
		}
	}
}
