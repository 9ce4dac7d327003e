/*
 * Covers the general utility helpers: strings, dates and time spans, file names and files,
 * directories and environment, XML paths, encryption, arrays and enums, reflection, and small
 * byte, char, collection and colour helpers. Tests that touch the file system make their own
 * directory with TempDir and delete it at the end. Expected paths are built with Path.Combine and
 * the platform separator, so the checks match on any platform.
 */
using System;
using System.Collections;
using System.IO;
using System.Linq;
using System.Xml;
using Common.Util;
using Xunit;

namespace Tests.Common
{
	public class HelperTests
	{
		/// <summary>
		/// The GUID gives each call its own directory, so tests running in parallel never share
		/// files.
		/// </summary>
		static string TempDir()
		{
			string dir = Path.Combine(Path.GetTempPath(), "commontests-" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(dir);
			return dir;
		}

		[Fact]
		public void StringHelperCutsTrimsAndSplitsLines()
		{
			// Both "\n" and "\r\n" end a line; prefixed lines are joined with the platform
			// newline, and TrimEnd drops whatever follows the last one.
			Assert.Equal(new[] { "a", "b", "c" }, StringHelper.LinesFromString("a\nb\r\nc"));
			Assert.Equal("> x" + Environment.NewLine + "> y", StringHelper.PrefixLinesWith("x\ny", "> ").TrimEnd());
			Assert.Equal("dir/sub", StringHelper.SubStringBeforeLastInstanceOf("dir/sub/file", "/"));
			Assert.Equal("file", StringHelper.SubStringAfterLastInstanceOf("dir/sub/file", "/"));
			Assert.True(StringHelper.EndingMatches("file.txt", ".txt"));
			Assert.False(StringHelper.EndingMatches(null, ".txt"));
			Assert.Equal("a b c", StringHelper.EliminateDuplicateSpacesFrom("a   b  c"));
			// Pads "7" at the front with "0" to a width of 3, giving "007".
			Assert.Equal("007", StringHelper.PadFrontWith("7", "0", 3));
			string pre = null, inside = null, post = null, found;
			// With "|" as both markers, "a|b|c" yields the text before, between and after them: a,
			// b and c.
			StringHelper.SegmentString("a|b|c", "|", "|", ref pre, ref inside, ref post);
			Assert.Equal(new[] { "a", "b", "c" }, new[] { pre, inside, post });
			// Starting at index 2, with no ";" present, the result runs to the end of the string:
			// "b c".
			Assert.Equal("b c", StringHelper.SubStringTerminatedWithFirstFoundString("a b c", new[] { ";" }, 2, out found, out int next));
			// With these flags the trailing comma yields no empty third element.
			Assert.Equal(new[] { "a", "b" }, StringHelper.Split("a,b,", ",", false, true));
			Assert.True(StringHelper.IsNumeric("123"));
			Assert.False(StringHelper.IsNumeric("12a"));
			Assert.Equal("x", StringHelper.TrimIncludingLineFeeds("\r\n x \n"));
		}

		[Fact]
		public void DateAndTimeSpanHelpersCountCalendarAndDescribeSpans()
		{
			DateTime day = new DateTime(2024, 2, 10, 15, 30, 0);
			// February of a leap year has 29 days, so the last day of the month is the 29th; the
			// day used is a Saturday, so the next weekday is the following Monday, the 12th.
			Assert.Equal(29, DateTimeHelper.GetDaysInMonth(day));
			Assert.True(DateTimeHelper.IsLeapYear(2024));
			Assert.Equal(new DateTime(2024, 2, 29), DateTimeHelper.GetLastDayInMonth(day).Date);
			Assert.Equal(new DateTime(2024, 2, 10), DateTimeHelper.BeginningOfDay(day));
			Assert.Equal("Feb", DateTimeHelper.Get3CharMonthString(day));
			Assert.Equal(new DateTime(2024, 2, 12), DateTimeHelper.GetNextWeekdayFollowing(day).Date);
			// One day, two hours and three minutes; the short form uses single-letter units.
			Assert.Equal("1 day(s) 2 hour(s) 3 minute(s)", TimeSpanHelper.GetDescription(new TimeSpan(1, 2, 3, 0)));
			Assert.Equal("1d 2h 3m", TimeSpanHelper.GetDescription(new TimeSpan(1, 2, 3, 0), true));
			string root = Path.Combine("logs", "x");
			// The expected path uses the current year and a two-digit month, so it is computed
			// when the test runs.
			Assert.Equal(Path.Combine(root, DateTime.Now.Year.ToString(), DateTime.Now.Month.ToString("00")),
				DateTimeHelper.GetPathSplitByDate(root, SplitPathCategory.BY_YEAR_AND_MONTH, false));
		}

		[Fact]
		public void FileAndFileNameHelpersWorkOnRealFiles()
		{
			string dir = TempDir();
			string file = Path.Combine(dir, "a", "b", "notes.txt");
			Assert.Equal(Path.Combine(dir, "a", "b"), FileNameHelper.GetPathFrom(file));
			Assert.Equal("notes.txt", FileNameHelper.GetFileNameFrom(file));
			Assert.Equal(".txt", FileNameHelper.GetExtensionFrom(file));
			// The suffix goes before the extension and the prefix before the file name, leaving
			// the directory unchanged.
			Assert.Equal(Path.Combine(dir, "a", "b", "notes_old.txt"), FileNameHelper.AddSuffixToFileName(file, "_old"));
			Assert.Equal(Path.Combine(dir, "a", "b", "old_notes.txt"), FileNameHelper.AddPrefixToFileName(file, "old_"));
			Assert.True(FileHelper.InsureFullPathExists(FileNameHelper.GetPathFrom(file)));
			Assert.True(FileHelper.WriteTextFile(file, "hello"));
			// The text read back ends in a platform newline, one more than was written.
			Assert.Equal("hello" + Environment.NewLine, FileHelper.ReadTextFile(file));
			File.SetAttributes(file, FileAttributes.ReadOnly);
			Assert.True(FileHelper.IsReadOnly(file));
			// Because notes.txt still exists, the first unused name is notes_1.txt; GetFullPath
			// normalises the returned path before it is compared.
			Assert.Equal(Path.Combine(dir, "a", "b", "notes_1.txt"), Path.GetFullPath(FileNameHelper.GetUnusedVersionOfFileName(file)));
			// The file appears under copy/b, which shows the copy includes subdirectories.
			Assert.True(FileHelper.CopyDirectory(Path.Combine(dir, "a"), Path.Combine(dir, "copy"), "*.*", true));
			Assert.Equal("hello" + Environment.NewLine, File.ReadAllText(Path.Combine(dir, "copy", "b", "notes.txt")));
			// DeleteFile succeeds on a read-only file, and reading a missing file returns an empty
			// string instead of throwing.
			Assert.True(FileHelper.DeleteFile(file));
			Assert.False(FileHelper.FileExists(file));
			Assert.Equal("", FileHelper.ReadTextFile(file));
			Directory.Delete(dir, true);
		}

		[Fact]
		public void RenameAndSuffixKeepTheFilesDirectoryAndName()
		{
			string dir = TempDir();
			string file = Path.Combine(dir, "notes");
			File.WriteAllText(file, "x");
			// A name without an extension takes the suffix at its end.
			Assert.Equal(Path.Combine(dir, "notes_old"), FileNameHelper.AddSuffixToFileName(file, "_old"));
			// RenameFile takes a bare new name and keeps the file in its directory.
			Assert.True(FileHelper.RenameFile(file, "renamed"));
			Assert.True(File.Exists(Path.Combine(dir, "renamed")));
			Directory.Delete(dir, true);
		}

		[Fact]
		public void DateTimeHelperTakesLeapDaysTodaysDstRulesAndDecember()
		{
			DateTime leapDay = new DateTime(2024, 2, 29, 10, 0, 0);
			// From a leap day, one year before or after lands on February 28, keeping the time of
			// day.
			Assert.Equal(new DateTime(2023, 2, 28, 10, 0, 0), DateTimeHelper.GetOneYearBefore(leapDay));
			Assert.Equal(new DateTime(2025, 2, 28, 10, 0, 0), DateTimeHelper.GetOneYearAfter(leapDay));
			// These expectations depend on the machine's time zone: a late-March day is expected
			// inside daylight saving and a mid-November day outside.
			Assert.True(DateTimeHelper.IsInDaylightSavingsTimeOffsetPeriod(new DateTime(2024, 3, 20)));
			Assert.False(DateTimeHelper.IsInDaylightSavingsTimeOffsetPeriod(new DateTime(2024, 11, 10)));
			Assert.Equal(1, DateTimeHelper.GetFirstDayOfWeekInMonthFrom(new DateTime(2024, 12, 30), 0));
		}

		[Fact]
		public void DirectoryAndEnvironmentHelpersUseThePlatformSeparator()
		{
			string sep = Path.DirectorySeparatorChar.ToString();
			// A separator is added once, and WithoutTrailingSlash strips even a doubled one.
			Assert.Equal("x" + sep, DirectoryHelper.WithTrailingSlash("x"));
			Assert.Equal("x", DirectoryHelper.WithoutTrailingSlash("x" + sep + sep));
			Assert.Equal(Environment.CurrentDirectory + (Environment.CurrentDirectory.EndsWith(sep) ? "" : sep), EnvironmentHelper.CurrentDirectoryWithTrailingSlash());
			// The expected format is machine:domain/user.
			Assert.Equal(Environment.MachineName + ":" + Environment.UserDomainName + "/" + Environment.UserName, EnvironmentHelper.MachineAndDomainAndUserName());
		}

		[Fact]
		public void XmlDocumentHelperBuildsPathsAndReadsTypedValues()
		{
			// Parses the XML text and creates each missing element on the path, returning the
			// document that the later calls modify.
			XmlDocument doc = XmlDocumentHelper.InsureFullXPathExists("<Root/>", "Root/Window/Size");
			XmlDocumentHelper.SetElementValue(doc, "Root/Window/Size", "12");
			XmlDocumentHelper.SetAttributeValue(doc, "Root/Window", "shown", "true");
			Assert.Equal("<Root><Window shown=\"true\"><Size>12</Size></Window></Root>", doc.OuterXml);
			// Element text "12" reads back as an int and attribute "true" as a bool; a path that
			// matches nothing gives null.
			Assert.Equal(12, XmlDocumentHelper.GetXmlElementValueInt(doc, "Root/Window/Size"));
			Assert.True(XmlDocumentHelper.GetXmlAttributeValueBool(doc, "Root/Window", "shown"));
			Assert.Null(XmlDocumentHelper.GetXmlElementValueString(doc, "Root/Missing"));
			// Rebuilds the slash-separated path from the node up to the document element.
			Assert.Equal("Root/Window/Size", XmlDocumentHelper.GetFullXPath(doc.SelectSingleNode("Root/Window/Size")));
		}

		[Fact]
		public void XmlDocumentHelperSelectsDeepNamespacedPathsAndReadsBoolLists()
		{
			XmlDocument doc = new XmlDocument();
			doc.LoadXml("<Root xmlns=\"urn:x\"><A><B><C>1</C><C>0</C></B></A></Root>");
			// The document declares a default namespace, so a plain A/B/C XPath would match
			// nothing; the any-namespace form selects both C elements.
			Assert.Equal(2, doc.DocumentElement.SelectNodes(XmlDocumentHelper.GetAnyNamespaceSelectionString("A/B/C")).Count);
			doc.LoadXml("<Root><Flag on=\"1\">1</Flag><Flag on=\"0\">0</Flag></Root>");
			// "1" reads as true and "0" as false, in element text and in attributes alike, one
			// entry per matched node in document order.
			Assert.Equal(new[] { true, false }, XmlDocumentHelper.GetXmlElementValueBools(doc, "Root/Flag"));
			Assert.Equal(new[] { true, false }, XmlDocumentHelper.GetXmlAttributeValueBools(doc, "Root/Flag", "on"));
		}

		[Fact]
		public void EncryptionRoundTripsOnlyWithThePassword()
		{
			string secret = EncryptionHelper.Encrypt("attack at dawn", "pw");
			Assert.NotEqual("attack at dawn", secret);
			Assert.Equal("attack at dawn", EncryptionHelper.Decrypt(secret, "pw"));
			// Decrypting with the wrong password throws CryptographicException rather than
			// returning altered text.
			Assert.Throws<System.Security.Cryptography.CryptographicException>(() => EncryptionHelper.Decrypt(secret, "other"));
			string dir = TempDir();
			Uri file = new Uri(Path.Combine(dir, "secret.bin"));
			EncryptionHelper.WriteEncryptedFile(file, "text in file", "pw");
			Assert.Equal("text in file", EncryptionHelper.ReadEncryptedFile(file, "pw"));
			string plain = Path.Combine(dir, "plain.txt"), sealedFile = Path.Combine(dir, "sealed.bin"), opened = Path.Combine(dir, "opened.txt");
			File.WriteAllText(plain, "short");
			// The output file already holds longer text, so the equality check shows Decrypt
			// replaces the whole file rather than overwriting only its start.
			File.WriteAllText(opened, "an older and much longer text");
			EncryptionHelper.Encrypt(plain, sealedFile, "pw");
			EncryptionHelper.Decrypt(sealedFile, opened, "pw");
			Assert.Equal("short", File.ReadAllText(opened));
			Directory.Delete(dir, true);
		}

		/// <summary>
		/// Pear = 5 makes Plum 6, so the enum helpers are checked on values that are not
		/// consecutive.
		/// </summary>
		enum Fruit { Apple, Pear = 5, Plum }

		[Fact]
		public void ArrayStringArrayHashtableEnumAndSortHelpers()
		{
			// Append on a null array starts a new one; the Type argument sets the element type of
			// the result, which lets it be cast to string[].
			string[] names = (string[])ArrayHelper.Append(null, "a", typeof(string));
			names = (string[])ArrayHelper.Append(names, new object[] { "b", "c" }, typeof(string));
			// RemoveElement and InsertElementAt return new arrays and leave names as a, b, c, as
			// the position check that follows confirms.
			Assert.Equal(new[] { "a", "c" }, (string[])ArrayHelper.RemoveElement(names, "b", typeof(string)));
			Assert.Equal(new[] { "a", "x", "b", "c" }, (string[])ArrayHelper.InsertElementAt(names, typeof(string), "x", 1));
			Assert.Equal(2, ArrayHelper.GetElementPosition(names, "c"));
			Assert.Equal(new object[] { 1, 2 }, ArrayHelper.GetInstancesFromOfType(new object[] { 1, "a", 2 }, typeof(int)));
			Assert.True(StringArrayHelper.HasString(names, "b"));
			Assert.Equal("a, b, c", StringArrayHelper.GetConcatenatedStringFrom(names, ", "));
			Assert.Equal(new[] { "A", "B", "C" }, StringArrayHelper.Uppercase(names));
			// A string and an int with the same text count as equal.
			Assert.True(StringArrayHelper.ValuesAreEqual(new[] { "1", "2" }, new[] { 1, 2 }));
			Hashtable table = new Hashtable { { "k", "v" } };
			Assert.Equal(new object[] { "k" }, HashtableHelper.GetKeys(table));
			Assert.Equal("k", HashtableHelper.GetKeyFor(table, "v"));
			Assert.Equal(Fruit.Plum, EnumHelper.GetValueFromName(typeof(Fruit), "Plum"));
			Assert.Null(EnumHelper.GetValueFromName(typeof(Fruit), "Kiwi"));
			Assert.Equal("Pear", EnumHelper.GetNameFromValue(typeof(Fruit), Fruit.Pear));
			Assert.Equal(new object[] { Fruit.Apple, Fruit.Plum }, EnumHelper.GetValuesFromNames(typeof(Fruit), new[] { "Apple", "Plum" }));
			int[] numbers = { 3, 1, 2 };
			// Sort orders the array in place.
			SortHelper.Sort(numbers, Comparer.Default);
			Assert.Equal(new[] { 1, 2, 3 }, numbers);
		}

		public class Sample
		{
			public string Name { get; set; } = "n";
			public int Size { get; set; }
			public int Twice(int x) { return 2 * x; }
		}

		[Fact]
		public void TypeObjectPropertyAndAssemblyHelpersReflect()
		{
			Assert.True(TypeHelper.IsTypeOf(typeof(ArgumentNullException), typeof(ArgumentException)));
			Assert.False(TypeHelper.IsTypeOf(typeof(string), typeof(int)));
			// The tree lists short type names from the type itself up to Object.
			Assert.Equal(new[] { "ArgumentNullException", "ArgumentException", "SystemException", "Exception", "Object" }, TypeHelper.GetShortNameInheritanceTree(typeof(ArgumentNullException)));
			Sample sample = new Sample();
			// Properties and methods are reached by their names at run time.
			PropertyHelper.SetPropertyValue(sample, "Size", 4);
			Assert.Equal(4, PropertyHelper.GetPropertyValueFrom(sample, "Size"));
			Assert.Equal(new[] { "Name", "Size" }, PropertyHelper.GetPropertyNamesFrom(sample).OrderBy(n => n));
			Assert.Contains(PropertyHelper.GetPropertiesFrom(new ArrayList { 1 }), p => p.Name == "Count");
			Assert.Equal(6, ObjectHelper.Invoke(sample, "Twice", new object[] { 3 }));
			// Two nulls are equal; a null and a value are not.
			Assert.True(ObjectHelper.ObjectsAreEqual(null, null));
			Assert.False(ObjectHelper.ObjectsAreEqual("a", null));
			Assert.Same(typeof(Sample).Assembly, AssemblyHelper.GetAssembly(typeof(Sample)));
			Assert.Equal(typeof(StringHelper).Assembly.GetName().Version.ToString(), AssemblyHelper.GetAssemblyVersion(typeof(StringHelper).Assembly));
		}
	
		[Fact]
		public void SmallHelpersForBytesCharsCollectionsAndColours()
		{
			byte[] bytes = { 1, 2 };
			// AppendBytes replaces the ref array with a longer one; ArraysEqual is false when the
			// lengths differ.
			ByteHelper.AppendBytes(ref bytes, new byte[] { 3 });
			Assert.True(ByteHelper.ArraysEqual(new byte[] { 1, 2, 3 }, bytes));
			Assert.False(ByteHelper.ArraysEqual(new byte[] { 1, 2 }, bytes));
			// Chars survive a round trip through bytes.
			Assert.Equal(new[] { 'h', 'i' }, CharHelper.FromBytes(CharHelper.ToBytes(new[] { 'h', 'i' })));
			Assert.True(CharHelper.IsNumber('7'));
			Assert.False(CharHelper.IsLetter('7'));
			ArrayList list = new ArrayList { "a", 2 };
			// Non-string items come back in their string form, so 2 becomes "2".
			Assert.Equal(new[] { "a", "2" }, ICollectionHelper.GetStringArray(list));
			Assert.Equal("2", ICollectionHelper.GetStringAt(list, 1));
			Assert.Equal(System.Drawing.Color.Red.ToArgb(), ColorHelper.FromName("Red").ToArgb());
			// FromARgb with three arguments matches Color.FromArgb(r, g, b).
			Assert.Equal(System.Drawing.Color.FromArgb(1, 2, 3), ColorHelper.FromARgb(1, 2, 3));
		}
	}
}
