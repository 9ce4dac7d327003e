/*
 * Tests text substitutions and the descriptors that describe them. A single substitution replaces
 * a token in a string and, if reversible, puts it back. SimpleTextSubstituter applies a collection
 * of them in order and can restore only when all of them are reversible. Further tests cover
 * case-insensitive, named and XML attribute-name substitutions, and a file substituter that writes
 * a replaced copy, later restores the template and keeps a backup. The last tests cover the
 * comma-separated name=value text used by descriptors.
 */
using System;
using System.IO;
using Common.Descriptors;
using Common.TextSubstituters;
using Xunit;

namespace Tests.Common
{
	public class TextSubstitutionTests
	{
		[Fact]
		public void SubstituterReplacesAllTokensAndRestoresThem()
		{
			ITextSubstitutionCollection substitutions = new ITextSubstitutionCollection();
			substitutions.Add(new SimpleTextSubstitution("$NAME$", "Ann", true));
			// The reversible kind wraps its replacement in underscores, so "dog" is written as
			// "_dog_", as the expected text and description show.
			substitutions.Add(new ReversibleSimpleTextSubstitution("cat", "dog"));
			SimpleTextSubstituter substituter = new SimpleTextSubstituter(substitutions);

			string replaced = substituter.ReplaceValues("Hello $NAME$, your cat");
			Assert.Equal("Hello Ann, your _dog_", replaced);
			Assert.True(substituter.CanRestoreValues());
			Assert.Equal("Hello $NAME$, your cat", substituter.RestoreValues(replaced));
			Assert.Equal("Substitutions (reversible):" + Environment.NewLine
				+ "   0: Replace '$NAME$' with 'Ann' (reversible)" + Environment.NewLine
				+ "   1: Replace 'cat' with '_dog_' (reversible)" + Environment.NewLine, substituter.GetDescription());

			// A SimpleTextSubstitution built without the true flag is not reversible, so a
			// substituter over the grown collection cannot restore.
			substitutions.Add(new SimpleTextSubstitution("a", "b"));
			Assert.False(new SimpleTextSubstituter(substitutions).CanRestoreValues());
		}

		[Fact]
		public void SimpleSubstitutionLeavesTextAloneWithoutTokenOrReplacement()
		{
			// An empty token or a null replacement leaves the text unchanged, and restoring null
			// gives null.
			Assert.Equal("abc", new SimpleTextSubstitution("", "x").ReplaceValues("abc"));
			Assert.Equal("abc", new SimpleTextSubstitution("", "x").RestoreValues("abc"));
			Assert.Equal("abc", new SimpleTextSubstitution("b", null).RestoreValues("abc"));
			Assert.Null(new SimpleTextSubstitution("b", "c").RestoreValues(null));
		}

		[Fact]
		public void CaseInsensitiveSubstitutionMatchesAnyCase()
		{
			CaseInsensitiveSimpleTextSubstitution sub = new CaseInsensitiveSimpleTextSubstitution("hello", "bye", true);
			Assert.Equal("bye, bye and bye!", sub.ReplaceValues("Hello, HELLO and hello!"));
			// Restoring ignores case too, and writes the token back as given, in lower case.
			Assert.Equal("hello, hello", sub.RestoreValues("BYE, bye"));
		}

		[Fact]
		public void NamedSubstitutionsAreEqualByName()
		{
			NamedSimpleTextSubstitution one = new NamedSimpleTextSubstitution("year", "%Y", "2024");
			// Named substitutions compare by name alone, so a different token and replacement with
			// the same name are equal.
			Assert.Equal(one, new NamedSimpleTextSubstitution("year", "%y", "24"));
			Assert.NotEqual(one, new NamedSimpleTextSubstitution("month", "%Y", "2024"));
			Assert.Equal("year: Replace '%Y' with '2024'", one.ToString());
			Assert.Equal("in 2024", one.ReplaceValues("in %Y"));
		}

		[Fact]
		public void XmlAttributeNameSubstituterRenamesOnlyAttributes()
		{
			XmlAttributeNameTextSubstituter sub = new XmlAttributeNameTextSubstituter("id", "key");
			// Only an attribute named exactly "id" is renamed, with or without a space before "=".
			// The "idle" attribute and the <id> element keep their names, and spacing is kept.
			string replaced = sub.ReplaceValues("<row id=\"1\" idle = \"no\"><id>2</id><x id =\"3\" /></row>");
			Assert.Equal("<row key=\"1\" idle = \"no\"><id>2</id><x key =\"3\" /></row>", replaced);
			Assert.Equal("<row id=\"1\" idle = \"no\"><id>2</id><x id =\"3\" /></row>", sub.RestoreValues(replaced));
			Assert.Equal("Replace 'id' attribute name with 'key' (reversible)", sub.GetDescription());
		}

