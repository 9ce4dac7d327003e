using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using CommonWin.Util;

namespace CommonWin.Forms
  {
  public class SimpleUriForm : UriLinkButtonsForm
    {
    private System.ComponentModel.IContainer components;

    /// <summary>
    /// Clean up all used resources.
    /// </summary>
    protected override void Dispose( bool disposing )
      {
      // Only release managed parts when disposing; components is still null if Dispose runs before
      // InitializeComponent.
      if( disposing && (components != null) )
        {
        components.Dispose();
        }
      // The base form releases its own handle and controls afterwards.
      base.Dispose( disposing );
      }

    private void InitializeComponent()
      {
      this.components = new System.ComponentModel.Container();
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Text = ApplicationHelper.ProductName();
      }

    /// <summary>
    /// Create a SimpleUriForm
    /// </summary>
    public SimpleUriForm()
      {
      //-------------------------------
      // Required by the Windows Form Designer

      InitializeComponent();
      }
    }
  }
