/*
 * Checks the date format providers, the string type-converter base classes, a property-descriptor
 * collection and a colour-set table. The nested PointConverter, UpperConverter and Palette
 * subclasses supply only what each base class needs, so the tests observe the base classes'
 * dispatch and null results. Time-zone expectations are computed from the machine's own
 * conversions, so they hold in any zone.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using Common.ColorSets;
using Common.FormatProviders;
using Common.Properties;
using Common.TypeConverters;
using Common.TypeConverters.BaseClasses;
using Xunit;

namespace Tests.Common
{
	public class FormatAndConverterTests
	{
		[Fact]
		public void FormatProvidersFormatDatesAndTimesWithTheirShift()
		{
			DateTime local = new DateTime(2020, 1, 2, 3, 4, 5, DateTimeKind.Local);
			// The simple provider formats the value unchanged; the local-to-UTC provider shifts by
			// the machine's offset, and the UTC-to-local one also accepts a date string and shifts
			// the other way.
			Assert.Equal("2020-01-02 03:04", string.Format(new SimpleDateTimeToDateTimeFormatProvider(), "{0:yyyy-MM-dd HH:mm}", local));
			Assert.Equal(local.ToUniversalTime().ToString("HH:mm"), string.Format(new LocalTimeToUTCFormatProvider(), "{0:HH:mm}", local));
			Assert.Equal(local.ToLocalTime().ToString("HH:mm"), string.Format(new UTCToLocalTimeFormatProvider(), "{0:HH:mm}", "2020-01-02 03:04:05"));
			// DBNull formats as an empty string, while an int or an unparseable string raises
			// ArgumentException.
			Assert.Equal("", string.Format(new UTCToLocalTimeFormatProvider(), "{0:HH:mm}", DBNull.Value));
			Assert.Throws<ArgumentException>(() => string.Format(new SimpleDateTimeToDateTimeFormatProvider(), "{0:HH}", 5));
			Assert.Throws<ArgumentException>(() => string.Format(new LocalTimeToUTCFormatProvider(), "{0:HH}", "not a date"));
		}

		class PointConverter : ToFromStringTypeConverterBase
		{
			protected override object ConvertFromStringRepresentation(string obj)
			{
				// Expects "x,y" with no spaces; int.Parse throws on any other shape.
				string[] parts = obj.Split(',');
				return new Point(int.Parse(parts[0]), int.Parse(parts[1]));
			}
			protected override string ConvertToStringRepresentation(object obj) { Point p = (Point)obj; return p.X + "," + p.Y; }
		}

		class UpperConverter : ConvertToStringTypeConverterBase
		{
			public UpperConverter() : base(typeof(string)) { }
			public override object ConvertToTypeFromString(string obj) { return obj.ToUpper(); }
		}

		[Fact]
		public void ConvertersGoOnlyBetweenStringsAndTheirType()
		{
			PointConverter converter = new PointConverter();
			// Conversion only runs between string and Point: a non-string source or a non-string
			// target type yields null.
			Assert.Equal(new Point(3, 4), converter.ConvertFrom("3,4"));
			Assert.Equal("3,4", converter.ConvertTo(new Point(3, 4), typeof(string)));
			Assert.Null(converter.ConvertFrom(7));
			Assert.Null(converter.ConvertTo(new Point(3, 4), typeof(int)));
			UpperConverter upper = new UpperConverter();
			Assert.True(upper.CanConvertFrom(typeof(string)));
			Assert.Equal("ABC", upper.ConvertFrom("abc"));
			// A non-string input gives an empty string, not null or an exception.
			Assert.Equal("", upper.ConvertFrom(5));
		}

		[Fact]
		public void PropertyDescriptorCollectionFindsByNameAndDumpsItsClass()
		{
			PropertyDescriptorCollectionBaseClass properties = new PropertyDescriptorCollectionBaseClass(TypeDescriptor.GetProperties(typeof(Point)).Cast<PropertyDescriptor>().ToArray());
			// Find returns the descriptor for X, which reads 3 from Point(3, 4); Dump prints only
			// the label and the class name.
			Assert.Equal(3, properties.Find("X", false).GetValue(new Point(3, 4)));
			Assert.Equal("p: Common.Properties.PropertyDescriptorCollectionBaseClass" + Environment.NewLine, properties.Dump(new global::Common.BaseClasses.Indentation(), "p"));
		}

		class Palette : ColorSetHashtableBase
		{
			public Palette(params ColorSet[] sets) : base(sets) { }
		}

		[Fact]
		public void ColourSetTableListsItsSets()
		{
			Palette palette = new Palette(new ColorSet("warm", Color.Red, Color.Orange), new ColorSet("cold", Color.Blue));
			// The table is keyed by set name in hash order, so keys are sorted before they are
			// compared.
			Assert.Equal(new[] { "cold", "warm" }, palette.ToArray().Select(s => (string)s.Key).OrderBy(k => k));
			Assert.Equal(new[] { Color.Blue }, palette.GetValues().Single(s => (string)s.Key == "cold").Colors);
			Assert.Equal(2, palette.GetKeys().Length);
		}
	}
}
