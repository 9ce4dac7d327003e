/*
 * Builds a form with a tool strip docked at the bottom. The strip holds a right-aligned status
 * label plus one button for each UriFormDescriptor. Clicking a button opens a new SimpleUriForm,
 * which gets this form's icon and its three prefix strings before the descriptor configures it.
 * The buttons are rebuilt each time LinkButtons is set and again when the form loads. The prefix
 * properties pass every value through NewString on both get and set.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using CommonWin.Descriptors;
using CommonWin.Util;
using Common.Logging;

namespace CommonWin.Forms
  {
  /// <summary>
  /// A FormBase that has a tool strip with link buttons and a status label.
  /// </summary>
  public class LinkButtonsForm : FormBase
    {
    /// <summary>
    /// Starts as ApplicationHelper.ExecutablePathOnlyWithTrailingSlash(), while the two other
    /// prefixes start null.
    /// </summary>
    private String m_localFilePrefix = ApplicationHelper.ExecutablePathOnlyWithTrailingSlash();
    /// <summary>
    /// Read only by LoadLinkButtons. The array itself may be null, and so may any entry; either
    /// case adds no button.
    /// </summary>
    private UriFormDescriptor[] m_linkButtons;
    private String m_webPagePrefix;
    private String m_productWebPagePrefix;
    
    private System.Windows.Forms.ToolStrip toolStrip;
    private System.Windows.Forms.ToolStripLabel statusLabel;
    private System.ComponentModel.IContainer components;

    /// <summary>
    /// Clean up all used resources.
    /// </summary>
    protected override void Dispose( bool disposing )
      {
      if( disposing && (components != null) )
        {
        components.Dispose();
        }
      base.Dispose( disposing );
      }

    private void InitializeComponent()
      {
            this.toolStrip = new System.Windows.Forms.ToolStrip();
            this.statusLabel = new System.Windows.Forms.ToolStripLabel();
            this.toolStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolStrip
            // 
            this.toolStrip.CanOverflow = false;
            this.toolStrip.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.toolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.statusLabel});
            this.toolStrip.Location = new System.Drawing.Point(0, 407);
            this.toolStrip.Name = "toolStrip";
            this.toolStrip.ShowItemToolTips = false;
            this.toolStrip.Size = new System.Drawing.Size(595, 25);
            this.toolStrip.Stretch = true;
            this.toolStrip.TabIndex = 1;
            this.toolStrip.Text = "toolStrip1";
            // 
            // statusLabel
            // 
            this.statusLabel.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.statusLabel.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.statusLabel.Name = "statusLabel";
            this.statusLabel.Size = new System.Drawing.Size(0, 22);
            this.statusLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.statusLabel.Visible = false;
            // 
            // LinkButtonsForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(595, 432);
            this.Controls.Add(this.toolStrip);
            this.Name = "LinkButtonsForm";
            this.Text = "UriLinkButtonsFormBase";
            this.toolStrip.ResumeLayout(false);
            this.toolStrip.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

      }

    /// <summary>
    /// Create a LinkButtonsForm
    /// </summary>
    public LinkButtonsForm ()
      {
      //-------------------------------
      // Required by the Windows Form Designer

      InitializeComponent();
      
      // Assigned after InitializeComponent, so it replaces whatever renderer the designer code
      // left on the strip.
      this.toolStrip.Renderer = new ToolStripProfessionalRenderer();

      // Required by the Windows Form Designer
      //-------------------------------
      }

    protected ToolStrip TheToolStrip
        {
        get
            {
            return toolStrip;
            }
        }

    public DockStyle LinkButtonsPosition
        {
        get
            {
            return toolStrip.Dock;
            }
        set
            {
            toolStrip.Dock = value;
            }
        }

    public UriFormDescriptor[] LinkButtons
      {
      get
        {
        return m_linkButtons;
        }
      set
        {
        m_linkButtons = value;
        // Rebuilding here lets the buttons change after the form is shown. OnLoad rebuilds again
        // from the same array.
        LoadLinkButtons();
        }
      }

    public String LocalFilePrefix
      {
      get
        {
        return NewString( m_localFilePrefix );
        }
      set
        {
        m_localFilePrefix = NewString( value );
        }
      }

    public String WebPagePrefix
      {
      get
        {
        return NewString( m_webPagePrefix );
        }
      set
        {
        m_webPagePrefix = NewString( value );
        }
      }

    public String ProductWebPagePrefix
      {
      get
        {
        return NewString( m_productWebPagePrefix );
        }
      set
        {
        m_productWebPagePrefix = NewString( value );
        }
      }

    protected override void  OnLoad
      (
      EventArgs e
      )
      {
      base.OnLoad( e );

      // Runs after base.OnLoad, so buttons assigned before the form loaded appear once it loads.
      LoadLinkButtons();
      }

    /// <summary>
    /// Gets the link buttons part of the status strip from the link button description.
    /// </summary>
    protected virtual void LoadLinkButtons()
      {
      // Clear also removes the status label, so it is added back first and stays item 0. Its Right
      // alignment keeps it at the far edge, and the buttons line up from the left.
      TheToolStrip.Items.Clear();
      TheToolStrip.Items.Add( statusLabel );
      UriFormDescriptor[] linkButtons = LinkButtons;
      if( linkButtons != null )
        {
        Int32 count = linkButtons.Length;
        for( Int32 index = 0; index < count; index++ )
          {
          UriFormDescriptor desc = linkButtons[index];
          Logs.Dbg.Log( desc, this, "LoadLinkButtons", "No link button descriptor at " + index );
          if( desc != null )
            {
            ToolStripButton button = new ToolStripButton();
            button.Text = desc.Title;
            button.ToolTipText = desc.ToolTipText;
            // The descriptor is kept on the button so the click handler can read it back without
            // any index bookkeeping.
            button.Tag = desc;
            // The old buttons were dropped by Clear, so each rebuild attaches the handler only to
            // the fresh buttons.
            button.Click += OnLinkButton_Clicked;
            TheToolStrip.Items.Add( button );        
            }
          }
        }
      }

    protected virtual void
    OnLinkButton_Clicked
    ( Object	    sender,
      EventArgs    e
    )
      {
      try
        {
        ToolStripButton button = (ToolStripButton)sender;
        UriFormDescriptor desc = (UriFormDescriptor)button.Tag;
        SimpleUriForm form = new SimpleUriForm();
        // These values are copied before desc.Configure runs, so they are already in place on the
        // new form at that point.
        form.Icon = Icon;
        form.ShowIcon = ShowIcon;
        form.ProductWebPagePrefix = ProductWebPagePrefix;
        form.WebPagePrefix = WebPagePrefix;
        form.LocalFilePrefix = LocalFilePrefix;
        desc.Configure( form );
        // The new form is shown without a modal loop, so the handler returns at once and the new
        // form's load starts its own document loading.
        form.Show();
        }
      catch( Exception ex )
        {
        // Any exception from the casts, Configure or Show is logged here and goes no further.
        Logs.Dbg.LogExceptionError( this, "btn_Click", ex );
        }
      }

    protected void
    SetStatusText
    (
    String text
    )
      {
      // The label starts hidden with zero width. The first status text makes it visible, and
      // nothing here hides it again.
      statusLabel.Text = text;
      statusLabel.Visible = true;
      }

    /// <summary>
    /// These virtual getters return the property values unchanged, so subclasses can override them.
    /// </summary>
    public virtual String GetProductWebPagePrefix()
      {
      return ProductWebPagePrefix;
      }

    public virtual String GetWebPagePrefix()
      {
      return WebPagePrefix;
      }

    public virtual String GetLocalFilePrefix()
      {
      return LocalFilePrefix;
      }
    }
  }
