using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using Common;
using Common.Logging;
using Common.Util;
using CommonWin.Controls.Standard;
using CommonWin.Util;

namespace CommonWin.Controls
{
  /// <summary>
  /// Displays a button and a subscript, where you can change the graphic, title, and alternate text.
  /// </summary>
  public class Indicator : PanelBase
  {
    #region Event Handlers

    /// <summary>
    /// Delegate for the indicator event.
    /// </summary>
    public delegate void IndicatorEventHandler ( object sender, IndicatorEventArgs e );

    /// <summary>
    /// Event handler that is triggered when the indicator title changes.
    /// </summary>
    public event IndicatorEventHandler IndicatorTitleChanged;
    /// <summary>
    /// Event handler that is triggered when the indicator subscript changes.
    /// </summary>
    public event IndicatorEventHandler IndicatorSubscriptChanged;
    /// <summary>
    /// Event handler that is triggered when the indicator image changes.
    /// </summary>
    public event IndicatorEventHandler IndicatorImageChanged;

    #endregion

    #region Child Controls

    private System.Windows.Forms.Label lblTitle;
    private System.Windows.Forms.Label lblSubscript;
    private System.Windows.Forms.PictureBox imgIndicator;

    #endregion

    private IContainer components = null;

    #region Statics and Initializers

    /// <summary>
    /// Used for naming default names of new instances.
    /// </summary>
    private static int TOTAL_COUNT = 0;

    #endregion

    /// <summary>
    /// Maintains the internal status of whether or not the form is being positionned internally.
    ///
    /// For non-internally placed objects to set the layout of the form, they will cause a Resize event without setting 
    /// this member variable to true.  This will in turn, allow the form to reset its layout characteristics.
    /// </summary>
    private bool m_inResizing = false;

    protected override void Dispose ( bool disposing )
    {
      if ( disposing && ( components != null ) )
      {
        components.Dispose ( );
      }
      base.Dispose ( disposing );
    }