		[Fact]
		public void FileSubstituterReplacesIntoAFileThenRestoresTheOriginal()
		{
			// A fresh temporary folder per run, deleted with its files in the finally block.
			string dir = Path.Combine(Path.GetTempPath(), "subst" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(dir);
			try
			{
				string source = Path.Combine(dir, "template.txt");
				string substituted = Path.Combine(dir, "work.txt");
				string renamed = Path.Combine(dir, "template.bak");
				File.WriteAllText(source, "user=$USER$\nhome=$HOME$\n");
				// The arguments give the template, the file to write the replaced text to, the
				// file to restore, the substitutions and the backup name for the template.
				FileTextSubstituter sub = new FileTextSubstituter(source, substituted, source,
					new ITextSubstituter[] { new SimpleTextSubstitution("$USER$", "ann", true), new SimpleTextSubstitution("$HOME$", "/home/ann", true) },
					renamed, true);

				Assert.True(sub.ReplaceValues());
				// The template's "\n" endings come out as Environment.NewLine, so the text is
				// written back line by line.
				Assert.Equal("user=ann" + Environment.NewLine + "home=/home/ann" + Environment.NewLine, File.ReadAllText(substituted));

				Assert.True(sub.RestoreValues());
				// Restoring reverses the substitutions in the written file and writes the result
				// over the template, again with Environment.NewLine endings, then deletes the
				// written file.
				Assert.Equal("user=$USER$" + Environment.NewLine + "home=$HOME$" + Environment.NewLine, File.ReadAllText(source));
				// The backup holds the template's original bytes, with "\n" endings.
				Assert.Equal("user=$USER$\nhome=$HOME$\n", File.ReadAllText(renamed));
				Assert.False(File.Exists(substituted));

				Assert.True(sub.ReplaceValues());
				Assert.True(sub.RestoreValues());
				// "template.bak" already exists, so the second backup gets "_1" before its
				// extension.
				Assert.Equal("user=$USER$\nhome=$HOME$\n", File.ReadAllText(Path.Combine(dir, "template_1.bak")));
				Assert.True(File.Exists(source));
			}
			finally
			{
				Directory.Delete(dir, true);
			}
		}
	}

	public class DescriptorTests
	{
		[Fact]
		public void NamedValueDescriptionsParseAndJoin()
		{
			// Entries are split on commas and each on its first "=", so "b" gets "x=y". "~" quotes
			// an entry, so "c,d=2" is one entry named "c,d", giving three entries.
			NamedValueDescriptionCollection values = new NamedValueDescriptionCollection("a=1,b=x=y,~c,d=2~");
			Assert.Equal(3, values.Count);
			Assert.Equal("x=y", values["b"].Value);
			Assert.Equal("2", values["c,d"].Value);
			// Set replaces "a" and adds "e"; the replaced "a" moves to the end, as the joined text
			// shows.
			values.Set(new NamedValueDescription("a=5"), new NamedValueDescription("e", "6"));
			Assert.Equal("b=x=y,~c,d=2~,a=5,e=6", values.GetStringRepresentation());
			// An entry with no "=" is dropped.
			Assert.Equal(0, new NamedValueDescriptionCollection("novalue").Count);
		}

		[Fact]
		public void TextSubstitutionDescriptorsKeepTheirValuesInTheRepresentation()
		{
			NamedTextSubstitutionDescriptor named = new NamedTextSubstitutionDescriptor("greeting", "$HI$", "hello");
			string text = named.GetStringRepresentation();
			// The fields are written in the order string to replace, replacement, name.
			Assert.Equal("StringToReplace=$HI$,StringToReplaceItWith=hello,NameOfSubstitution=greeting", text);

			NamedTextSubstitutionDescriptor back = new NamedTextSubstitutionDescriptor(text);
			// ToString gives only the name.
			Assert.Equal("greeting", back.ToString());
			Assert.Equal("$HI$", back.StringToReplace);
			back.StringToReplaceItWith = "hi, there";
			// A value with a comma still reads back intact, here through the base descriptor type,
			// so the representation quotes it.
			Assert.Equal("hi, there", new TextSubstitutionDescriptor(back.GetStringRepresentation()).StringToReplaceItWith);
		}
	}
}
