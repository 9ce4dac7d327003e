/*
 * Paints a horizontal button-list tool strip: a flat background with a darker bottom band and
 * dividing line, each button as a gradient box outlined on its top, left and right, and button
 * labels in bold or regular type depending on state. The brushes are created lazily on first use
 * from the renderer's color table and reused for later paints. Buttons that are checked or pressed
 * share one look, hovered buttons a second, and all others a third, drawn lower so they sit
 * beneath the active ones.
 */
using System.Drawing;
using System.Windows.Forms;

namespace CommonWin.Controls
    {
    /// <summary>
    /// Summary description for HorizontalToolStripButtonListToolStripRenderer.
    /// </summary>
    public class HorizontalToolStripButtonListToolStripRenderer : ToolStripButtonListToolStripRendererBase
        {
        /// <summary>
        /// Background brushes are built on the first background paint and only when null, so once
        /// set they keep the colors read at that moment.
        /// </summary>
        private Brush m_BackgroundBrush;
        private Brush m_LowerBackgroundBrush;

        /// <summary>
        /// Button-state brushes, one per look; each gradient is laid out against the strip's client
        /// rectangle at the first paint that needs it.
        /// </summary>
        private Brush m_UnselectedBrush;
        private Brush m_SelectedBrush;
        private Brush m_HighlightedBrush;

        static HorizontalToolStripButtonListToolStripRenderer()
            {
            }

        public HorizontalToolStripButtonListToolStripRenderer()
            {
            // Turns off rounded edges so the strip's corners are drawn square.
            RoundedEdges = false;
            }

        protected override void OnRenderToolStripBackground(ToolStripRenderEventArgs e)
            {
            if (m_LowerBackgroundBrush == null)
                m_LowerBackgroundBrush = new SolidBrush(ColorTable.ButtonPressedGradientEnd);

            if (m_BackgroundBrush == null)
                m_BackgroundBrush = new SolidBrush(base.ColorTable.OverflowButtonGradientEnd);

            // Fills the whole strip, then overdraws a band from 5 pixels above the bottom and
            // draws a dark line along its top; for a 30-pixel-high strip the band and line start
            // at y = 25.
            e.Graphics.FillRectangle(m_BackgroundBrush, e.AffectedBounds.X, e.AffectedBounds.Y, e.AffectedBounds.Width, e.AffectedBounds.Height);
            e.Graphics.FillRectangle(m_LowerBackgroundBrush, e.AffectedBounds.X, e.AffectedBounds.Height - 5, e.AffectedBounds.Width, e.AffectedBounds.Height);
            e.Graphics.DrawLine(SystemPens.ControlDarkDark, e.AffectedBounds.X, e.AffectedBounds.Height - 5, e.AffectedBounds.Width, e.AffectedBounds.Height - 5);
            }

        protected override void OnRenderToolStripBorder(ToolStripRenderEventArgs e)
            {
            base.OnRenderToolStripBorder(e);
            }

        protected override void OnRenderItemText(ToolStripItemTextRenderEventArgs e)
            {
            // The cast throws if the strip holds any item other than a ToolStripButton.
            ToolStripButton toolStripButton = (ToolStripButton)e.Item;

            StringFormat format = new StringFormat(StringFormatFlags.NoWrap);
            format.Trimming = StringTrimming.EllipsisCharacter;

            // Text is laid out from the text rectangle's origin but with the whole item's size,
            // and the no-wrap format cuts long labels with an ellipsis instead of wrapping them.
            Rectangle rect = new Rectangle(new Point(e.TextRectangle.X, e.TextRectangle.Y), e.Item.Size);
            // Checked and pressed buttons get bold highlight-colored text to match their active
            // background; the chosen font is also written back into the event arguments.
            if (toolStripButton.Checked || toolStripButton.Pressed)
                {
                e.TextFont = new Font("Arial", 9, FontStyle.Bold);
                e.Graphics.DrawString(e.Text, e.TextFont, new SolidBrush(SystemColors.HighlightText), rect, format);
                }
            else
                {
                e.TextFont = new Font("Arial", 9, FontStyle.Regular);
                e.Graphics.DrawString(e.Text, e.TextFont, new SolidBrush(SystemColors.MenuText), rect, format);
                }
            }

        protected override void OnRenderButtonBackground(ToolStripItemRenderEventArgs e)
            {
            ToolStripButton button = (ToolStripButton)e.Item;
            Rectangle rect = new Rectangle(Point.Empty, e.Item.Size);

            if (button.Checked || button.Pressed)
                {
                if (m_SelectedBrush == null)
                    m_SelectedBrush = new System.Drawing.Drawing2D.LinearGradientBrush(e.ToolStrip.ClientRectangle, ColorTable.ButtonPressedGradientBegin, ColorTable.ButtonPressedGradientEnd, 90f, true);
                // Active look: the fill starts one pixel down and is three pixels shorter, so for
                // a 24-pixel-high button it covers rows 1 to 21, then the top, left and right
                // edges are outlined with no bottom line.
                e.Graphics.FillRectangle(m_SelectedBrush, rect.X, rect.Y + 1, rect.Width, rect.Height - 3);
                e.Graphics.DrawLine(SystemPens.ControlDarkDark, rect.X, rect.Y + 1, rect.Width, rect.Y + 1);
                e.Graphics.DrawLine(SystemPens.ControlDarkDark, rect.X, rect.Y + 1, rect.X, rect.Height - 3);
                e.Graphics.DrawLine(SystemPens.ControlDarkDark, rect.Width, rect.Y + 1, rect.Width, rect.Height - 3);
                }
            else
                {
                // Selected means the pointer is over the button; it gets the same geometry as the
                // active look but the hover gradient.
                if (button.Selected)
                    {
                    if (m_HighlightedBrush == null)
                        m_HighlightedBrush = new System.Drawing.Drawing2D.LinearGradientBrush(e.ToolStrip.ClientRectangle, ColorTable.ButtonSelectedGradientBegin, ColorTable.ButtonSelectedGradientEnd, 90f, true);

                    e.Graphics.FillRectangle(m_HighlightedBrush, rect.X, rect.Y + 1, rect.Width, rect.Height - 3);
                    e.Graphics.DrawLine(SystemPens.ControlDarkDark, rect.X, rect.Y + 1, rect.Width, rect.Y + 1);
                    e.Graphics.DrawLine(SystemPens.ControlDarkDark, rect.X, rect.Y + 1, rect.X, rect.Height - 3);
                    e.Graphics.DrawLine(SystemPens.ControlDarkDark, rect.Width, rect.Y + 1, rect.Width, rect.Height - 3);
                    }
                else
                    {
                    if (m_UnselectedBrush == null)
                        m_UnselectedBrush = new System.Drawing.Drawing2D.LinearGradientBrush(e.ToolStrip.ClientRectangle, ColorTable.MenuStripGradientBegin, ColorTable.MenuStripGradientEnd, 90f, true);

                    // Idle buttons start four pixels down and are seven pixels shorter, rows 4 to
                    // 20 for a 24-pixel button, so they look recessed beneath active and hovered
                    // ones.
                    e.Graphics.FillRectangle(m_UnselectedBrush, rect.X, rect.Y + 4, rect.Width, rect.Height - 7);
                    e.Graphics.DrawLine(SystemPens.ControlDarkDark, rect.X, rect.Y + 4, rect.Width, rect.Y + 4);
                    e.Graphics.DrawLine(SystemPens.ControlDarkDark, rect.X, rect.Y + 4, rect.X, rect.Height - 4);
                    e.Graphics.DrawLine(SystemPens.ControlDarkDark, rect.Width, rect.Y + 4, rect.Width, rect.Height - 4);
                    }
                }
            }
        }
    }
