/*
 * Arranges child panes into two side-by-side columns. The left pane is anchored at the origin and
 * sized from its preferred size or a percentage of the parent, and the right side takes the
 * remaining width. If a pane is missing, a numbered test pane takes its place.
 * TwoQuadrantNavigatedPaneSet puts a navigation pane on the left and forwards dominance changes to
 * it as a selection.
 */
using System.Drawing;
using System.Windows.Forms;
using Common.Logging;

using CommonWin.Forms.MultiPaneForms.ChildForms;
using CommonWin.Forms.MultiPaneForms.ChildForms.NavigationPanes;


namespace CommonWin.Forms.MultiPaneForms.MultiPaneSets {
	public class TwoQuadrantMultiPaneSet : CommonWin.Forms.MultiPaneForms.MultiPaneSets.MultiPaneSetBase {
		public TwoQuadrantMultiPaneSet(
			string paneSetName,
			ChildMultiPaneFormBase leftPane,
			ChildMultiPaneFormBase rightPane) :
			base(paneSetName, new ChildMultiPaneFormBase[] { leftPane, rightPane }) {

			Logs.Dbg.Log(leftPane, this, "Constructor", "No left pane provided");
			// A supplied pane already reached the base through the constructor's array, so only a
			// substitute test pane has to be added explicitly.
			if (leftPane != null) m_leftPane = leftPane;
			else {
				m_leftPane = new CommonWin.Forms.MultiPaneForms.ChildForms.TestMultiPaneChildForm();
				this.Add(m_leftPane);
			}

			Logs.Dbg.Log(rightPane, this, "Constructor", "No right pane provided");
			if (rightPane != null) m_rightPane = rightPane;
			else {
				m_rightPane = new CommonWin.Forms.MultiPaneForms.ChildForms.TestMultiPaneChildForm();
				this.Add(m_rightPane);
			}
		}

		/// <summary>
		/// With this overload the right side is a list of navigated panes and the single right pane
		/// stays null, so RightPane returns null.
		/// </summary>
		public TwoQuadrantMultiPaneSet(
			string paneSetName,
			ChildMultiPaneFormBase leftPane,
			ChildMultiPaneFormBase[] rightPanes) :
			base(paneSetName, rightPanes) {

			Logs.Dbg.Log(leftPane, this, "Constructor", "No left pane provided");
			if (leftPane != null) {
				m_leftPane = leftPane;
				// Here the base received only the right panes, so the left pane is added even when
				// the caller supplies it.
				this.Add(m_leftPane);
			}
			else {
				m_leftPane = new CommonWin.Forms.MultiPaneForms.ChildForms.TestMultiPaneChildForm();
				this.Add(m_leftPane);
			}

			Logs.Dbg.Log(this.EmptyArray(rightPanes), this, "Constructor", "No right panes provided");
			// The array is kept as given. It was already passed to the base, and a substitute
			// array is added only when it is empty.
			if (!this.EmptyArray(rightPanes)) m_rightPanes = rightPanes;
			else {
				m_rightPanes = new ChildMultiPaneFormBase[] { new CommonWin.Forms.MultiPaneForms.ChildForms.TestMultiPaneChildForm() };
				this.Add(m_rightPanes);
			}

			// Layout and replacement go through this navigated list, which is how the right side
			// is found when m_rightPane is null.
			this.NavigatedPanes = m_rightPanes;
		}

		public CommonWin.Forms.MultiPaneForms.ChildForms.ChildMultiPaneFormBase LeftPane {
			get { return m_leftPane; }
		}

		public CommonWin.Forms.MultiPaneForms.ChildForms.ChildMultiPaneFormBase RightPane {
			get { return m_rightPane; }
		}

		protected override void MoveChildPanesToFitWithinExcept(Rectangle parentRect, IMultiPaneForm[] exceptThese) {
			// The left pane is laid out first because the right column's x position and width are
			// read from the left pane's current Width.
			if (!this.Has(exceptThese, this.LeftPane)) this.MoveLeftPaneToFitWithin(parentRect);
			if (!this.Has(exceptThese, this.RightPane)) this.MoveRightPaneToFitWithin(parentRect);
		}

		protected virtual void MoveLeftPaneToFitWithin(Rectangle parentRect) {
			Logs.Dbg.Log(parentRect, this, "MoveLeftPaneToFitWithin", "No parent client area rectangle provided");

			Logs.Dbg.Log(m_leftPane, this, "MoveLeftPaneToFitWithin", "No upper left pane found");
			if (m_leftPane != null) {
				int ideaLeft = 0, ideaTop = 0;
				
				int ideaWidth = m_leftPane.PreferredWidth();
				// A negative preferred size means "use the default". For example, with a parent
				// width of 800 and FirstVerticalBarPercentage 25, the width is (int)(800 * 25 /
				// 100f) = 200.
				if (ideaWidth < 0) ideaWidth = (int) (((parentRect.Width) * this.FirstVerticalBarPercentage) / 100f);

				int ideaHeight = m_leftPane.PreferredHeight();
				if (ideaHeight < 0) ideaHeight = parentRect.Height;

				Rectangle ideaRect = new Rectangle(ideaLeft, ideaTop, ideaWidth, ideaHeight);
				m_leftPane.MovePaneToFitWithin(ideaRect);
			}
		}

