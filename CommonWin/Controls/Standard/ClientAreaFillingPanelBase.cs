using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Common.Util;
using CommonWin.Util;

namespace CommonWin.Controls.Standard
{
  public class ClientAreaFillingPanelBase : PanelBase
  {
    private System.ComponentModel.IContainer components = null;

    public ClientAreaFillingPanelBase ( )
      : base ( )
    {
      InitializeComponent ( );

    }

    /// <summary>
    /// Make sure the form is resized when the parent is set.
    /// </summary>
    /// <param name="sender"> The sender of the message.</param>
    /// <param name="e"> Event arguments.</param>
    private void OnParentChanged ( object sender, System.EventArgs e )
    {
      if ( this.Parent != null )
      {
        // Hooks the new parent's Resize so the panel keeps tracking it, then sizes it at once
        // rather than waiting for the first resize.
        this.Parent.Resize += OnParentResized;
        ResizePanel ( );
      }
    }

    /// <summary>
    /// If the parent has been re-sized, then resize the form to match.
    /// </summary>
    /// <param name="sender"> The sender of the message (the parent).</param>
    /// <param name="e"> Event argument.</param>
    protected void OnParentResized ( object sender, System.EventArgs e )
    {
      ResizePanel ( );
    }

    /// <summary>
    /// Resizes the panel to  be the control.
    /// </summary>
    protected void ResizePanel ( )
    {
      // If there is a parent, and the parent is a form, then snap the size of this form to the size of the parent.
      if ( this.Parent != null )
      {
        // The parent may be the form the panel is in, or it maybe not in a form at all.
        Rectangle r = this.Parent.ClientRectangle;
        // A Form parent's size comes from FormHelper.GetRealClientArea rather than
        // ClientRectangle; any other parent uses its ClientRectangle.
        if ( this.Parent is Form )
        {
          Form f = (Form) this.Parent;
          r = FormHelper.GetRealClientArea ( f );
        }
        // The panel is pinned at the parent's origin and made one pixel smaller in each direction;
        // an 800 x 600 area gives a 799 x 599 panel.
        this.Top = 0;
        this.Left = 0;
        this.Width = r.Width - 1;
        this.Height = r.Height - 1;
      }
    }

    #region Windows Form Designer generated code

    protected override void Dispose ( bool disposing )
    {
      if ( disposing && ( components != null ) )
      {
        components.Dispose ( );
      }
      base.Dispose ( disposing );
    }

    private void InitializeComponent ( )
    {
      this.SuspendLayout();
      // 
      // ClientAreaFillingPanelBase
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Name = "ClientAreaFillingPanelBase";
      // This subscription is the only thing that calls OnParentChanged; without it the panel is
      // never sized to its parent.
      this.ParentChanged += new System.EventHandler(this.OnParentChanged);
      this.ResumeLayout(false);

    }
    #endregion
  }
}
