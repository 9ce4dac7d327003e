using System;
using Common.Collections;
using Xunit;

namespace Tests.Common
{
	public class DumpTests
	{
		[Fact]
		public void DumpIndentsNestedValues()
		{
			string dump = new NameValuePair("colour", "red").Dump();
			string[] lines = dump.Split(new[] { Environment.NewLine }, StringSplitOptions.None);
			Assert.Equal(new[] { "Common.Collections.NameValuePair", "   Item 1: colour", "   Item 2: red", "   Name: colour", "   Value: red", "" }, lines);
		}
	}
}
