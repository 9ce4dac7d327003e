/*
 * Tests Indicator, a control that stacks a title, an image and a subscript, and the
 * IndicatorDescription it stays in two-way sync with. Changes to the description update the
 * labels, and a title change raises IndicatorTitleChanged. A back colour or Tag set on the control
 * flows back into the description. Also checks lookups in IndicatorDescriptionCollection and
 * IndicatorHelper's copying in both directions.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using CommonWin.Controls;
using CommonWin.Util;
using Xunit;

namespace Tests.CommonWin
{
	public class IndicatorTests
	{
		static ImageList Images()
		{
			ImageList images = new ImageList();
			images.Images.Add("red", new Bitmap(16, 16));
			images.Images.Add("green", new Bitmap(16, 16));
			return images;
		}

		[Fact]
		public void IndicatorShowsItsDescriptionAndFollowsItsChanges()
		{
			IndicatorDescription description = new IndicatorDescription("cpu", "CPU", "42 %") { Tag = "cpu-tag" };
			description.Images = Images();
			description.ImageKey = "red";
			Indicator indicator = new Indicator(description);
			int titleChanges = 0, clicks = 0;
			indicator.IndicatorTitleChanged += (s, e) => { Assert.Same(indicator, e.Indicator); titleChanges++; };
			indicator.Click += (s, e) => clicks++;
			StandardControlTests.OnForm(form =>
			{
				Control title = indicator.Controls["lblTitle"], subscript = indicator.Controls["lblSubscript"];
				PictureBox image = (PictureBox)indicator.Controls["imgIndicator"];
				Assert.Equal("cpu", indicator.Name);
				Assert.Equal("cpu-tag", indicator.Tag);
				Assert.Equal("CPU", title.Text);
				Assert.Equal("42 %", subscript.Text);
				Assert.NotNull(image.Image);
				// With the default gaps, the three parts are stacked 10 pixels apart, starting 10
				// from the top.
				Assert.Equal(10, title.Top);
				Assert.Equal(title.Bottom + 10, image.Top);
				Assert.Equal(image.Bottom + 10, subscript.Top);
				Assert.Equal(indicator.GetPreferredSize(), indicator.Size);

				description.Subscript = "97 %";
				description.Title = "Processor";
				Assert.Equal("97 %", subscript.Text);
				Assert.Equal("Processor", title.Text);
				// Only the title change raised the event; changing the subscript does not.
				Assert.Equal(1, titleChanges);
				description.BackColor = Color.Red;
				Assert.Equal(Color.Red, title.BackColor);

				indicator.BackColor = Color.Blue;
				Assert.Equal(Color.Blue, description.BackColor);
				description.Tag = "new tag";
				Assert.Equal("new tag", indicator.Tag);
			}, indicator);
		}

		[Fact]
		public void DescriptionsAreFoundByTitleInTheirCollection()
		{
			IndicatorDescription a = new IndicatorDescription("a", "Alpha", ""), b = new IndicatorDescription("b", "Beta", "");
			// The indexer finds a description by title and gives null for an unknown one. The null
			// entry is not kept, since inserting c at 1 puts it right after a.
			IndicatorDescriptionCollection collection = new IndicatorDescriptionCollection(a, null, b);
			Assert.Same(b, collection["Beta"]);
			Assert.Null(collection["Gamma"]);
			IndicatorDescription c = new IndicatorDescription("c", "Gamma", "");
			collection.Insert(1, c);
			Assert.Equal(new[] { a, c, b }, collection.ToArray());
			collection.Remove(a);
			// With a removed, b sits at index 1 behind c.
			Assert.Equal(1, collection.IndexOf(b));
			Assert.False(collection.Contains(a));
		}

		[Fact]
		public void HelperCopiesBetweenAnIndicatorAndADescription()
		{
			Indicator indicator = new Indicator();
			IndicatorDescription description = new IndicatorDescription("disk", "Disk", "12 GB free") { TopGap = 2, LeftGap = 4 };
			IndicatorHelper.SetControlPropertiesFromDescriptor(indicator, description);
			Assert.Equal("Disk", indicator.Title);
			Assert.Equal("12 GB free", indicator.Controls["lblSubscript"].Text);
			// TopGap 2 puts the title 2 pixels from the top.
			Assert.Equal(2, indicator.Controls["lblTitle"].Top);

			IndicatorDescription copy = new IndicatorDescription();
			IndicatorHelper.SetDescriptorPropertiesFromControl(indicator, copy);
			Assert.Equal("12 GB free", copy.Subscript);
			Assert.Equal(4, copy.LeftGap);
			// Changing the copy's Title changes the indicator's label, so copying from the control
			// leaves the copy tied to that indicator.
			copy.Title = "Drive C";
			Assert.Equal("Drive C", indicator.Controls["lblTitle"].Text);
		}
	}
}
