/*
 * Checks three custom controls hosted through StandardControlTests.OnForm: the about panel's label
 * texts and centring, the moving ball's bounds and rebounds, and the expansion button's painted
 * chevron. The assertions allow small tolerances because layouts and positions are whole pixels
 * and the ball moves on a timer.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using CommonWin.Controls;
using Xunit;

namespace Tests.CommonWin
{
	public class MiscControlTests
	{
		[Fact]
		public void AboutPanelShowsItsTextsCentred()
		{
			AboutPanel about = new AboutPanel { Size = new Size(500, 400), ProductTitle = "Widget Works", Company = "ACME", VersionValue = "Version: 3.1", AllRightReservedText = "Some rights reserved", EMailAddress = "info@example.com" };
			StandardControlTests.OnForm(form =>
			{
				Assert.Equal("Widget Works", about.Controls["lblProductName"].Text);
				Assert.Equal("ACME", about.Controls["lblCompanyName"].Text);
				Assert.Equal("Version: 3.1", about.Controls["lblVersionValue"].Text);
				Assert.Equal("Some rights reserved", about.Controls["lblAllRightsReserved"].Text);
				Assert.StartsWith("Copyright", about.Controls["lblCopyright"].Text);
				foreach (Control label in about.Controls)
				{
					// Each label's centre, Left + Width / 2, must lie within one pixel of the
					// panel's centre at x 250, half of width 500.
					Assert.InRange(label.Left + label.Width / 2 - 250, -1, 1);
				}
				Control[] labels = about.Controls.Cast<Control>().ToArray();
				// The gap above the labels minus the gap below them must be within two pixels;
				// labels from 100 to 300 in a 400-high panel give 100 - 100 = 0.
				Assert.InRange(labels.Min(c => c.Top) - (400 - labels.Max(c => c.Bottom)), -2, 2);
			}, about);
		}

		[Fact]
		public void BallReboundsInsideItsControl()
		{
			ReboundingMovingBallControl ball = new ReboundingMovingBallControl { Size = new Size(40, 30), BallRadius = 10, Interval = 1, XStep = 3, YStep = 2 };
			StandardControlTests.OnForm(form =>
			{
				bool turnedLeft = false, turnedUp = false;
				DateTime end = DateTime.Now.AddSeconds(5);
				while (DateTime.Now < end && !(turnedLeft && turnedUp))
				{
					// The ball may overrun an edge by at most one step (3 in x, 2 in y) before it
					// turns, so with width 40 and size 10, X lies in -3..33.
					Assert.InRange(ball.X, -3, 40 - 10 + 3);
					Assert.InRange(ball.Y, -2, 30 - 10 + 2);
					turnedLeft |= ball.XStep < 0;
					turnedUp |= ball.YStep < 0;
					// The loop ends once both steps have gone negative, or after five seconds,
					// whichever comes first.
					Thread.Sleep(1);
				}
				Assert.True(turnedLeft && turnedUp);
			}, ball);
		}

		[Fact]
		public void ExpansionButtonPaintsADownwardChevron()
		{
			ExpansionButton button = new ExpansionButton { Size = new Size(30, 30) };
			StandardControlTests.OnForm(form =>
			{
				Bitmap bitmap = new Bitmap(30, 30);
				button.DrawToBitmap(bitmap, new Rectangle(0, 0, 30, 30));
				// Pixels below brightness 0.3 count as the stroke: the centre and two upper points
				// lie on a downward V, while points above, below and left of it must be clear.
				Func<int, int, bool> dark = (x, y) => bitmap.GetPixel(x, y).GetBrightness() < 0.3;
				Assert.True(dark(15, 15) && dark(12, 12) && dark(18, 12));
				Assert.False(dark(15, 8) || dark(15, 20) || dark(8, 15));
				Assert.Equal("", button.Text);
			}, button);
		}
	}
}
