/*
 * Lays out four child panes as a two-by-two grid inside a parent rectangle. The constructor fills
 * each quadrant slot and creates a TestMultiPaneChildForm for any pane that is missing. The
 * upper-left pane is sized from its own preferences or from the split percentages. The other three
 * take their positions and default sizes from the upper-left pane's current Width and Height, so
 * it must be placed first, as MoveChildPanesToFitWithinExcept does. OnChildMoved pins the
 * left-hand panes to the left edge, and ReplaceWith keeps the slots in step with the base set.
 */
using System.Drawing;
using System.Windows.Forms;
using Common.Logging;
using CommonWin.Forms.MultiPaneForms.ChildForms;

namespace CommonWin.Forms.MultiPaneForms.MultiPaneSets
{
    public class FourQuadrantMultiPaneSet : MultiPaneSetBase
    {
        private ChildMultiPaneFormBase m_upperLeftPane;
        private ChildMultiPaneFormBase m_upperRightPane;
        private ChildMultiPaneFormBase m_lowerLeftPane;
        private ChildMultiPaneFormBase m_lowerRightPane;

        /// <summary>
        /// The base set receives the four arguments as given, nulls included. A substitute pane
        /// created for a null slot reaches the base only through Add.
        /// </summary>
        public FourQuadrantMultiPaneSet(string paneSetName, ChildMultiPaneFormBase upperLeftPane, ChildMultiPaneFormBase upperRightPane, ChildMultiPaneFormBase lowerLeftPane, ChildMultiPaneFormBase lowerRightPane)
            : base(paneSetName, new ChildMultiPaneFormBase[] { upperLeftPane, upperRightPane, lowerLeftPane, lowerRightPane })
        {
            Logs.Dbg.Log(upperLeftPane, this, "Constructor", "No upper left pane provided");
            if (upperLeftPane != null)
            {
                m_upperLeftPane = upperLeftPane;
            }
            else
            {
                m_upperLeftPane = new TestMultiPaneChildForm();
                Add(m_upperLeftPane);
            }

            Logs.Dbg.Log(upperRightPane, this, "Constructor", "No upper right pane provided");
            if (upperRightPane != null)
            {
                m_upperRightPane = upperRightPane;
            }
            else
            {
                m_upperRightPane = new TestMultiPaneChildForm();
                Add(m_upperRightPane);
            }

            Logs.Dbg.Log(lowerLeftPane, this, "Constructor", "No lower left pane provided");
            if (lowerLeftPane != null)
            {
                m_lowerLeftPane = lowerLeftPane;
            }
            else
            {
                m_lowerLeftPane = new TestMultiPaneChildForm();
                Add(m_lowerLeftPane);
            }

            Logs.Dbg.Log(lowerRightPane, this, "Constructor", "No lower right pane provided");
            if (lowerRightPane != null)
            {
                m_lowerRightPane = lowerRightPane;
            }
            else
            {
                m_lowerRightPane = new TestMultiPaneChildForm();
                Add(m_lowerRightPane);
            }
        }

        /// <summary>
        /// These are read-only; the slots change only through the constructor and ReplaceWith.
        /// </summary>
        public ChildMultiPaneFormBase UpperLeftPane
        {
            get
            {
                return m_upperLeftPane;
            }
        }

        public ChildMultiPaneFormBase UpperRightPane
        {
            get
            {
                return m_upperRightPane;
            }
        }

        public ChildMultiPaneFormBase LowerLeftPane
        {
            get
            {
                return m_lowerLeftPane;
            }
        }

        public ChildMultiPaneFormBase LowerRightPane
        {
            get
            {
                return m_lowerRightPane;
            }
        }

        /// <summary>
        /// Order matters: the last three layouts read the upper-left pane's size, so it goes first.
        /// A pane listed in exceptThese is not moved. If the excluded pane is the upper-left one,
        /// the others are still laid out against its present size.
        /// </summary>
        protected override void MoveChildPanesToFitWithinExcept(Rectangle parentRect, IMultiPaneForm[] exceptThese)
        {
            if (!Has(exceptThese, UpperLeftPane))
            {
                MoveUpperLeftPaneToFitWithin(parentRect);
            }
            if (!Has(exceptThese, UpperRightPane))
            {
                MoveUpperRightPaneToFitWithin(parentRect);
            }
            if (!Has(exceptThese, LowerLeftPane))
            {
                MoveLowerLeftPaneToFitWithin(parentRect);
            }
            if (!Has(exceptThese, LowerRightPane))
            {
                MoveLowerRightPaneToFitWithin(parentRect);
            }
        }

        protected virtual void MoveUpperLeftPaneToFitWithin(Rectangle parentRect)
        {
            Logs.Dbg.Log(parentRect, this, "MoveUpperLeftPaneToFitWithin", "No parent client area rectangle provided");
            Logs.Dbg.Log(m_upperLeftPane, this, "MoveUpperLeftPaneToFitWithin", "No upper left pane found");

            if (m_upperLeftPane != null)
            {
                int left = 0;
                int top = 0;
                // A negative preferred size means no preference and falls back to a share of the
                // parent; zero or any positive value is used as is. For example, an 800x600 parent
                // with bar percentages of 40 and 50 gives a 320x300 pane at (0, 0).
                int width = m_upperLeftPane.PreferredWidth();
                if (width < 0) width = (int)((float)parentRect.Width * FirstVerticalBarPercentage / 100.0f);
                int height = m_upperLeftPane.PreferredHeight();
                if (height < 0) height = (int)((float)parentRect.Height * FirstHorizontalBarPercentage / 100.0f);

                Rectangle rect = new Rectangle(left, top, width, height);
                m_upperLeftPane.MovePaneToFitWithin(rect);
            }
        }

