/*
 * Tests the static navigation history. Pushed items form a list with a current position, and Back,
 * Forward and GoTo move that position. Each move calls NavigateFrom on the item left and
 * NavigateTo on the one reached. The manager is global and is enabled per test, so each test
 * disables it in finally. The second test checks that picking panes in a ListView navigation pane
 * pushes them, and that Back brings the previous pane to the front of the MDI area.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using CommonWin.Forms.MultiPaneForms.ChildForms;
using CommonWin.Forms.MultiPaneForms.ChildForms.NavigationPanes;
using CommonWin.Forms.MultiPaneForms.MultiPaneSets;
using CommonWin.Forms.MultiPaneForms.ParentForms;
using CommonWin.Navigation;
using Xunit;

namespace Tests.CommonWin
{
	public class FormsNavigationTests
	{
		/// <summary>
		/// Logs each departure and arrival as "from x" or "to x", so the order of the calls can be
		/// asserted.
		/// </summary>
		class Item : NavigatedItemBase
		{
			readonly string m_name;
			readonly List<string> m_log;
			public Item(string name, List<string> log) { m_name = name; m_log = log; }
			public override void NavigateTo() { m_log.Add("to " + m_name); }
			public override void NavigateFrom() { m_log.Add("from " + m_name); }
			public override string ToString() { return m_name; }
		}

		class ParentForm : ParentMultiPaneFormBase
		{
			public ParentForm(params MultiPaneSetBase[] sets) : base(sets) { ClientSize = new Size(800, 600); }
		}

		// Back and forward walk the items pushed, leaving one and arriving at the other.
		[Fact]
		public void BackAndForwardWalkTheNavigatedItems()
		{
			List<string> log = new List<string>();
			Item a = new Item("a", log), b = new Item("b", log), c = new Item("c", log);
			FormsNavigationManager.Enable();
			try
			{
				FormsNavigationManager.Push(a);
				FormsNavigationManager.Push(b);
				FormsNavigationManager.Push(c);
				// c was pushed last, so it is current and nothing lies ahead of it.
				Assert.False(FormsNavigationManager.CanGoForward());
				Assert.True(FormsNavigationManager.Back());
				Assert.Equal(new[] { "from c", "to b" }, log);
				Assert.Equal(new INavigatedItem[] { c }, FormsNavigationManager.GetForwardList());
				Assert.Equal(new INavigatedItem[] { a }, FormsNavigationManager.GetBackwardList());

				log.Clear();
				// GoTo(0) jumps straight from b to a with one departure and one arrival, without
				// stepping through anything in between.
				FormsNavigationManager.GoTo(0);
				Assert.Equal(new[] { "from b", "to a" }, log);
				Assert.False(FormsNavigationManager.CanGoBackward());
				Assert.False(FormsNavigationManager.Back());
				Assert.True(FormsNavigationManager.Forward());
				Assert.Equal(new[] { "from b", "to a", "from a", "to b" }, log);
				Assert.Equal(new INavigatedItem[] { c }, FormsNavigationManager.GetForwardList());

				FormsNavigationManager.Disable();
				// While disabled there is nothing to go back to, pushes are ignored and the
				// backward list is null.
				Assert.False(FormsNavigationManager.CanGoBackward());
				FormsNavigationManager.Push(a);
				Assert.Null(FormsNavigationManager.GetBackwardList());
			}
			finally
			{
				FormsNavigationManager.Disable();
			}
		}

		// Panes picked in a navigation pane are remembered; Back brings the one before to the front again.
		[Fact]
		public void BackReturnsToThePanePickedBefore()
		{
			ChildMultiPaneFormBase first = new ChildMultiPaneFormBase() { Text = "First" }, second = new ChildMultiPaneFormBase() { Text = "Second" };
			ListViewNavigationPane navigator = new ListViewNavigationPane(NavigationPaneAutoLoadType.NavigatedPanes);
			ParentForm parent = new ParentForm(new ThreeQuandrantNavigatedPaneSet("Set", navigator, new ChildMultiPaneFormBase() { Text = "Lower" }, new[] { first, second }));
			MdiClient area = parent.Controls.OfType<MdiClient>().Single();
			FormsNavigationManager.Enable();
			try
			{
				parent.Show();
				Application.DoEvents();
				ListView list = navigator.Controls.OfType<ListView>().Single();
				// Selecting Second and then First pushes both, so First is current with Second
				// behind it.
				list.Items[1].Selected = true;
				list.Items[0].Selected = true;
				Application.DoEvents();
				// The point (400,10) is near the top middle of the 800-wide area, where the front
				// pane lies.
				Assert.Same(first, area.GetChildAtPoint(new Point(400, 10)));

				Assert.True(FormsNavigationManager.Back());
				Application.DoEvents();
				Assert.Same(second, area.GetChildAtPoint(new Point(400, 10)));
				Assert.Equal(new INavigatedItem[] { first }, FormsNavigationManager.GetForwardList());
			}
			finally
			{
				FormsNavigationManager.Disable();
				parent.Close();
				parent.Dispose();
			}
		}
	}
}