		protected virtual void MoveRightPaneToFitWithin(Rectangle parentRect) {
			Logs.Dbg.Log(parentRect, this, "MoveRightPaneToFitWithin", "No parent client area rectangle provided");

			Logs.Dbg.Log(m_leftPane, this, "MoveRightPaneToFitWithin", "No upper left pane found");
			if (m_leftPane == null) return;

			Logs.Dbg.Log((m_rightPane == null && this.EmptyArray(this.NavigatedPanes)), this, "MoveRightPaneToFitWithin", "No lower left pane found");
			if (m_rightPane == null && this.EmptyArray(this.NavigatedPanes)) return;

			// Example: with a left pane 200 wide in an 800 by 600 parent, the right rectangle is
			// (200, 0, 600, 600). The single right pane and every navigated pane are all fitted
			// into that same rectangle.
			int x = m_leftPane.Width, y = 0;
			int width = parentRect.Width - m_leftPane.Width;
			int height = parentRect.Height;
			Rectangle newParentRect = new Rectangle(x, y, width, height);
			if (m_rightPane != null) m_rightPane.MovePaneToFitWithin(newParentRect);

			if (!this.EmptyArray(this.NavigatedPanes)) {
				foreach (ChildMultiPaneFormBase navigatedPane in this.NavigatedPanes) navigatedPane.MovePaneToFitWithin(newParentRect);
			}
		}

		public override void OnChildMoved(ChildMultiPaneFormBase child) {
			Logs.Dbg.Log(child, this, "OnChildMoved", "No child pane provided");
			if (child == null) return;

			Form form = child;
			// Only the left pane is constrained. Any move is snapped back to 0,0, and other
			// children may move freely.
			if (form == this.LeftPane) {
				// The left pane should always be up and left.
				if (form.Left != 0) form.Left = 0;
				if (form.Top != 0) form.Top = 0;
			}
		}

		public override void ReplaceWith(ChildMultiPaneFormBase paneToBeReplaced, ChildMultiPaneFormBase paneToReplaceItWith) {
			if (m_leftPane == paneToBeReplaced) m_leftPane = paneToReplaceItWith;
			if (m_rightPane == paneToBeReplaced) m_rightPane = paneToReplaceItWith;

			if (m_rightPanes != null) {
				int i, length = m_rightPanes.Length;
				for (i = 0;
					i < length;
					i++) {

					ChildMultiPaneFormBase pane = m_rightPanes[i];
					Logs.Dbg.Log(pane, this, "ReplaceWith", "No pane at " + i);
					// Only the first matching slot is replaced, and null slots are logged and
					// skipped.
					if (pane != null && pane == paneToBeReplaced) {
						m_rightPanes[i] = paneToReplaceItWith;
						break;
					}
				}
			}

			// The local references are updated before the base performs its own replacement.
			base.ReplaceWith(paneToBeReplaced, paneToReplaceItWith);
		}

		#region Non-public member variables.

		private ChildMultiPaneFormBase m_leftPane = null;
		private ChildMultiPaneFormBase m_rightPane = null;
		private ChildMultiPaneFormBase[] m_rightPanes = null;

		#endregion
	}

	public class TwoQuadrantNavigatedPaneSet : TwoQuadrantMultiPaneSet {
		public TwoQuadrantNavigatedPaneSet(
			string paneSetName,
			CommonWin.Forms.MultiPaneForms.ChildForms.NavigationPanes.NavigationPaneBase navigationPane,
			CommonWin.Forms.MultiPaneForms.ChildForms.ChildMultiPaneFormBase[] rightPanes) :
			base(paneSetName, navigationPane, rightPanes) {

			m_navigationPane = navigationPane;
		}

		public NavigationPaneBase NavigationPane {
			get { return m_navigationPane; }
		}

		/// <summary>
		/// Passes the dominance tag to the navigation pane so its selection follows whichever pane
		/// became dominant. Nothing happens when there is no navigation pane.
		/// </summary>
		protected override void OnDominanceSetTo(object tagValue) {
			NavigationPaneBase navigationPane = this.NavigationPane;
			if (navigationPane != null) navigationPane.SetSelectionByTagValue(tagValue);
		}

		#region Non-public member variables.

		private NavigationPaneBase m_navigationPane;

		#endregion
	}
}
