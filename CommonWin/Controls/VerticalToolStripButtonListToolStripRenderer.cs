using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using System.Windows.Forms;

namespace CommonWin.Controls
{

    /// <summary>
    /// Renderer that works with <see cref="VerticalToolStripButtonList" />.
    /// </summary>
    public class VerticalToolStripButtonListToolStripRenderer : ToolStripButtonListToolStripRendererBase
    {
        /// <summary>
        /// Initialize static class of this class.
        /// </summary>
        static VerticalToolStripButtonListToolStripRenderer()
        {
        }

        /// <summary>
        /// Default constructor.
        /// </summary>
        public VerticalToolStripButtonListToolStripRenderer()
        {
            // Edges are square to match the straight border lines drawn in OnRenderToolStripBorder
            // and OnRenderButtonBackground.
            base.RoundedEdges = false;
        }

        /// <summary>
        /// Paint the background for the container.
        /// </summary>
        protected override void OnRenderToolStripBackground(ToolStripRenderEventArgs e)
        {
            // The brush is built once, from the client rectangle at the first paint, and reused
            // for every later paint. The gradient keeps the geometry of that first size.
            if (m_BackgroundBrush == null)
            {
                m_BackgroundBrush = new LinearGradientBrush(e.ToolStrip.ClientRectangle,
                ColorTable.ToolStripGradientMiddle, ColorTable.ToolStripGradientEnd,
                90f, true);
            }
            // Only the affected bounds are filled. Because the gradient spans the whole client
            // rectangle, partial repaints still line up with the rest.
            e.Graphics.FillRectangle(m_BackgroundBrush, e.AffectedBounds);
        }

        /// <summary>
        /// Paint the border for the container.
        /// </summary>
        protected override void OnRenderToolStripBorder(ToolStripRenderEventArgs e)
        {
            // Paint the border around the edge
            Rectangle rect = new Rectangle(Point.Empty, e.ToolStrip.Size);

            // Left
            e.Graphics.DrawLine(SystemPens.ControlDarkDark,
                rect.X, rect.Y, rect.X, rect.Height - 1);

            // Right
            e.Graphics.DrawLine(SystemPens.ControlDarkDark,
                rect.X + rect.Width - 1, rect.Y, rect.X + rect.Width - 1, rect.Height - 1);

            // Bottom
            e.Graphics.DrawLine(SystemPens.ControlDarkDark,
                rect.X, rect.Y + rect.Height - 1, rect.X + rect.Width - 1, rect.Y + rect.Height - 1);
        }
        /// <summary>
        /// Paint the text for the button.
        /// </summary>
        protected override void OnRenderItemText(ToolStripItemTextRenderEventArgs e)
        {
            // Draw text
            Rectangle textRect = e.TextRectangle;

            // Draw from the top of the text rectangle
            Rectangle newBounds = new Rectangle(new Point(textRect.X,
                e.TextRectangle.Y), e.Item.Size);

            // Text stays on one line. Text wider than the item is cut and ends in an ellipsis
            // instead of wrapping.
            StringFormat sf = new StringFormat(StringFormatFlags.NoWrap);
            sf.Trimming = StringTrimming.EllipsisCharacter;

            // The text is drawn in a fixed bold 9-point Arial with ActiveCaptionText colour,
            // whatever the item's Font and ForeColor are. The bounds start at the text rectangle's
            // origin but take the whole item size.
            e.Graphics.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAliasGridFit;

            // do it with pizzazz
            e.Graphics.DrawString(
                e.Text, new Font("Arial",
                    9, FontStyle.Bold),
                    new SolidBrush(SystemColors.ActiveCaptionText),
                        newBounds, sf);
        }

        /// <summary>
        /// Paint the background for the button.
        /// </summary>
        protected override void OnRenderButtonBackground(ToolStripItemRenderEventArgs e)
        {
            // Coordinates are item-relative, so the origin is Point.Empty rather than the item's
            // position on the strip.
            Rectangle buttonBounds = new Rectangle(Point.Empty, e.Item.Size);

            Brush brush = null;

            // For a button, the button could be selected, pressed or checked
            ToolStripButton button = e.Item as ToolStripButton;
            // These three brushes are created once, from the tool strip's client rectangle rather
            // than the item's, and shared by every button. A button's gradient is therefore the
            // slice of the strip-wide gradient at that button's place.
            if (m_UnSelectedBrush == null)
            {
                m_UnSelectedBrush = new LinearGradientBrush(e.ToolStrip.ClientRectangle,
                    ColorTable.ImageMarginGradientMiddle, ColorTable.ImageMarginGradientEnd,
                    90f, true);
            }
            if (m_HighlightedBrush == null)
            {
                m_HighlightedBrush = new LinearGradientBrush(e.ToolStrip.ClientRectangle,
                    ColorTable.ButtonSelectedGradientBegin, ColorTable.ButtonSelectedGradientEnd,
                    90f, true);
            }
            if (m_SelectedBrush == null)
            {
                m_SelectedBrush = new LinearGradientBrush(e.ToolStrip.ClientRectangle,
                    ColorTable.ButtonPressedGradientBegin, ColorTable.ButtonPressedGradientEnd,
                    90f, true);
            }
            brush = m_UnSelectedBrush;
            // Pressed or Checked takes precedence over Selected, so a checked button keeps the
            // pressed look while the mouse hovers over it.
            if (button.Pressed || button.Checked)
            {
                brush = m_SelectedBrush;
            }
            else if (button.Selected)
            {
                brush = m_HighlightedBrush;

            }
            if (brush != null)
            {
                e.Graphics.FillRectangle(brush, buttonBounds);
            }

            // Paint the border around the edge
            Rectangle rect = new Rectangle(Point.Empty, e.Item.Size);

            // Left
            e.Graphics.DrawLine(SystemPens.ControlDarkDark,
                rect.X, rect.Y, rect.X, rect.Height - 1);

            // Right
            e.Graphics.DrawLine(SystemPens.ControlDarkDark,
                rect.X + rect.Width - 1, rect.Y, rect.X + rect.Width - 1, rect.Height - 1);

            // Bottom
            e.Graphics.DrawLine(SystemPens.ControlDarkDark,
                rect.X, rect.Y + rect.Height - 1, rect.X + rect.Width - 1, rect.Y + rect.Height - 1);
        }
        /// <summary>
        /// The brush used to paint the tool strip background.
        /// </summary>
        private Brush m_BackgroundBrush;
        /// <summary>
        /// The brush used to paint pressed or checked buttons.
        /// </summary>
        private Brush m_SelectedBrush;
        /// <summary>
        /// The brush used to paint highlighted buttons.
        /// </summary>
        private Brush m_HighlightedBrush;
        /// <summary>
        /// The brush used to paint unselected buttons.
        /// </summary>
        private Brush m_UnSelectedBrush;
    }
}
