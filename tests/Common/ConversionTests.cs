/*
 * Tests the conversion hub, which reads value lines through one spoke and writes them through
 * another, and counts converted and failed lines. It also tests the CSV, vertical-bar, tab and XML
 * spokes and the reader and writer base classes. ListWriter collects the output lines and can
 * refuse one to simulate a failed write, and Listener records the hub's per-line callbacks. Each
 * test class instance creates its own temp folder in the constructor and deletes it in Dispose.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Common.Converter.Hubs;
using Common.Converter.Spokes;
using Common.Converter.ValueLines;
using Common.Readers;
using Common.Writers;
using Xunit;

namespace Tests.Common
{
	public class ConversionTests : IDisposable
	{
		// The writer a caller hands to a string spoke: keeps the lines it is given, and can refuse one.
		class ListWriter : StringWriterBase
		{
			public List<string> Lines = new List<string>();
			public string Refuse;
			/// <summary>
			/// Returning false is how a failed write reaches the hub; setting Refuse makes that
			/// happen.
			/// </summary>
			public override bool Write(string line)
			{
				if (line == Refuse)
					return false;
				Lines.Add(line);
				return true;
			}
			public override void ResetOutput() { Lines.Clear(); }
		}

		class Listener : IConversionHubListener
		{
			public List<string> Calls = new List<string>();
			public void OnConvertedLine(int lineNumber) { Calls.Add("ok " + lineNumber); }
			public void OnFailedToConvertLine(int lineNumber) { Calls.Add("failed " + lineNumber); }
		}

		readonly string m_dir = Path.Combine(Path.GetTempPath(), "conv" + Guid.NewGuid().ToString("N"));

		public ConversionTests() { Directory.CreateDirectory(m_dir); }
		public void Dispose() { Directory.Delete(m_dir, true); }

		string CsvFile(string text)
		{
			// Each call overwrites the same in.csv.
			string path = Path.Combine(m_dir, "in.csv");
			File.WriteAllText(path, text);
			return path;
		}

		[Fact]
		public void HubConvertsAllRecordsFromCsvFileToVerticalBarsAndCountsThem()
		{
			ListWriter output = new ListWriter();
			// The reading spoke gets only a reader and the writing spoke only a writer. The quoted
			// "Smith, J" stays one value, comma included.
			ConversionHub hub = new ConversionHub(
				new CSVReadWriteSpoke(new FileReaderBase(CsvFile("1,\"Smith, J\"\n2,Jones\n3,Brown\n")), null),
				new VerticalBarDelimitedReadWriteSpoke(null, output));
			Listener listener = new Listener();
			hub.Add(listener);
			// Starting both counts at 9 shows that ConvertAll sets them: they end at 3 and 0, not
			// 12 and 9.
			int converted = 9, failed = 9;

			Assert.True(hub.ConvertAll(ref converted, ref failed, true));
			Assert.Equal(new[] { "1|Smith, J", "2|Jones", "3|Brown" }, output.Lines);
			Assert.Equal(3, converted);
			Assert.Equal(0, failed);
			Assert.Equal(new[] { "ok 1", "ok 2", "ok 3" }, listener.Calls);
		}

		[Fact]
		public void HubConvertsLinesStepByStepAndStopsOnAFailedWrite()
		{
			ListWriter output = new ListWriter();
			ConversionHub hub = new ConversionHub(
				new CSVReadWriteSpoke(new FileReaderBase(CsvFile("a,b\nc,d\ne,f\ng,h\n")), null),
				new TabDelimitedReadWriteSpoke(null, output));
			int converted = 0, failed = 0;
			ValueLine line = null;

			// The line that was read comes back through ref line.
			Assert.True(hub.ConvertNextLine(ref line, ref converted, ref failed, false));
			Assert.Equal("a", line.GetStringAt(0));
			// Two more lines follow, so the count accumulates 1 + 2 = 3.
			Assert.True(hub.ConvertLines(2, ref converted, ref failed, false));
			Assert.Equal(new[] { "a\tb", "c\td", "e\tf" }, output.Lines);
			Assert.Equal(3, converted);

			output.Refuse = "g\th";
			// The refused "g\th" makes ConvertRemainder return false, adds 1 to failed and leaves
			// converted at 3.
			Assert.False(hub.ConvertRemainder(ref converted, ref failed, false));
			Assert.Equal(3, converted);
			Assert.Equal(1, failed);
		}

		[Fact]
		public void XmlWritingSpokeBuildsADocumentOnEachRun()
		{
			// One spoke is reused by two hubs. Equal output on the second run shows the document
			// is rebuilt on each run, not appended to.
			XmlWritingSpoke xml = new XmlWritingSpoke("people", "person", new[] { "id", "name" });
			string path = CsvFile("1,Ann\n2,Bob\n");
			int converted = 0, failed = 0;
			for (int run = 0; run < 2; run++)
			{
				ConversionHub hub = new ConversionHub(new CSVReadWriteSpoke(new FileReaderBase(path), null), xml);
				Assert.True(hub.ConvertAll(ref converted, ref failed, true));
				Assert.Equal("<people><person><id>1</id><name>Ann</name></person><person><id>2</id><name>Bob</name></person></people>",
					xml.GetDocument().OuterXml);
			}
		}

		[Fact]
		public void XmlFileSpokesWriteAFileAndReadItBack()
		{
			string xmlPath = Path.Combine(m_dir, "out.xml");
			string[] fields = { "id", "name" };
			int converted = 0, failed = 0;
			Assert.True(new ConversionHub(new CSVReadWriteSpoke(new FileReaderBase(CsvFile("1,Ann\n2,\"B, C\"\n")), null),
				new XmlFileWritingSpoke(xmlPath, "people", "person", fields)).ConvertAll(ref converted, ref failed, true));
			Assert.Contains("<name>B, C</name>", File.ReadAllText(xmlPath));

			ListWriter output = new ListWriter();
			// The fields are read in the order name, missing, id, and the missing one gives an
			// empty value. "B, C" is quoted again on output because of its comma.
			Assert.True(new ConversionHub(new XmlFileReadingSpoke(xmlPath, "people", "person", new[] { "name", "missing", "id" }),
				new CSVReadWriteSpoke(null, output)).ConvertAll(ref converted, ref failed, true));
			Assert.Equal(new[] { "Ann,,1", "\"B, C\",,2" }, output.Lines);
			Assert.Equal(2, converted);
		}

		[Fact]
		public void XmlFileReadingSpokeGivesNoLinesForAMissingFile()
		{
			XmlFileReadingSpoke spoke = new XmlFileReadingSpoke(Path.Combine(m_dir, "none.xml"), "people", "person", new[] { "id" });
			// For a missing file, Read gives null and no input counts as opened.
			Assert.Null(spoke.Read());
			Assert.False(spoke.OpenedInput());
		}

		// A string reader over text in memory, as a caller derives one from StreamStringReaderBase.
		class TextReader : StreamStringReaderBase
		{
			readonly string m_text;
			public TextReader(string text) { m_text = text; }
			/// <summary>
			/// This runs when the stream is opened on the first read and supplies the stream;
			/// returning true lets the open go ahead.
			/// </summary>
			protected override bool OnAboutToOpenStream()
			{
				SetReader(new StreamReader(new MemoryStream(System.Text.Encoding.UTF8.GetBytes(m_text))));
				return true;
			}
		}

		[Fact]
		public void ReadersOpenOnFirstReadAndReturnNullAtTheEnd()
		{
			TextReader reader = new TextReader("one\ntwo");
			Assert.False(reader.Opened());
			Assert.Equal("one", reader.Read());
			Assert.True(reader.Opened());
			// After the first line has been read, ReadToEnd returns only the rest.
			Assert.Equal("two", reader.ReadToEnd());
			Assert.Null(reader.Read());
			Assert.True(reader.Close());
			Assert.True(reader.Closed());

			string path = Path.Combine(m_dir, "text.txt");
			File.WriteAllText(path, "line 1\nline 2\n");
			Assert.Equal("line 1\nline 2\n", new ReadTextFileFileReader(path).ReadFile());

			string created = Path.Combine(m_dir, "created.txt");
			// A missing file reads as null and is created empty.
			Assert.Null(new FileReaderBase(created).Read());
			Assert.True(File.Exists(created));
		}

		// A value-line reader as a caller derives one: one CSV record a read, null at the end.
		class CsvLines : ValueLineReaderBase
		{
			readonly string[] m_lines; int m_next;
			public CsvLines(params string[] lines) { m_lines = lines; }
			public override ValueLine Read()
			{
				// Reads return null before Open and after Abort.
				if (!Opened() || m_next >= m_lines.Length)
					return null;
				return new CommaSeparatedValueLine(m_lines[m_next++]);
			}
		}

		[Fact]
		public void ValueLineReaderReadsOnlyWhileOpen()
		{
			CsvLines reader = new CsvLines("a,b", "c");
			Assert.Null(reader.Read());
			Assert.True(reader.Open());
			Assert.Equal(new[] { "a", "b" }, reader.Read().GetValueStringArray());
			reader.Abort();
			Assert.True(reader.Closed());
			Assert.Null(reader.Read());
		}

		[Fact]
		public void StringTextWriterCollectsWhatIsWritten()
		{
			global::Common.TextWriters.StringTextWriter writer = new global::Common.TextWriters.StringTextWriter();
			// The arguments are formatted as by String.Format.
			writer.Write("a={0};", 5);
			writer.Write('x');
			Assert.Equal("a=5;x", writer.GetString());
		}
	}
}
