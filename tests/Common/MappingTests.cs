/*
 * Builds enum mappings nested four levels deep (finish, size, colour, shade) and looks values up
 * through them, then checks the one- and two-key object mappings. Each level's constructor takes
 * its own key and the mappings of the next inner level. The innermost Shades holds its key plus
 * the enum values it maps. A lookup returns the mapped object matching the last key, or null when
 * any key along the way has no entry.
 */
using System;
using Common.Mappings;
using Common.Mappings.Enums;
using Common.Mappings.Objects;
using Xunit;

namespace Tests.Common
{
	public class MappingTests
	{
		enum Colour { Red, Green }
		enum Shade { Light, Dark }
		enum Size { Small, Large }
		enum Finish { Matt, Gloss }

		class Shades : OneKeyEnumMappingBase
		{
			/// <summary>
			/// The first argument is the key; the remaining shades become the mapped values.
			/// </summary>
			public Shades(object key, params Shade[] shades) : base(key, typeof(Shade), Array.ConvertAll(shades, s => new EnumMappedObject(s))) { }
		}
		class Colours : TwoKeyEnumMappingBase
		{
			public Colours(object key, params Shades[] mappings) : base(key, typeof(Colour), mappings) { }
		}
		class Sizes : ThreeKeyEnumMappingBase
		{
			public Sizes(object key, params Colours[] mappings) : base(key, typeof(Size), mappings) { }
		}
		class Finishes : FourKeyEnumMappingBase
		{
			public Finishes(object key, params Sizes[] mappings) : base(key, typeof(Finish), mappings) { }
			public object Get(object k1, object k2, object k3, object k4) { return GetValue(k1, k2, k3, k4); }
		}

		static string Found(object mapped)
		{
			// Passes null through and otherwise reads the name of the enum value.
			return mapped == null ? null : ((EnumMappedObject)mapped).GetEnumValue();
		}

		[Fact]
		public void EnumMappingsFindValuesByOneToFourEnumKeys()
		{
			Sizes small = new Sizes(Size.Small,
				new Colours(Colour.Red, new Shades(Shade.Light, Shade.Dark, Shade.Light), new Shades(Shade.Dark, Shade.Light)),
				new Colours(Colour.Green, new Shades(Shade.Dark, Shade.Dark)));
			Finishes finishes = new Finishes("catalogue", small);

			// The lookup goes to Small, then Red, then the Shades keyed Light, whose values
			// include Dark, so 'Dark' is found.
			Assert.Equal("Dark", Found(finishes.Get(Size.Small, Colour.Red, Shade.Light, Shade.Dark)));
			Assert.Equal("Light", Found(small.GetValue(Colour.Red, Shade.Dark, Shade.Light)));
			// Green has no Shades keyed Light, so the lookup yields null.
			Assert.Null(small.GetValue(Colour.Green, Shade.Light, Shade.Dark));
			Assert.Null(finishes.Get(Size.Large, Colour.Red, Shade.Light, Shade.Dark));
			Assert.Equal("Dark", Found(small.GetMapping(Colour.Green).GetValue(Shade.Dark, Shade.Dark)));
			// The full key name joins the keys with dots, from the outermost mapping inward.
			Assert.Equal("catalogue.Small.Red.Light", small.GetMapping(Colour.Red, Shade.Light).GetFullKeyName());

			string[] names = ((Colours)small.GetMapping(Colour.Red)).GetEnumNames(Shade.Light);
			// Sorted because the order of the returned names is not asserted.
			Array.Sort(names);
			Assert.Equal(new[] { "Dark", "Light" }, names);
		}

		[Fact]
		public void ObjectMappingsFindValuesByKeysOfAnyType()
		{
			OneKeyObjectMapping numbers = new OneKeyObjectMapping("numbers", new object[,] { { 1, "one" }, { "2", "two" }, { Size.Large, "L" } });
			Assert.Equal("one", numbers.GetValue(1));
			// The key was stored as the string "2", yet the int 2 is expected to find it.
			Assert.Equal("two", numbers.GetValue(2));
			Assert.Equal("L", numbers.GetValue(Size.Large));
			// Add keeps an existing entry, while Set replaces it; the count stays 3.
			numbers.Add(1, "uno");
			Assert.Equal("one", numbers.GetValue(1));
			numbers.Set(1, "uno");
			Assert.Equal("uno", numbers.GetValue(1));
			Assert.Equal(3, numbers.Count());

			TwoKeyObjectMapping table = new TwoKeyObjectMapping();
			table.Add("fr", 1, "un");
			table.Add("fr", 2, "deux");
			table.Set("de", 1, "eins");
			table.Set("de", 1, "ein");
			Assert.Equal("un", table.GetValue("fr", 1));
			Assert.Equal("deux", table.GetValue("fr", 2));
			Assert.Equal("ein", table.GetValue("de", 1));
			table.Remove("fr", 1);
			Assert.Null(table.GetValue("fr", 1));
			// A missing first key also gives null.
			Assert.Null(table.GetValue("es", 1));
		}
	}
}