    #region Windows Form Designer generated code

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent ( )
    {
      // The designer images are loaded from this control's embedded resources.
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Indicator));
      this.lblTitle = new System.Windows.Forms.Label();
      this.lblSubscript = new System.Windows.Forms.Label();
      this.imgIndicator = new System.Windows.Forms.PictureBox();
      ((System.ComponentModel.ISupportInitialize)(this.imgIndicator)).BeginInit();
      this.SuspendLayout();
      // 
      // lblTitle
      // 
      this.lblTitle.Anchor = System.Windows.Forms.AnchorStyles.None;
      // AutoSize makes the label width follow its text and font. PositionControls and
      // GetPreferredSize rely on those widths, so the Size set here is only a starting value.
      this.lblTitle.AutoSize = true;
      this.lblTitle.Location = new System.Drawing.Point(0, 0);
      this.lblTitle.Name = "lblTitle";
      this.lblTitle.Size = new System.Drawing.Size(35, 17);
      this.lblTitle.TabIndex = 0;
      this.lblTitle.Text = "Title";
      this.lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
      // 
      // lblSubscript
      // 
      this.lblSubscript.Anchor = System.Windows.Forms.AnchorStyles.None;
      this.lblSubscript.AutoSize = true;
      this.lblSubscript.Location = new System.Drawing.Point(0, 92);
      this.lblSubscript.Name = "lblSubscript";
      this.lblSubscript.Size = new System.Drawing.Size(67, 17);
      this.lblSubscript.TabIndex = 1;
      this.lblSubscript.Text = "Subscript";
      this.lblSubscript.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
      // 
      // imgIndicator
      // 
      this.imgIndicator.Image = ((System.Drawing.Image)(resources.GetObject("imgIndicator.Image")));
      this.imgIndicator.InitialImage = ((System.Drawing.Image)(resources.GetObject("imgIndicator.InitialImage")));
      this.imgIndicator.Location = new System.Drawing.Point(-1, 20);
      this.imgIndicator.Name = "imgIndicator";
      this.imgIndicator.Size = new System.Drawing.Size(32, 32);
      // AutoSize gives the picture box the size of its current image, which the layout then uses.
      this.imgIndicator.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
      this.imgIndicator.TabIndex = 2;
      this.imgIndicator.TabStop = false;
      // 
      // Indicator
      // 
      this.Controls.Add(this.imgIndicator);
      this.Controls.Add(this.lblSubscript);
      this.Controls.Add(this.lblTitle);
      this.Name = "Indicator";
      this.Size = new System.Drawing.Size(64, 128);
      this.FontChanged += new System.EventHandler(this.OnFontChanged);
      // Resize also fires when PositionControls sets Width and Height. OnResize uses m_inResizing
      // to tell those apart.
      this.Resize += new System.EventHandler(this.OnResize);
      this.ForeColorChanged += new System.EventHandler(this.OnForeColorChanged);
      this.BackColorChanged += new System.EventHandler(this.OnBackColorChanged);
      ((System.ComponentModel.ISupportInitialize)(this.imgIndicator)).EndInit();
      this.ResumeLayout(false);
      this.PerformLayout();

    }
    #endregion

    /// <summary>
    /// The descriptor holding the values displayed by the indicator.
    /// </summary>
    private IndicatorDescription m_descriptor = new IndicatorDescription ( "indicator" + TOTAL_COUNT++, "Title", "Subscript" );

    /// <summary>
    /// Constructs an indicator with default values.
    /// </summary>
    public Indicator ( )
      : base ( )
    {
      // Initialize the form's controls.
      InitializeComponent ( );

      // Attach mouse click events to its child controls.
      this.lblTitle.Click += OnChildControlClicked;
      // Clicks on any child are forwarded so the indicator's own Click fires wherever the user
      // hits.
      this.imgIndicator.Click += OnChildControlClicked;
      this.lblSubscript.Click += OnChildControlClicked;
      this.lblTitle.DoubleClick += OnChildControlDblClicked;
      this.imgIndicator.DoubleClick += OnChildControlDblClicked;
      this.lblSubscript.DoubleClick += OnChildControlDblClicked;

      // LoadControl writes into the child controls, so it must come after InitializeComponent.
      LoadControl ( );
    }

    /// <summary>
    /// Constructs an indicator from a descriptor.  If a null descriptor is provided,
    /// an indicator with default values is constructed.
    /// </summary>
    /// <param name="descriptor"> The indicator descriptor [can be null].</param>
    public Indicator ( IndicatorDescription descriptor )
      : base ( )
    {
      Logs.Dbg.Log ( descriptor, this, "Constructor", "No descriptor provided" );
      // Field initializers run before this body. The default descriptor is therefore built, and
      // TOTAL_COUNT advanced, even when a descriptor is supplied; it is then replaced.
      if ( descriptor != null )
      {
        // The caller's descriptor object itself is kept, so later property sets on this indicator
        // write into it.
        m_descriptor = descriptor;
        // Copy the tag value from the indicator descriptor with that from the its tag value.
        this.Tag = descriptor.Tag;
        // This runs before InitializeComponent, so the child labels and picture box do not exist
        // yet at this point.
        descriptor.SetTheRealIndicator ( this );
      }

      // Initialize the form's controls.
      InitializeComponent ( );

      // Attach mouse click events to its child controls.
      this.lblTitle.Click += OnChildControlClicked;
      this.imgIndicator.Click += OnChildControlClicked;
      this.lblSubscript.Click += OnChildControlClicked;
      this.lblTitle.DoubleClick += OnChildControlDblClicked;
      this.imgIndicator.DoubleClick += OnChildControlDblClicked;
      this.lblSubscript.DoubleClick += OnChildControlDblClicked;

      LoadControl ( );
    }

    /// <summary>
    /// Gets/Sets the indicator title.  
    /// </summary>
    public string Title
    {
      get
      {
        return m_descriptor.Title;
      }
      set
      {
        // The descriptor is updated first, then LoadControl pushes every descriptor value into the
        // children and re-lays them out. The event is raised afterwards, so handlers see the new
        // layout. The event fires even when the value is unchanged.
        m_descriptor.SetTheTitleWithoutAlteringControl ( value );
        LoadControl ( );
        if ( IndicatorTitleChanged != null )
        {
          IndicatorTitleChanged ( this, new IndicatorEventArgs ( this ) );
        }
      }
    }

    /// <summary>
    /// Gets/Sets the indicator subscript.  
    /// </summary>
    public string Subscript
    {
      get
      {
        return m_descriptor.Subscript;
      }
      set
      {
        m_descriptor.SetTheSubscriptWithoutAlteringControl ( value );
        LoadControl ( );
        if ( IndicatorSubscriptChanged != null )
        {
          IndicatorSubscriptChanged ( this, new IndicatorEventArgs ( this ) );
        }
      }
    }

    public string ImageKey
    {
      get
      {
        return m_descriptor.ImageKey;
      }
      set
      {
        m_descriptor.SetTheImageKeyWithoutAlteringControl ( value );
        LoadControl ( );
        if ( IndicatorImageChanged != null )
        {
          IndicatorImageChanged ( this, new IndicatorEventArgs ( this ) );
        }
      }
    }

    /// <summary>
    /// Gets/Sets the image list from which the indicator image is taken.
    /// </summary>
    public ImageList Images
    {
      get
      {
        return m_descriptor.Images;
      }
      set
      {
        // Both Images and ImageKey raise IndicatorImageChanged, since either one can change the
        // shown image.
        m_descriptor.SetTheImagesWithoutAlteringControl ( value );
        LoadControl ( );
        if ( IndicatorImageChanged != null )
        {
          IndicatorImageChanged ( this, new IndicatorEventArgs ( this ) );
        }
      }
    }

    /// <summary>
    /// Gets/Sets the top gap between the top of the button and the top of the indicator.
    /// </summary>
    public int TopGap
    {
      get
      {
        return m_descriptor.TopGap;
      }
      set
      {
        // Gap setters raise no event. They change only size and placement.
        m_descriptor.SetTheTopGapWithoutAlteringControl ( value );
        LoadControl ( );
      }
    }

    /// <summary>
    /// Gets/Sets the bottom gap between from the bottom edge of the subscript to the indicator.
    /// </summary>
    public int BottomGap
    {
      get
      {
        return m_descriptor.BottomGap;
      }
      set
      {
        m_descriptor.SetTheBottomGapWithoutAlteringControl ( value );
        LoadControl ( );
      }
    }

    /// <summary>
    /// Gets/Sets the gap between the bottom of the title and the top of the image.
    /// </summary>
    public int TitleToImageGap
    {
      get
      {
        return m_descriptor.TitleToImageGap;
      }
      set
      {
        m_descriptor.SetTheTitleToImageGapWithoutAlteringControl ( value );
        LoadControl ( );
      }
    }

    /// <summary>
    /// Gets/Sets the gap between the bottom of the image and the top of the subscript.
    /// </summary>
    public int ImageToSubscriptGap
    {
      get
      {
        return m_descriptor.ImageToSubscriptGap;
      }
      set
      {
        m_descriptor.SetTheImageToSubscriptGapWithoutAlteringControl ( value );
        LoadControl ( );
      }
    }

    /// <summary>
    /// Gets/Sets the gap from the left of the leftmost object (title, image, subscript) to the left edge of the parent.
    /// </summary>
    public int LeftGap
    {
      get
      {
        return m_descriptor.LeftGap;
      }
      set
      {
        m_descriptor.SetTheLeftGapWithoutAlteringControl ( value );
        LoadControl ( );
      }
    }

    /// <summary>
    /// Gets/Sets the gap from the right of the rightmost object (title, image, subscript) to the right edge of the parent.
    /// </summary>
    public int RightGap
    {
      get
      {
        return m_descriptor.RightGap;
      }
      set
      {
        m_descriptor.SetTheRightGapWithoutAlteringControl ( value );
        LoadControl ( );
      }
    }

    /// <summary>
    /// Returns whether the title really is in and is visible.
    /// </summary>
    /// <returns>True for yes, false for no.</returns>
    protected bool HasVisibleTitle
    {
      get
      {
        // A title with empty text or a hidden label takes up neither height nor its following gap.
        return !EmptyObject ( this.lblTitle.Text ) && this.lblTitle.Visible;
      }
    }

    /// <summary>
    /// Returns whether the image really is valid and is visible.
    /// </summary>
    /// <returns>True for yes, false for no.</returns>
    protected bool HasVisibleImage
    {
      get
      {
        // The image counts whenever the picture box is visible, even if no image is assigned.
        return imgIndicator != null && imgIndicator.Visible;
      }
    }

    /// <summary>
    /// Returns whether the subscript really is in and is visible.
    /// </summary>
    /// <returns>True for yes, false for no.</returns>
    protected bool HasVisibleSubscript
    {
      get
      {
        return !EmptyObject ( this.lblSubscript.Text ) && this.lblSubscript.Visible;
      }
    }

    /// <summary>
    /// Resets the values on the chlid controls.  It uses a member variable to track 
    /// what the desired information is.
    ///
    /// It is not permitted to make any changes to the descriptor within this function.
    /// </summary>
    protected void LoadControl ( )
    {
      // Values must be set before positioning, because AutoSize label sizes change with the new
      // text.
      CommonWin.Util.IndicatorHelper.SetControlValuesFromDescriptorDirectly ( this, m_descriptor );
      PositionControls ( );
    }

    /// <summary>
    /// Positions the child controls when the control is created.
    /// </summary>
    protected override void OnCreateControl ( )
    {
      // Layout is redone at creation as well as on every LoadControl.
      base.OnCreateControl ( );

      // Position the various controls so that they are properly sized within the container.
      PositionControls ( );
    }

    /// <summary>
    /// Sets the image to be displayed from the two references of
    /// the images and the image key.
    /// </summary>
    protected void SetSelectedImageIntoDisplay ( )
    {
      // Set the currently seleted image into the display
      if ( m_descriptor.Images != null )
      {
        Logs.Dbg.Log ( EmptyObject ( m_descriptor.ImageKey ), this, "SetSelectedImageIntoDisplay", "No image key found" );
        // The image is replaced only when the key exists in the list. Otherwise the current image
        // stays shown.
        if ( !EmptyObject ( m_descriptor.ImageKey ) && m_descriptor.Images.Images.ContainsKey ( m_descriptor.ImageKey ) )
        {
          imgIndicator.Image = m_descriptor.Images.Images [m_descriptor.ImageKey];
        }
      }
    }

    /// <summary>
    /// On resize we need to reposition the controls inside the panel so that they are
    /// centered correctly in the indicator panel.
    /// </summary>
    /// <param name="sender">The sender of the message.</param>
    /// <param name="e">A container for event data.</param>
    private void OnResize ( object sender, EventArgs e )
    {
      // If the widths of the child controls have changed, then reposition the child controls so that
      // they are centered.
      if ( !m_inResizing )
      {
        // When the size is changed from outside, PositionControls sets it back to the preferred
        // size. The flag stops that inner resize from recursing.
        PositionControls ( );
      }
    }

    /// <summary>
    /// Example: title 35x17, image 32x32, subscript 67x17, TitleToImage 2, ImageToSubscript 3, Top
    /// and Bottom 4, Left and Right 5. Height is 17+2+32+3+17+4+4+1 = 80 and width is 67+5+5+1 =
    /// 78.
    /// </summary>
    public virtual Size GetPreferredSize ( )
    {
      // Get the maximum height and width of the child controls.
      int maxWidth = 0;
      int maxHeight = 0;
      if ( HasVisibleTitle )
      {
        // The gap after the title is counted whenever the title is visible, even with the image
        // hidden. PositionControls advances the same way, so the two must change together.
        maxHeight += this.lblTitle.Height + m_descriptor.TitleToImageGap;
        if ( this.lblTitle.Width > maxWidth )
        {
          maxWidth = this.lblTitle.Width;
        }
      }
      if ( HasVisibleImage )
      {
        maxHeight += this.imgIndicator.Height + m_descriptor.ImageToSubscriptGap;
        if ( this.imgIndicator.Width > maxWidth )
        {
          maxWidth = this.imgIndicator.Width;
        }
      }
      if ( HasVisibleSubscript )
      {
        maxHeight += this.lblSubscript.Height;
        if ( this.lblSubscript.Width > maxWidth )
        {
          maxWidth = this.lblSubscript.Width;
        }
      }
      // The outer gaps and the extra pixel are added only when something of non-zero size is
      // visible. Otherwise the width is 0 and the height keeps what was summed, which is 0 when
      // nothing is visible.
      if ( maxWidth > 0 && maxHeight > 0 )
      {
        // Add in the appropriate the gaps, both horizontal and vertical.
        maxWidth += m_descriptor.LeftGap + m_descriptor.RightGap + 1;
        maxHeight += m_descriptor.TopGap + m_descriptor.BottomGap + 1;
      }
      else
      {
        maxWidth = 0;
      }

      return new Size ( maxWidth, maxHeight );
    }

    /// <summary>
    /// Returns the preferred size of the indicator.
    /// </summary>
    ///
    /// <param name="proposedSize"> The proposed size of the visible text.  This has no effect in determining the size
    /// of an indicator.  Only the size of the formats (title, image, subscript) determines how large the indicator appears.</param>
    ///
    /// <returns> The proposed size.</returns>
    public override Size GetPreferredSize ( Size proposedSize )
    {
      // proposedSize is ignored. The size depends only on the visible parts and the gaps.
      Size s = GetPreferredSize ( );
      return s;
    }

    /// <summary>
    /// Positions the various controls so that they are centered properly in the 
    /// Indicator control.  Assumption is that the control sizes are correct, but 
    /// their relative placement is not correct.
    /// </summary>
    protected void PositionControls ( )
    {
      // The flag is set before Width and Height change, so the Resize they raise is ignored.
      m_inResizing = true;
      Size s = GetPreferredSize ( );
      this.Width = s.Width;
      this.Height = s.Height;

      int controlTop = m_descriptor.TopGap;
      if ( HasVisibleTitle )
      {
        this.lblTitle.Top = controlTop;
        // Centring uses integer division, so odd leftovers lean left. Example: width 78, title 35
        // gives Left (78-35)/2 = 21.
        this.lblTitle.Left = ( this.Width - this.lblTitle.Width ) / 2;
        controlTop += this.lblTitle.Height + m_descriptor.TitleToImageGap;
      }
      if ( HasVisibleImage )
      {
        this.imgIndicator.Top = controlTop;
        this.imgIndicator.Left = ( this.Width - this.imgIndicator.Width ) / 2;
        controlTop += this.imgIndicator.Height + m_descriptor.ImageToSubscriptGap;
      }
      if ( HasVisibleSubscript )
      {
        this.lblSubscript.Top = controlTop;
        this.lblSubscript.Left = ( this.Width - this.lblSubscript.Width ) / 2;
      }
      m_inResizing = false;
    }

    /// <summary>
    /// If the background color of the control is changed, match it on the
    /// text and graphic controls.
    /// </summary>
    /// <param name="sender">The sender.</param>
    /// <param name="e">The eventargs.</param>
    private void OnBackColorChanged ( object sender, EventArgs e )
    {
      this.lblTitle.BackColor = this.BackColor;
      this.imgIndicator.BackColor = this.BackColor;
      this.lblSubscript.BackColor = this.BackColor;
      // The colour is also stored in the descriptor, so the descriptor matches what is shown.
      m_descriptor.BackColor = this.BackColor;
    }

    /// <summary>
    /// If the foreground color of the control is changed, match it on the
    /// text controls.
    /// </summary>
    /// <param name="sender">The sender.</param>
    /// <param name="e">The eventargs.</param>
    private void OnForeColorChanged ( object sender, EventArgs e )
    {
      this.lblTitle.ForeColor = this.ForeColor;
      this.imgIndicator.ForeColor = this.ForeColor;
      this.lblSubscript.ForeColor = this.ForeColor;
      m_descriptor.ForeColor = this.ForeColor;
    }

    /// <summary>
    /// If the font of the control is changed, match it to be the same on all of the other controls.
    /// </summary>
    /// <param name="sender">The sender.</param>
    /// <param name="e">The eventargs.</param>
    private void OnFontChanged ( object sender, EventArgs e )
    {
      this.lblTitle.Font = this.Font;
      this.imgIndicator.Font = this.Font;
      this.lblSubscript.Font = this.Font;
      // The descriptor keeps the font so it matches the displayed one. No re-layout happens here.
      m_descriptor.TheFont = this.Font;
    }

    #region Manual Properties

    // The following group of methods is generic no matter what design method is used.  When manual design
    // is used, we have to implement these methods ourselves.  When in designer mode, we can just tag these
    // members as designable and there is nothing else to implement.
    //

    public void SetTheNameValueDirectly ( string val )
    {
      // The "Directly" setters write only to the controls. They do not update the descriptor,
      // re-lay out or raise the indicator events.
      this.Name = val;
    }

    public void SetTheTitleValueDirectly ( string val )
    {
      this.lblTitle.Text = val;
    }

    public void SetTheSubscriptValueDirectly ( string val )
    {
      this.lblSubscript.Text = val;
    }

    public void SetTheBackgroundColorValueDirectly ( Color val )
    {
      // Set the background color for all the controls of the control.
      this.BackColor = val;
      this.lblTitle.BackColor = val;
      this.imgIndicator.BackColor = val;
      this.lblSubscript.BackColor = val;
    }

    public void SetTheForegroundColorValueDirectly ( Color val )
    {
      // Set the foreground color for all the controls of the control.
      this.ForeColor = val;
      this.lblTitle.ForeColor = val;
      this.imgIndicator.ForeColor = val;
      this.lblSubscript.ForeColor = val;
    }

    public void SetTheFontValueDirectly ( Font val )
    {
      // A changed Font raises FontChanged, which copies it to the children and the descriptor.
      this.Font = val;
    }

    public void SetTheImageValueDirectly ( Image val )
    {
      this.imgIndicator.Image = val;
    }

    #endregion

    /// <summary>
    /// As we set the backgronud for the indivator and all the child lables,
    /// set mouse clicks to be propogated to the indicator control.
    /// </summary>
    private void OnChildControlClicked ( object sender, EventArgs e )
    {
      // The child's EventArgs are passed on, and subscribers receive the indicator as sender.
      this.OnClick ( e );
    }

    /// <summary>
    /// As we set the backgronud for the indivator and all the child lables,
    /// set mouse clicks to be propogated to the indicator control.
    /// </summary>
    private void OnChildControlDblClicked ( object sender, EventArgs e )
    {
      this.OnDoubleClick ( e );
    }
  }
}
