/*
 * Tool strip renderer that paints the strip background as a vertical gradient between the inactive
 * and active caption colours and draws item text in bold Arial. Borders and button backgrounds are
 * left to the base renderer.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Security.Permissions;

using Common.Logging;
using Common.BaseClasses;
using Common.Util;


namespace CommonWin.Controls
{
	public abstract class ToolStripButtonListToolStripRendererBase : CommonWin.Controls.Renderers.ToolStripRendererBase, IDumpInterface
	{
		protected override void OnRenderToolStripBackground( ToolStripRenderEventArgs e )
		{
			// The gradient spans the whole ClientRectangle but only AffectedBounds is filled, so a
			// partial repaint matches the colours of a full one.
			Brush b = new LinearGradientBrush( e.ToolStrip.ClientRectangle, SystemColors.InactiveCaption, SystemColors.ActiveCaption, 90f, true );
			e.Graphics.FillRectangle( b, e.AffectedBounds );
		}


		protected override void OnRenderToolStripBorder( ToolStripRenderEventArgs e )
		{
			base.OnRenderToolStripBorder( e );
		}


		protected override void OnRenderItemText( ToolStripItemTextRenderEventArgs e )
		{
			// Text is drawn from the top-left corner of TextRectangle with a fixed font and the
			// caption text colour. The item's own font, colour and alignment are not used.
			e.Graphics.DrawString(
				e.Text,
				new System.Drawing.Font( "Arial", 9, System.Drawing.FontStyle.Bold ),
				new SolidBrush( SystemColors.ActiveCaptionText ),
				new Point( e.TextRectangle.Left, e.TextRectangle.Top )
			);
		}


		protected override void OnRenderButtonBackground( ToolStripItemRenderEventArgs e )
		{
			base.OnRenderButtonBackground( e );
		}
	}
}
