/*
 * Tests three areas. The first is a Redirector that forwards a method call by name to an object
 * chosen by key. The second is the streamable base classes, which write objects to a TextWriter,
 * read them back from a TextReader and collect read and write errors. The third is two small
 * utilities: a BitSet over an int, and an integer comparer together with an array enumerator.
 * Person and Folder are minimal streamables defined here, and Folder shows a composite writing its
 * own line before handing off to its children in order. The reader shared by two Person
 * constructors is consumed one line per read.
 */
using System;
using System.IO;
using Common.BitSets;
using Common.Enumerators;
using Common.IComparers;
using Common.Redirectors;
using Common.Streamables.Composites;
using Common.Streamables.Simple;
using Xunit;

namespace Tests.Common
{
	public class RedirectorTests
	{
		/// <summary>
		/// Target type for redirection; Greet joins the stored word and the name with one space.
		/// </summary>
		public class Greeter
		{
			readonly string m_word;
			public Greeter(string word) { m_word = word; }
			public string Greet(string name) { return m_word + " " + name; }
		}

		[Fact]
		public void RedirectorSendsCallsToTheSelectedObject()
		{
			// The en entry is built from a type plus constructor arguments and the fr entry from
			// an existing object; the last argument selects en to start with.
			Redirector redirector = new Redirector(new[] {
				new RedirectionDescription("en", typeof(Greeter), new object[] { "Hello" }),
				new RedirectionDescription("fr", new Greeter("Bonjour")) }, "en");
			Assert.Equal("Hello Ann", redirector.Invoke("Greet", new object[] { "Ann" }));
			redirector.SelectedKey = "fr";
			Assert.Equal("Bonjour Ann", redirector.Invoke("Greet", new object[] { "Ann" }));
			// Selecting an unknown key is ignored, and the previous key, fr, stays selected.
			redirector.SelectedKey = "de";
			Assert.Equal("fr", redirector.SelectedKey);
			// Invoking with an explicit unknown key returns null rather than throwing.
			Assert.Null(redirector.Invoke("de", "Greet", new object[] { "Ann" }));
			Assert.False(redirector.IsValidKey(null));
		}

		[Fact]
		public void RedirectionTableListsItsDescriptions()
		{
			RedirectionDescription en = new RedirectionDescription("en", new Greeter("Hi"));
			RedirectionDescriptionHashtable table = new RedirectionDescriptionHashtable(new[] { en });
			// The table holds one entry, so index 0 of each array is that entry or its key.
			Assert.Same(en, table.ToArray()[0]);
			Assert.Same(en, table.GetValues()[0]);
			Assert.Equal("en", table.GetKeys()[0]);
		}
	}

	public class StreamableTests
	{
		// A person stored as one line "name,age".
		class Person : StreamableBase
		{
			public string Name; public int Age;
			public Person(string name, int age) { Name = name; Age = age; }
			public Person(TextReader reader) : base(reader) { }
			public override bool ReadFrom(TextReader reader)
			{
				// A missing line reads as empty, which splits into one part and so fails the
				// length check below.
				string[] parts = (reader.ReadLine() ?? "").Split(',');
				// TryParse writes Age directly. On failure the read error is recorded and false is
				// returned, and Name is left unset.
				if (parts.Length != 2 || !int.TryParse(parts[1], out Age))
				{
					SetReadError("ReadFrom", "bad person line");
					return false;
				}
				Name = parts[0];
				return true;
			}
			/// <summary>
			/// Writes Name and Age on one line joined by a comma, the format ReadFrom expects.
			/// </summary>
			public override bool WriteTo(TextWriter writer) { writer.WriteLine(Name + "," + Age); return true; }
		}

		// A folder line "[name]" followed by its children, each written under it.
		class Folder : StreamableCompositeBase
		{
			public string Name;
			public Folder(string name) { Name = name; }
			public Folder(IStreamableCompositeInterface parent, string name) : base(parent) { Name = name; }
			public override bool ReadFrom(TextReader reader) { Name = reader.ReadLine(); return true; }
			public override bool WriteTo(TextWriter writer)
			{
				writer.WriteLine("[" + Name + "]");
				// The folder's own line comes first and its children follow, so a nested tree is
				// written depth first.
				return GetChildren().WriteTo(writer);
			}
		}

