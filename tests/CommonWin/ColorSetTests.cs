/*
 * Checks how controls take their colours from the shared colour-set registry. Replacing the set
 * registered for a type recolours controls of that type. A control whose type is Default or Off,
 * or which is given a null set, keeps its own colours. The registry is process-wide, so the first
 * test puts the standard set back afterwards.
 */
using System.Drawing;
using CommonWin.ColorSets;
using CommonWin.Controls.Standard;
using CommonWin.Util;
using Xunit;

namespace Tests.CommonWin
{
	public class ColorSetTests
	{
		[Fact]
		public void ReplacedColorSetColoursTheControlsOfItsType()
		{
			// Kept so the finally block can put it back; otherwise later tests would see this
			// test's colours on popup controls.
			ControlColorSet standard = ControlColorSets.GetColorSetFor(ColorSetType.ControlPopup);
			try
			{
				ControlColorSet mine = new ControlColorSet(ColorSetType.ControlPopup, Color.Red, Color.Blue);
				mine.BackColor = Color.Green;
				ControlColorSets.SetColorSet(mine);
				LabelBase label = new LabelBase();
				label.ColorSetType = ColorSetType.ControlPopup;
				Assert.Equal(Color.Red, label.ForeColor);
				Assert.Equal(Color.Green, label.BackColor);
			}
			finally
			{
				ControlColorSets.SetColorSet(standard);
			}
		}

		[Fact]
		public void DefaultOrUnknownColorSetTypeLeavesTheColours()
		{
			LabelBase label = new LabelBase { ForeColor = Color.Olive, BackColor = Color.Pink };
			label.ColorSetType = ColorSetType.Default;
			label.ColorSetType = ColorSetType.Off;
			ControlHelper.SetControlColors(label, null);
			Assert.Equal(Color.Olive, label.ForeColor);
			Assert.Equal(Color.Pink, label.BackColor);

			// A set passed in directly is applied whatever the label's own type is, so LikeTextBox
			// gives it the window background.
			ControlHelper.SetControlColors(label, ControlColorSets.GetColorSetFor(ColorSetType.LikeTextBox));
			Assert.Equal(SystemColors.Window, label.BackColor);
		}
	}
}
