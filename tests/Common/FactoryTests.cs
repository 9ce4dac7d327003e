/*
 * Checks two object factories: one builds types from their full names with optional constructor
 * arguments, the other builds from keyed descriptions. The nested Description and BuilderFactory
 * subclasses only pass their arguments on to the base classes, so the tests exercise the base
 * behaviour directly.
 */
using System;
using System.Linq;
using System.Text;
using Common.Factories;
using Common.Factories.Implementations;
using Xunit;

namespace Tests.Common
{
	public class FactoryTests
	{
		class Description : KeyedObjectToCreateDescription
		{
			public Description(object key, Type type, params object[] parameters) : base(key, type, parameters) { }
		}

		class BuilderFactory : KeyedObjectFactoryBase
		{
			public BuilderFactory(params IKeyedObjectToCreateDescription[] descriptions) : base(descriptions) { }
		}

		[Fact]
		public void TypeNameFactoryBuildsByNameWithParameters()
		{
			TypeNameObjectFactory factory = new TypeNameObjectFactory();
			// A StringBuilder built with "abc" holds that text; an unknown type name, or arguments
			// that fit no constructor, give null rather than an exception.
			Assert.Equal("abc", factory.Construct("System.Text.StringBuilder", new object[] { "abc" }).ToString());
			Assert.Null(factory.Construct("No.Such.Type"));
			Assert.Null(factory.Construct("System.Text.StringBuilder", new object[] { DateTime.Now }));
			object[] built = factory.GetConstructedObjects(new[] { "System.Text.StringBuilder", "System.Collections.ArrayList" });
			Assert.Equal(new[] { typeof(StringBuilder), typeof(System.Collections.ArrayList) }, built.Select(o => o.GetType()));
		}

		[Fact]
		public void KeyedFactoryBuildsWhatEachKeyDescribes()
		{
			BuilderFactory factory = new BuilderFactory(new Description("greeting", typeof(StringBuilder), "hello"), new Description("list", typeof(System.Collections.ArrayList)));
			Assert.Equal("hello", factory.Construct("greeting").ToString());
			Assert.Null(factory.Construct("unknown"));
			// Asking for two objects of one key returns two distinct instances.
			object[] two = factory.GetConstructedObjects("greeting", 2);
			Assert.NotSame(two[0], two[1]);
			// Keys come back in no set order, so they are sorted before the comparison.
			Assert.Equal(new[] { "greeting", "list" }, factory.GetKeys().Cast<string>().OrderBy(k => k));
			Assert.IsType<System.Collections.ArrayList>(factory.GetConstructedObjects(new object[] { "list" })[0]);
		}
	}
}