		[Fact]
		public void StreamablesWriteAndReadThemselvesAndReportReadErrors()
		{
			StreamableCollection people = new StreamableCollection();
			people.Add(new Person("ann", 30));
			people.Add(new Person("bob", 41));
			StringWriter text = new StringWriter();
			Assert.True(people.WriteTo(text));
			Assert.Equal("ann,30" + Environment.NewLine + "bob,41" + Environment.NewLine, text.ToString());
			Assert.Equal("", people.GetWriteErrors());

			StringReader reader = new StringReader(text.ToString());
			// Each constructor that takes a reader consumes one line, so the second Person gets
			// bob's line with age 41.
			Person first = new Person(reader);
			Assert.Equal("ann", first.Name);
			Assert.Equal(41, new Person(reader).Age);
			Person bad = new Person(new StringReader("nobody"));
			// The error text is the nested type name joined with a plus sign, then the method name
			// given to SetReadError with (), the message and a newline.
			Assert.Equal("StreamableTests+Person.ReadFrom(): bad person line" + Environment.NewLine, bad.GetReadErrors());
			// A read that had no error leaves GetReadErrors null, not empty.
			Assert.Null(first.GetReadErrors());
		}

		[Fact]
		public void CompositesWriteTheirChildrenAndKnowTheirParents()
		{
			Folder root = new Folder("root");
			// Both the parent argument and AddChild are used, so docs knows root as its parent and
			// root lists docs as a child.
			Folder docs = new Folder(root, "docs");
			root.AddChild(docs);
			root.AddChild(new Folder(root, "pics"));
			docs.AddChild(new Folder(docs, "cv"));
			StringWriter text = new StringWriter();
			Assert.True(root.WriteTo(text));
			// The expected order is root, docs, cv, pics because docs writes its child cv before
			// root moves on to pics.
			Assert.Equal(string.Join(Environment.NewLine, "[root]", "[docs]", "[cv]", "[pics]", ""), text.ToString());
			Assert.Same(root, docs.GetParent());
			Assert.Equal(0, root.IndexOfChild(docs));
			Assert.Same(docs, root[0]);
			// The collection initializer adds docs to a composite collection owned by root, which
			// then writes without errors.
			StreamableCompositeCollection children = new StreamableCompositeCollection(root) { docs };
			Assert.True(children.WriteTo(new StringWriter()));
			Assert.Equal("", children.GetWriteErrors());
			root.RemoveChild(docs);
			Assert.False(root.ContainsChild(docs));
		}
	}

	public class SmallUtilityTests
	{
		[Fact]
		public void BitSetHoldsTheBitsOfAValueAtTheirPositions()
		{
			// 5 is binary 101, so bit 0 is set and bit 1 clear; bit 9 lies beyond the value and
			// reads false.
			BitSet bits = new BitSet(5);
			Assert.Equal(5, bits.GetValue());
			Assert.True(bits.GetBitAt(0));
			Assert.False(bits.GetBitAt(1));
			Assert.False(bits.GetBitAt(9));
			bits.SetBitAt(1);
			// Setting bit 1 gives 111 = 7, clearing bit 0 gives 110 = 6, and setting bit 3 gives
			// 1110 = 14.
			Assert.Equal(7, bits.GetValue());
			bits.ClearBitAt(0);
			Assert.Equal(6, bits.GetValue());
			bits.SetBitAt(3);
			Assert.Equal(14, bits.GetValue());
			// 2 is binary 10, so its bit 0 is clear.
			Assert.False(new BitSet(2).GetBitAt(0));
			Assert.Equal(0, new BitSet(0).GetValue());
		}

		[Fact]
		public void IntegerComparerSortsAndEnumeratorWalksAndResets()
		{
			System.Collections.Generic.List<int> numbers = new System.Collections.Generic.List<int> { 5, -2, 9, 0 };
			// The comparer sorts in ascending order, with negatives first.
			numbers.Sort(new IntegerIComparer());
			Assert.Equal(new[] { -2, 0, 5, 9 }, numbers);

			EnumeratorBase walker = new EnumeratorBase(new object[] { "a", "b" });
			Assert.True(walker.MoveNext());
			Assert.Equal("a", walker.Current);
			Assert.True(walker.MoveNext());
			Assert.False(walker.MoveNext());
			// Reset puts the walker before the first item again, so the next MoveNext lands on a.
			walker.Reset();
			Assert.True(walker.MoveNext());
			Assert.Equal("a", walker.Current);
			// A null array gives an empty walk rather than an exception.
			Assert.False(new EnumeratorBase((object[])null).MoveNext());
		}
	}
}
