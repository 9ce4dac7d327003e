/*
 * Exercises the converter values. These are a single Value that turns text or objects into numbers
 * and booleans, a ValueLine of named values that also serves as a bindable row, and collections of
 * such lines. They also include delimited lines that split and join text with comma, tab, vertical
 * bar or tilde quoting. The facts check both the lenient mode, where bad input gives a default,
 * and the strict mode, which throws FormatException. Several facts round-trip text through parsing
 * and GetString, so the expected strings show the exact quoting and line endings the classes
 * produce.
 */
using System;
using System.ComponentModel;
using Common.Converter.Collections;
using Common.Converter.ValueLines;
using Common.Converter.Values;
using Xunit;

namespace Tests.Common
{
	public class ValueTests
	{
		[Fact]
		public void ValueConvertsAndFallsBackToDefaults()
		{
			Assert.Equal(42, new Value("42").AsInt());
			Assert.True(new Value(true).AsBool());
			Assert.Equal(2.5, new Value("2.5").AsDouble());
			// Lenient conversion: unparsable text gives 0, and a null string gives the supplied
			// default 7.
			Assert.Equal(0, new Value("abc").AsInt());
			Assert.Equal(7, new Value((string)null).AsInt(7));
			Assert.Equal("int", new Value(3).TypeString());
			Assert.Equal(12L, Value.AsLong((object)12));
			Assert.Equal(0u, new Value("").AsUInt());
			Assert.Equal(0ul, Value.AsULong((object)"x"));
			Assert.Equal((ushort)0, new Value("").AsUShort());
		}

		[Fact]
		public void MustBeConvertibleValueThrowsOnBadInput()
		{
			// The second constructor argument makes conversion strict, so input that gives 0 in
			// the lenient fact throws here.
			Assert.Throws<FormatException>(() => new Value("abc", true).AsInt());
			Assert.Throws<FormatException>(() => new Value("maybe", true).AsBool());
			Assert.Throws<FormatException>(() => new Value("", true).AsUInt());
		}

		[Fact]
		public void ValueLineHoldsNamedValuesAndBindsToAGrid()
		{
			ValueLine line = new ValueLine();
			line.SetStringAt("Smith", 0);
			line.SetIntAt(30, 2);
			// Names set after the values still line up by position: name is index 0, town 1 and
			// age 2. The unset index 1 reads as an empty string.
			line.SetNames(new[] { "name", "town", "age" });
			Assert.Equal(3, line.Count);
			Assert.Equal("", line.GetStringAt(1));
			Assert.Equal(30, line.GetValue("age").AsInt());
			line.SetStringAt("Perth", "town");
			line.Insert(0, "Mr");
			Assert.Equal("Mr", line.GetStringAt(0));
			// Inserting and then removing at 0 puts the line back to name, town and age, the order
			// the property checks below rely on.
			line.RemoveAt(0);

			// Through ITypedList each named value becomes a property a grid can read and write by
			// name. Setting age from the string 31 stores a value that GetIntAt reads back as a
			// number.
			PropertyDescriptorCollection props = ((ITypedList)line).GetItemProperties(null);
			Assert.Equal(new[] { "name", "town", "age" }, new[] { props[0].Name, props[1].Name, props[2].Name });
			Assert.Equal("Perth", props["town"].GetValue(line));
			props["age"].SetValue(line, "31");
			Assert.Equal(31, line.GetIntAt(2));
		}

		[Fact]
		public void ValueLineCollectionHoldsLinesAndListsThemForBinding()
		{
			ValueLineCollection lines = new ValueLineCollection();
			lines.Add("first");
			// Setting index 2 on a one-line collection also fills index 1, so the count becomes 3.
			lines.SetValueLineAt(new ValueLine(), 2);
			lines.SetStringAt("x", 2, 1);
			Assert.Equal(3, lines.Count);
			Assert.Equal("first", lines.GetStringAt(0, 0));
			Assert.Equal("x", lines.GetStringAt(2, 1));
			// A field past the end of a line gives null.
			Assert.Null(lines.GetStringAt(2, 5));
			Assert.True(lines.ValidateNumberOfValueLines(3));
			Assert.False(lines.ValidateNumberOfValueLineFields(1));
			Assert.Same(lines[1], ((IListSource)lines).GetList()[1]);
		}

		[Fact]
		public void TypeConvertersTurnLinesAndCollectionsToAndFromStrings()
		{
			TypeConverter lineConverter = TypeDescriptor.GetConverter(typeof(ValueLine));
			// The quotes keep the comma inside b,c in one value, and ConvertToString quotes it
			// again.
			ValueLine line = (ValueLine)lineConverter.ConvertFromString("a,\"b,c\",d");
			Assert.Equal(new[] { "a", "b,c", "d" }, line.GetValueStringArray());
			Assert.Equal("a,\"b,c\",d", lineConverter.ConvertToString(line));

			TypeConverter linesConverter = TypeDescriptor.GetConverter(typeof(ValueLineCollection));
			// Text is split into lines on \n and written back with Environment.NewLine after each
			// line.
			ValueLineCollection lines = (ValueLineCollection)linesConverter.ConvertFromString("a,b\nc,d\n");
			Assert.Equal(2, lines.Count);
			Assert.Equal("d", lines.GetStringAt(1, 1));
			Assert.Equal("a,b" + Environment.NewLine + "c,d" + Environment.NewLine, linesConverter.ConvertToString(lines));
		}

