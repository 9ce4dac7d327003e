/*
 * Exercises the collection classes of the common library through xUnit facts. Each fact builds its
 * own collection and feeds it ordinary input along with edge input such as null or empty keys,
 * values of the wrong type and repeated names. It then checks counts, lookups and the arrays the
 * collection hands back. The last fact wraps an ArrayList and an int in an ArbitraryCollectionBase
 * subclass. It checks that edits reach the wrapped list, that an unsupported object gives neutral
 * results, and that a supplied support object decides what Count returns.
 */
using System;
using System.Collections;
using System.Xml;
using Common.BaseClasses;
using Common.Collections;
using Common.Collections.ArbitraryCollectionClasses;
using Common.Collections.ArbitraryCollectionClasses.SupportedCollections;
using Xunit;

namespace Tests.Common
{
	public class CollectionTests
	{
		[Fact]
		public void ValuePairCollectionFindsPairsByFirstItemAndListsThem()
		{
			// Pairs are looked up by their first item whatever its type, so the int key 1 and the
			// string key "two" sit in the same collection.
			ValuePairCollection pairs = new ValuePairCollection(new[] { new ValuePair(1, "one"), new ValuePair("two", 2) });
			pairs.Add(3, "three");
			// A null first item is not stored, so the count below stays 3 (two pairs from the
			// constructor plus the one keyed 3), not 4.
			pairs.Add(null, "ignored");
			Assert.Equal(3, pairs.Count);
			Assert.Equal("three", pairs[3].Item2);
			Assert.Equal(2, pairs["two"].Item2);
			ValuePair[] array = pairs.ToArray();
			Assert.Equal(3, array.Length);
			// The pair found by first item 1 must be one of the entries ToArray returned.
			Assert.Contains(pairs[1], array);
			// GetItem1s gives one first item per stored pair, so its length matches the count.
			Assert.Equal(3, pairs.GetItem1s().Length);
		}

		[Fact]
		public void NameValuePairCollectionsFindAndReplaceByName()
		{
			NameValuePairCollection pairs = new NameValuePairCollection();
			pairs.Add("a", 1);
			pairs.Add(new NameValuePair("b", "x"));
			// The pair with an empty name is not kept, so after the indexer sets below the count
			// is 3: a, b and the new c.
			pairs.Add("", 9);
			// Setting by an existing name replaces that pair and keeps its place (a stays first in
			// the name list checked below), while setting by a new name such as c appends it.
			pairs["a"] = new NameValuePair("a", 5);
			pairs["c"] = new NameValuePair("c", null);
			Assert.Equal(3, pairs.Count);
			Assert.Equal(5, pairs.GetValue("a"));
			// A null value prints as [null] after the name and an equals sign.
			Assert.Equal("c=[null]", pairs["c"].ToString());
			Assert.Equal(-1, pairs.IndexOf("z"));
			Assert.Equal(new[] { "a", "b", "c" }, Array.ConvertAll(pairs.ToArray(), p => p.Name));

			StringValueNameValuePairCollection strings = new StringValueNameValuePairCollection(
				new[] { new StringValueNameValuePair("k", "v") });
			strings.Add("k2", "v2");
			strings["k"] = new StringValueNameValuePair("k", "w");
			Assert.Equal("w", strings.GetValue("k"));
			// ToString of a StringValueNameValuePair is expected to give just the name, not the
			// value.
			Assert.Equal("k2", strings["k2"].ToString());
			Assert.Equal(2, strings.ToArray().Length);
		}

		[Fact]
		public void XmlNameValuePairsReadAndWriteThroughXPaths()
		{
			XmlDocument doc = new XmlDocument();
			// The document has a home element under user but no shell element, so one XPath
			// resolves and the other does not.
			doc.LoadXml("<config><user name=\"ann\"><home>/home/ann</home></user></config>");
			XmlNameValuePairCollection pairs = new XmlNameValuePairCollection(doc);
			XmlNameValuePair home = new XmlNameValuePair("home", "config/user/home");
			XmlNameValuePair shell = new XmlNameValuePair("shell", "config/user/shell");
			// Once added to the collection built on doc, each pair reads its value through its
			// XPath, so home reads /home/ann and shell reads null.
			pairs.Add(new[] { home, shell });
			Assert.Equal("/home/ann", home.Val);
			Assert.Null(shell.Val);
			// A value set on a pair whose XPath matches no node stays on the pair, and no node is
			// created in the document, as the SelectSingleNode check shows.
			shell.Val = "bash";
			Assert.Equal("bash", shell.Val);
			Assert.Null(doc.SelectSingleNode("config/user/shell"));
			Assert.Equal(2, pairs.ToArray().Length);
		}

		[Fact]
		public void StringToStringHashtableTakesOnlyStrings()
		{
			StringToStringHashtable table = new StringToStringHashtable(new[] { new StringValueNameValuePair("a", "1") });
			table.Add("b", "2");
			// An int value is refused, so the count is 2: a from the constructor and b.
			table.Add("c", 3);
			Assert.Equal(2, table.Count);
			string[] keys = table.GetKeys();
			// The order of keys out of a hashtable is not fixed, so both arrays are sorted before
			// they are compared.
			Array.Sort(keys);
			Assert.Equal(new[] { "a", "b" }, keys);
			// ToArray yields the keys, not the values: sorted, it equals a and b.
			string[] all = table.ToArray();
			Array.Sort(all);
			Assert.Equal(new[] { "a", "b" }, all);
			Assert.Equal(2, table.ToNameValuePairs().Length);
		}

