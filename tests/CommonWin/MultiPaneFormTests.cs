using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using CommonWin.Forms.MultiPaneForms.ChildForms;
using CommonWin.Forms.MultiPaneForms.MultiPaneSets;
using CommonWin.Forms.MultiPaneForms.ParentForms;
using Xunit;

namespace Tests.CommonWin
{
	public class MultiPaneFormTests
	{
		class ParentForm : ParentMultiPaneFormBase
		{
			public ParentForm(params MultiPaneSetBase[] sets) : base(sets) { }
		}

		class SeparablePane : ChildMultiPaneFormBase
		{
			public void Separate() { SeparateFromFrame(); }
		}

		static ChildMultiPaneFormBase Pane(string title)
		{
			ChildMultiPaneFormBase pane = new ChildMultiPaneFormBase();
			pane.Text = title;
			return pane;
		}

		// The left pane takes the first quarter of the MDI area (inside the parent's client area), the right pane the rest.
		static void AssertTwoQuadrants(ParentForm parent, Form left, Form right)
		{
			Size area = parent.Controls.OfType<MdiClient>().Single().ClientSize;
			Assert.Equal(new Rectangle(0, 0, area.Width / 4, area.Height), left.Bounds);
			Assert.Equal(new Rectangle(area.Width / 4, 0, area.Width - area.Width / 4, area.Height), right.Bounds);
		}

		[Fact]
		public void ParentFormLaysOutTwoQuadrantPanesAndAgainWhenResized()
		{
			ChildMultiPaneFormBase left = Pane("Left"), right = Pane("Right");
			ParentForm parent = new ParentForm(new TwoQuadrantMultiPaneSet("Set", left, right));
			try
			{
				parent.ClientSize = new Size(800, 600);
				parent.Show();
				Application.DoEvents();
				Assert.True(parent.Controls.OfType<MdiClient>().Single().ClientSize.Width > 700);
				AssertTwoQuadrants(parent, left, right);

				parent.ClientSize = new Size(1000, 500);
				Application.DoEvents();
				Assert.True(parent.Controls.OfType<MdiClient>().Single().ClientSize.Width > 900);
				AssertTwoQuadrants(parent, left, right);
				Assert.Same(right, parent.GetPane("Set", "Right"));
			}
			finally
			{
				parent.Close();
				parent.Dispose();
			}
		}

		[Fact]
		public void DominanceMovesFromOnePaneSetToAnother()
		{
			ChildMultiPaneFormBase a = Pane("A"), b = Pane("B");
			MultiPaneSetBase first = new TwoQuadrantMultiPaneSet("First", a, Pane("A2"));
			MultiPaneSetBase second = new TwoQuadrantMultiPaneSet("Second", b, Pane("B2"));
			ParentForm parent = new ParentForm(first, second);
			try
			{
				parent.Show();
				Application.DoEvents();
				Assert.Same(first, parent.GetDominantPaneSet());
				Assert.True(a.IsDominant());

				parent.SetMultiPaneDominance("Second");
				Assert.Same(second, parent.GetDominantPaneSet());
				Assert.False(first.Dominant());
				Assert.False(a.IsDominant());
				Assert.Same(b, parent.GetDominantPane());
			}
			finally
			{
				parent.Close();
				parent.Dispose();
			}
		}

		[Fact]
		public void SeparatedPaneLeavesTheFrameAndMergesBackIntoItsPlace()
		{
			ChildMultiPaneFormBase left = Pane("Left");
			SeparablePane right = new SeparablePane();
			right.Text = "Right";
			ParentForm parent = new ParentForm(new TwoQuadrantMultiPaneSet("Set", left, right));
			try
			{
				parent.ClientSize = new Size(800, 600);
				parent.Show();
				Application.DoEvents();
				right.Separate();
				Assert.True(parent.HasSeparatedPanes());
				Assert.Equal(new ChildMultiPaneFormBase[] { right }, parent.SeparatedPanes());
				Assert.Null(right.MdiParent);
				Assert.IsType<SeparatedChildPanePlaceHolderPane>(parent.GetPane("Set", "Right"));

				parent.OnRemergePanesToFrame();
				Application.DoEvents();
				Assert.False(parent.HasSeparatedPanes());
				Assert.Same(right, parent.GetPane("Set", "Right"));
				Assert.Same(parent, right.MdiParent);
				AssertTwoQuadrants(parent, left, right);
			}
			finally
			{
				parent.Close();
				parent.Dispose();
			}
		}
	}
}