		[Fact]
		public void ValueCollectionKeepsNamesOnTheirValuesAndEqualsItsClone()
		{
			ValueCollection values = new ValueCollection();
			values.Add("a", "1");
			values.Add("b", "2");
			values.Add("c", "3");
			// Removing b keeps the names on the remaining values, so c still finds 3. Inserting an
			// unnamed 0 at the front still lets a find 1.
			values.Remove(values[1]);
			Assert.Equal("3", values.GetValueString("c"));
			values.Insert(0, "0");
			Assert.Equal("1", values.GetValueString("a"));
			Assert.True(values.Equals(values.Clone()));

			ValueCollection copy = new ValueCollection();
			// The copy takes the names and values, and later changes to it leave values untouched:
			// values keeps an empty name at 0 and three names.
			copy.SetAllNamesAndValuesFrom(values);
			copy.SetNameAt("zero", 0);
			copy.Add("d", "4");
			Assert.Equal("", values.GetNameAt(0));
			Assert.Equal(3, values.GetNames().Count);
			Assert.Equal("4", copy.GetValueString("d"));
		}

		[Fact]
		public void DelimitedLinesSplitAndJoinBackWithQuoting()
		{
			CommaSeparatedValueLine csv = new CommaSeparatedValueLine("1,\"Smith, John\",,x\n");
			// The quoted field keeps its comma, the empty field between two commas stays an empty
			// string, and the trailing newline is dropped.
			Assert.Equal(new[] { "1", "Smith, John", "", "x" }, csv.GetValueStringArray());
			// On output, only the field that holds a comma is quoted.
			Assert.Equal("1,\"Smith, John\",,x", csv.GetString());
			// Built from the CSV line, the tab and bar forms need no quotes, since no value holds
			// their separator.
			Assert.Equal("1\tSmith, John\t\tx", new TabDelimitedValueLine(csv).GetString());
			Assert.Equal("1|Smith, John||x", new VerticalBarDelimitedValueLine(csv).GetString());
			// Two trailing commas give two empty values after 1.
			Assert.Equal(new[] { "1", "", "" }, new CommaSeparatedValueLine("1,,\n").GetValueStringArray());

			Assert.Equal(new[] { "a", "b|c" }, new VerticalBarDelimitedValueLine("a|\"b|c\"").GetValueStringArray());
			Assert.Equal(new[] { "a b", "c" }, new TabDelimitedValueLine("a b\tc").GetValueStringArray());
			// In this form tildes quote a value and a bar ends the record; GetString gives the
			// record back without the bar.
			XmlAttributeValueLine xml = new XmlAttributeValueLine("id,~a,b~|");
			Assert.Equal(new[] { "id", "a,b" }, xml.GetValueStringArray());
			Assert.Equal("id,~a,b~", xml.GetString());

			CommaSeparatedValueLine quoted = new CommaSeparatedValueLine();
			quoted.Add(new Value("\"hi\" there"));
			quoted.Add(new Value("say \"a, b\""));
			// Each inner quote is doubled and the whole value is quoted, since both values hold
			// quotes and the second also holds a comma. Parsing the output gives the original
			// values back.
			Assert.Equal("\"\"\"hi\"\" there\",\"say \"\"a, b\"\"\"", quoted.GetString());
			Assert.Equal(new[] { "\"hi\" there", "say \"a, b\"" }, new CommaSeparatedValueLine(quoted.GetString() + "\n").GetValueStringArray());
		}

		[Fact]
		public void DelimitedCollectionsSplitRecordsAndConvertLines()
		{
			VerticalBarDelimitedValueLineCollection bars = new VerticalBarDelimitedValueLineCollection("a|b\r\nc|d\r\n");
			Assert.Equal(2, bars.Count);
			Assert.IsType<VerticalBarDelimitedValueLine>(bars[1]);
			Assert.Equal("c", bars.GetStringAt(1, 0));

			TabDelimitedValueLineCollection tabs = new TabDelimitedValueLineCollection(bars);
			Assert.Equal("a\tb" + Environment.NewLine + "c\td" + Environment.NewLine, tabs.GetString());

			XmlAttributeValueLineCollection xml = new XmlAttributeValueLineCollection("a,b|c,~d,e~|");
			Assert.Equal(2, xml.Count);
			Assert.Equal("d,e", xml.GetStringAt(1, 1));
			Assert.Equal("a,b|c,~d,e~|", xml.GetString());

			CommaSeparatedValueLineCollection csv = new CommaSeparatedValueLineCollection(xml);
			Assert.Equal("c,\"d,e\"", csv.GetValueLineAt(1).GetString());
		}
	}
}