		[Fact]
		public void ICollectionHashtableHoldsCollectionsOnly()
		{
			ICollectionHashtable table = new ICollectionHashtable();
			ArrayList list = new ArrayList { 1, 2 };
			table.Add("list", list);
			// The string value is refused, so the table keeps one entry.
			table.Add("text", "not a collection");
			Assert.Single(table);
			// Both ToArray and GetValues give back the stored ArrayList itself.
			Assert.Same(list, table.ToArray()[0]);
			Assert.Same(list, table.GetValues()[0]);
		}

		[Fact]
		public void ErrorMessageCollectionJoinsMessagesWithTheirSource()
		{
			ErrorMessageCollection errors = new ErrorMessageCollection();
			errors.Add("plain");
			errors.Add(this, "Load", "file missing");
			// A null source object and a null method name print as <Unknown>.<Unknown>(), and
			// Insert at 0 makes this message come first.
			errors.Insert(0, (string)null, null, "first");
			// Each message ends with a newline. A message with no source prints alone, and one
			// added with this object prints the short class name, the method name and () before
			// the text.
			Assert.Equal("<Unknown>.<Unknown>(): first" + Environment.NewLine + "plain" + Environment.NewLine
				+ "CollectionTests.Load(): file missing" + Environment.NewLine, errors.GetErrors());
		}

		[Fact]
		public void MonitoredChangeListTracksAdditionsAndRemovals()
		{
			MonitoredChangeList list = new MonitoredChangeList();
			Assert.False(list.HasBeenModified());
			list.Add("a");
			list.Add("b");
			Assert.True(list.HasAdditions());
			Assert.False(list.HasDeletions());
			// Clearing the flags between the adds and the remove shows that each flag reports only
			// changes made since the last clear.
			list.ClearChangeFlags();
			list.Remove("a");
			Assert.True(list.HasDeletions());
			Assert.False(list.HasAdditions());
			Assert.Equal("b", list.ItemAt(0));
			// An index past the end gives null rather than throwing.
			Assert.Null(list.ItemAt(1));
		}

		/// <summary>
		/// Test subclass that fills the inherited List with one pair per string, each named by its
		/// string, which is what the base class reads back.
		/// </summary>
		class Prefixes : StringBeginsWithCollectionBase
		{
			public Prefixes(params string[] names)
			{
				foreach (string name in names)
					List.Add(new NameValuePair(name, name.Length));
			}
		}

		[Fact]
		public void StringBeginsWithCollectionListsAndFindsItsStrings()
		{
			Prefixes prefixes = new Prefixes("CREATE", "DROP");
			Assert.Equal(new[] { "CREATE", "DROP" }, prefixes.GetBeginsWithStrings());
			Assert.True(prefixes.Contains("DROP"));
			Assert.False(prefixes.Contains("ALTER"));
			// A collection with no strings contains nothing.
			Assert.False(new Prefixes().Contains("DROP"));
		}

		class Wrapped : ArbitraryCollectionBase
		{
			public Wrapped(object collection) : base(collection) { }
			/// <summary>
			/// The given support object is used for the ArrayList, so its count is the one Count
			/// returns.
			/// </summary>
			public Wrapped(object collection, ArbitraryCollectionBaseSupportedCollection support) : base(collection, new[] { support }) { }
		}

		/// <summary>
		/// Support for ArrayList that adds 100 to the base count, so the result shows which support
		/// answered.
		/// </summary>
		class CountingSupport : ArbitraryCollectionBaseSupportedCollection
		{
			public CountingSupport() : base(typeof(ArrayList)) { }
			public override int GetCount(object collection) { return 100 + base.GetCount(collection); }
		}

		[Fact]
		public void ArbitraryCollectionWorksOnTheCollectionItWraps()
		{
			ArrayList inner = new ArrayList { "a", "b" };
			Wrapped wrapped = new Wrapped(inner);
			wrapped.Add("c");
			wrapped.Insert(0, "z");
			// Trace: a,b, then add c gives a,b,c, insert z at 0 gives z,a,b,c, remove a gives
			// z,b,c, and setting index 1 gives z,B,c.
			wrapped.Remove("a");
			wrapped[1] = "B";
			Assert.Equal(new object[] { "z", "B", "c" }, inner.ToArray());
			Assert.Equal(3, wrapped.Count);
			Assert.Equal(2, wrapped.IndexOf("c"));

			// An int is not a collection any support handles: Add returns -1 and Count reads 0,
			// and neither throws.
			Wrapped unsupported = new Wrapped(42);
			Assert.Equal(-1, unsupported.Add("x"));
			int count = unsupported.Count;
			Assert.Equal(0, count);
			// inner holds three items, so the counting support returns 100 + 3.
			Assert.Equal(103, new Wrapped(inner, new CountingSupport()).Count);
		}
	}
}
