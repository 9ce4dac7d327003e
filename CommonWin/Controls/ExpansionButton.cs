/*
 * Paints a downward-pointing chevron on a button whose caption is cleared. InitializeComponent
 * wires OnPaint to the Paint event, and OnPaint draws the chevron from the current Width and
 * Height on each repaint.
 */
using CommonWin.Controls.Standard;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;

namespace CommonWin.Controls
{
/// <summary>
/// Summary description for ExpansionButton.
/// </summary>
public class ExpansionButton : CommonWin.Controls.Standard.ButtonBase
{
	private System.ComponentModel.IContainer components;

	#region Dispose, InitializeComponent
	protected override void Dispose(bool disposing)
	{
		if (disposing) {
			if (components != null) {
				components.Dispose();
			}
		}
		base.Dispose(disposing);
	}

	private void InitializeComponent()
	{
		this.SuspendLayout();

		//  
		// ExpansionButton
		//  
		this.BackColor = System.Drawing.SystemColors.Control;
		this.ForeColor = System.Drawing.SystemColors.ControlText;
		this.UseVisualStyleBackColor = false;
		this.Paint += new System.Windows.Forms.PaintEventHandler(this.OnPaint);
		this.ResumeLayout(false);
	}

	#endregion

	public ExpansionButton()
	{
		InitializeComponent();
		// Clears the caption so only the chevron is drawn.
		Text = "";
	}

	private void OnPaint(object sender, PaintEventArgs e)
	{
		System.Drawing.Graphics g = e.Graphics;
		System.Drawing.Pen p = new Pen(SystemColors.ControlText, (float)1.55);
		Point[] pts;

		Point[] pta = new Point[3];
		// Integer division fixes the points. With a Width and Height of 30, the points are
		// (10,10), (15,15) and (20,10): a V whose tip sits at the centre.
		pta[0] = new Point((int)(((Width / 3))				+ 0.5), (int)(((Height / 3))				+ 0.5));
		pta[1] = new Point((int)(((Width / 2))				+ 0.5), (int)(((Height / 2))				+ 0.5));
		pta[2] = new Point((int)(((Width * 2) / 3)			+ 0.5), (int)(((Height / 3))				+ 0.5));
		pts = pta;
		g.DrawLines(p, pts);
	} // OnPaint
}
}