        protected virtual void MoveUpperRightPaneToFitWithin(Rectangle parentRect)
        {
            Logs.Dbg.Log(parentRect, this, "MoveUpperRightPaneToFitWithin", "No parent client area rectangle provided");
            Logs.Dbg.Log(m_upperLeftPane, this, "MoveUpperRightPaneToFitWithin", "No upper left pane found");

            if (m_upperLeftPane != null)
            {
                Logs.Dbg.Log(m_upperRightPane, this, "MoveUpperRightPaneToFitWithin", "No upper right pane found");
                if (m_upperRightPane != null)
                {
                    // The pane goes to the right of the upper-left pane and by default takes the
                    // remaining width and the same height: 480x300 at (320, 0) in the 800x600
                    // example. Nothing is laid out unless the upper-left pane exists.
                    int left = m_upperLeftPane.Width;
                    int top = 0;
                    int width = m_upperRightPane.PreferredWidth();
                    if (width < 0) width = parentRect.Width - m_upperLeftPane.Width;
                    int height = m_upperRightPane.PreferredHeight();
                    // Defaults read the upper-left pane's actual size after its own
                    // MovePaneToFitWithin, not the figures computed for it.
                    if (height < 0) height = m_upperLeftPane.Height;

                    Rectangle rect = new Rectangle(left, top, width, height);
                    m_upperRightPane.MovePaneToFitWithin(rect);
                }
            }
        }

        protected virtual void MoveLowerLeftPaneToFitWithin(Rectangle parentRect)
        {
            Logs.Dbg.Log(parentRect, this, "MoveLowerLeftPaneToFitWithin", "No parent client area rectangle provided");
            Logs.Dbg.Log(m_upperLeftPane, this, "MoveLowerLeftPaneToFitWithin", "No upper left pane found");
            if (m_upperLeftPane != null)
            {
                Logs.Dbg.Log(m_lowerLeftPane, this, "MoveLowerLeftPaneToFitWithin", "No lower left pane found");
                if (m_lowerLeftPane != null)
                {
                    // The pane sits below the upper-left pane and shares its left edge and, by
                    // default, its width: 320x300 at (0, 300) in the example.
                    int left = m_upperLeftPane.Left;
                    int top = m_upperLeftPane.Height;
                    int width = m_lowerLeftPane.PreferredWidth();
                    if (width < 0) width = m_upperLeftPane.Width;
                    int height = m_lowerLeftPane.PreferredHeight();
                    if (height < 0) height = parentRect.Height - m_upperLeftPane.Height;

                    Rectangle rect = new Rectangle(left, top, width, height);
                    m_lowerLeftPane.MovePaneToFitWithin(rect);
                }
            }
        }

        protected virtual void MoveLowerRightPaneToFitWithin(Rectangle parentRect)
        {
            Logs.Dbg.Log(parentRect, this, "MoveLowerRightPaneToFitWithin", "No parent client area rectangle provided");
            Logs.Dbg.Log(m_upperLeftPane, this, "MoveLowerRightPaneToFitWithin", "No upper left pane found");
            if (m_upperLeftPane != null)
            {
                Logs.Dbg.Log(m_lowerRightPane, this, "MoveLowerRightPaneToFitWithin", "No lower left pane found");
                if (m_lowerRightPane != null)
                {
                    // The pane sits diagonally from the upper-left pane and takes the leftover
                    // width and height by default: 480x300 at (320, 300) in the example.
                    int left = m_upperLeftPane.Width;
                    int top = m_upperLeftPane.Height;
                    int width = m_lowerRightPane.PreferredWidth();
                    if (width < 0) width = parentRect.Width - m_upperLeftPane.Width;
                    int height = m_lowerRightPane.PreferredHeight();
                    if (height < 0) height = parentRect.Height - m_upperLeftPane.Height;

                    Rectangle rect = new Rectangle(left, top, width, height);
                    m_lowerRightPane.MovePaneToFitWithin(rect);
                }
            }
        }

        public override void OnChildMoved(ChildMultiPaneFormBase child)
        {
            Logs.Dbg.Log(child, this, "OnChildMoved", "No child pane provided");
            if (child != null)
            {
                //Keep the upper left corner of each pane at a fixed point.
                Form form = child;
                // Panes are matched by reference. The upper-left pane is forced back to (0, 0),
                // the lower-left pane only to left edge 0, and the right-hand panes can move
                // freely. Each coordinate is written only when it differs.
                if (form == UpperLeftPane)
                {
                    if (form.Left != 0) form.Left = 0;
                    if (form.Top != 0) form.Top = 0;
                }
                else if (form == LowerLeftPane)
                {
                    if (form.Left != 0) form.Left = 0;
                }
            }
        }

        public override void ReplaceWith(ChildMultiPaneFormBase paneToBeReplaced, ChildMultiPaneFormBase paneToReplaceItWith)
        {
            // Each slot is checked separately, so a pane held in more than one slot is replaced in
            // all of them before base.ReplaceWith runs.
            if (m_upperLeftPane == paneToBeReplaced) m_upperLeftPane = paneToReplaceItWith;
            if (m_upperRightPane == paneToBeReplaced) m_upperRightPane = paneToReplaceItWith;
            if (m_lowerLeftPane == paneToBeReplaced) m_lowerLeftPane = paneToReplaceItWith;
            if (m_lowerRightPane == paneToBeReplaced) m_lowerRightPane = paneToReplaceItWith;
            base.ReplaceWith(paneToBeReplaced, paneToReplaceItWith);
        }
    }
}
