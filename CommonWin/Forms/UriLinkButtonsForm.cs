/*
 * Adds a WebBrowser to LinkButtonsForm and loads either a local file URI or a web page URI into
 * it, in the order given by DocumentLoadingSequence. StartLoadingDocument chooses the first
 * document and records which kind is loading. When the browser completes, a final URL of
 * about:blank counts as failure and raises DocumentFailedToLoad. This class's own handler for that
 * event then tries the other document where the sequence allows it. A successful load records the
 * loaded kind and writes a status text chosen by the URI's scheme. Setting either URI or the
 * sequence calls Refresh, which restarts loading.
 */
using System;
using System.Windows.Forms;
using Common.Logging;
using Common.Util;

namespace CommonWin.Forms
  {
  public class UriLinkButtonsForm : LinkButtonsForm, IUriForm
    {

    private System.ComponentModel.IContainer components;
    /// <summary>
    /// InitializeComponent docks this control with Fill and moves it to child index 0. Docking is
    /// laid out from the back of the z-order, so the bottom tool strip takes its space first and
    /// the browser fills what remains.
    /// </summary>
    private System.Windows.Forms.WebBrowser webBrowser;

    /// <summary>
    /// Create a UriLinkButtonsForm
    /// </summary>
    public UriLinkButtonsForm
    (
    Uri webPageUri,
    Uri localFileUri
    )
      {
      //-------------------------------
      // Required by the Windows Form Designer

      InitializeComponent();
      // Both handlers are attached before the URIs are set, because each setter calls Refresh,
      // which can start navigation at once.
      this.DocumentFailedToLoad += OnDocumentFailedToLoad;
      this.webBrowser.DocumentCompleted += OnDocumentCompleted;
      
      // Each of these two assignments starts a load on its own, under the default LocalFile_Only
      // sequence.
      this.WebPageUri = webPageUri;
      this.LocalFileUri = localFileUri;

      // Required by the Windows Form Designer
      //-------------------------------
      }

    /// <summary>
    /// Create a UriLinkButtonsForm
    /// </summary>
    public UriLinkButtonsForm ()
      {
      //-------------------------------
      // Required by the Windows Form Designer

      InitializeComponent();
      this.DocumentFailedToLoad += OnDocumentFailedToLoad;
      this.webBrowser.DocumentCompleted += OnDocumentCompleted;

      // Required by the Windows Form Designer
      //-------------------------------
      }

    // Define the delegate name and parameters.
    public delegate void DocumentFailedToLoadEventHandler(object sender, DocumentFailedToLoadEventArgs e);

    public event DocumentFailedToLoadEventHandler DocumentFailedToLoad;

    /// <summary>
    /// With this default, any sequence that tries the web page ends at about:blank, which
    /// OnDocumentCompleted reports as a failure.
    /// </summary>
    private Uri m_webPageUri = new Uri( "about:blank" );

    public Uri WebPageUri
      {
      get
        {
        return m_webPageUri;
        }
      set
        {
        m_webPageUri = value;
        Refresh();
        }
      }

    /// <summary>
    /// This default is not a file scheme, so HasValidLocalFile is false until a file URI is set.
    /// </summary>
    private Uri m_localFileUri = new Uri( "about:form" );

    public Uri LocalFileUri
      {
      get
        {
        return m_localFileUri;
        }
      set
        {
        m_localFileUri = value;
        Refresh();
        }
      }

    private WebPageOrLocalFileSequence m_documentSequence = WebPageOrLocalFileSequence.LocalFile_Only;

    public WebPageOrLocalFileSequence DocumentLoadingSequence
      {
      get
        {
        return m_documentSequence;
        }
      set
        {
        m_documentSequence = value;
        Refresh();
        }
      }

    /// <summary>
    /// Cleared at every start of loading and set only when a load completes at a URL other than
    /// about:blank.
    /// </summary>
    private Boolean m_documentIsLoaded;

    public Boolean DocumentIsLoaded
      {
      get
        {
        return m_documentIsLoaded;
        }
      }

    /// <summary>
    /// Says which of the two URIs the browser was last asked for. Completion and failure handling
    /// read it to label the result or to pick the next attempt.
    /// </summary>
    private WebPageOrLocalFile m_typeOfDocumentBeingLoaded;

    private WebPageOrLocalFile m_typeOfDocumentLastLoaded;

    public WebPageOrLocalFile TypeOfDocumentLastLoaded
      {
      get
        {
        return m_typeOfDocumentLastLoaded;
        }
      }

    /// <summary>
    /// After the page is loaded, start loading the documents.
    /// </summary>
    protected override void  OnLoad
      (
      EventArgs e
      )
      {
      base.OnLoad( e );

      // Starts loading after base.OnLoad has built the link buttons.
      StartLoadingDocument();
      }

    /// <summary>
    /// Used to restart the logic a document refresh. This occurs after the
    /// document sequence changes.
    /// </summary>
    public override void Refresh()
      {
      StartLoadingDocument();

      base.Refresh();
      }

    /// <summary>
    /// Implements the logic to cause the given document to start loading. Depending
    /// on the document sequence, the local file and/or the web page is loaded. When
    /// the loading completes (success or not), the document completed handler
    /// is called.
    /// </summary>
    protected void StartLoadingDocument()
      {
      m_documentIsLoaded = false;

      switch( m_documentSequence )
        {
        // If there is no valid local file, nothing is assigned. The browser keeps whatever it
        // showed before, no completion event follows, and DocumentIsLoaded stays false.
        case WebPageOrLocalFileSequence.LocalFile_Only:
          if( HasValidLocalFile() )
            {
            m_typeOfDocumentBeingLoaded = WebPageOrLocalFile.LocalFile;
            webBrowser.Url = m_localFileUri;
            }
          break;
        // A missing local file skips directly to the web page, with no failed attempt in between.
        case WebPageOrLocalFileSequence.LocalFile_Then_WebPage:
          if( HasValidLocalFile() )
            {
            m_typeOfDocumentBeingLoaded = WebPageOrLocalFile.LocalFile;
            webBrowser.Url = m_localFileUri;
            }
          else
            {
            m_typeOfDocumentBeingLoaded = WebPageOrLocalFile.WebPage;
            webBrowser.Url = m_webPageUri;
            }
          break;
        case WebPageOrLocalFileSequence.WebPage_Only:
        // WebPage_Then_LocalFile starts with the web page. The local file is tried only from
        // OnDocumentFailedToLoad.
        case WebPageOrLocalFileSequence.WebPage_Then_LocalFile:
          m_typeOfDocumentBeingLoaded = WebPageOrLocalFile.WebPage;
          webBrowser.Url = m_webPageUri;
          break;
        case WebPageOrLocalFileSequence.None:
          // Do nothing
          break;
        default:
          Logs.Dbg.Log( this, "StartLoadingDocument", "Unknown type of document loading sequence: " + m_documentSequence.ToString() );
          break;
        }
      }

    private void
    OnDocumentCompleted
    (
    Object	    sender,
    WebBrowserDocumentCompletedEventArgs	    e
    )
      {
      // about:blank is the only failure signal. For example, with WebPage_Only and the default
      // WebPageUri, the load completes at about:blank and the event carries webBrowser.Url
      // together with the kind WebPage.
      if( e.Url.AbsoluteUri == "about:blank" )
        {
        if( DocumentFailedToLoad != null )
          {
          DocumentFailedToLoad( this, new DocumentFailedToLoadEventArgs( webBrowser.Url, m_typeOfDocumentBeingLoaded ) );
          }
        }
      else
        {
        m_documentIsLoaded = true;

        m_typeOfDocumentLastLoaded = m_typeOfDocumentBeingLoaded;

        if( m_typeOfDocumentLastLoaded == WebPageOrLocalFile.WebPage )
          {
          // The text follows the URI's scheme, not the kind that was loaded: a WebPageUri with the
          // file scheme shows "From Local File".
          if( WebPageUri.Scheme == Uri.UriSchemeFile )
            {
            SetStatusText( "From Local File" );
            }
          else
            {
            SetStatusText( "From Web Page" );
            }
          }
        else if( m_typeOfDocumentLastLoaded == WebPageOrLocalFile.LocalFile )
          {
          if( LocalFileUri.Scheme == Uri.UriSchemeFile )
            {
            SetStatusText( "From Local File" );
            }
          else
            {
            SetStatusText( "From Web Page" );
            }
          }
        }
      }
    
    /// <summary>
    /// Handle the document failing to load to see what we should try loading next.
    /// </summary>
    protected virtual void OnDocumentFailedToLoad(object sender, DocumentFailedToLoadEventArgs e)
      {
      // When the event args have IgnoreIt set, no fallback is tried.
      if( !e.IgnoreIt )
        {
        if( m_typeOfDocumentBeingLoaded == WebPageOrLocalFile.LocalFile )
          {
          switch( m_documentSequence )
            {
            case WebPageOrLocalFileSequence.WebPage_Only:
            case WebPageOrLocalFileSequence.WebPage_Then_LocalFile:
            case WebPageOrLocalFileSequence.None:
            case WebPageOrLocalFileSequence.LocalFile_Only:
              // Nothing more to try
              break;
            // Example: under LocalFile_Then_WebPage, the local file completes at about:blank, so
            // the web page is tried next. If that also fails, the kind is now WebPage and the
            // other branch stops, so there is at most one retry.
            case WebPageOrLocalFileSequence.LocalFile_Then_WebPage:
              m_typeOfDocumentBeingLoaded = WebPageOrLocalFile.WebPage;
              webBrowser.Url = m_webPageUri;
              break;
            default:
              Logs.Dbg.Log( this, "OnDocumentFailedToLoad", "Unknown type of document loading sequence: " + m_documentSequence.ToString() );
              break;
            }
          }
        else
          {
          switch( m_documentSequence )
            {
            case WebPageOrLocalFileSequence.WebPage_Only:
            case WebPageOrLocalFileSequence.None:
            case WebPageOrLocalFileSequence.LocalFile_Then_WebPage:
            case WebPageOrLocalFileSequence.LocalFile_Only:
              // Nothing more to try
              break;
            case WebPageOrLocalFileSequence.WebPage_Then_LocalFile:
              // The fallback is tried only if the local file exists; otherwise loading stops after
              // the failed web page.
              if( HasValidLocalFile() )
                {
                m_typeOfDocumentBeingLoaded = WebPageOrLocalFile.LocalFile;
                webBrowser.Url = m_localFileUri;
                }
              break;
            default:
              Logs.Dbg.Log( this, "OnDocumentFailedToLoad", "Unknown type of document loading sequence: " + m_documentSequence.ToString() );
              break;
            }
          }
        }
      }
    
    public void SetWebPageUriTo( String uri )
      {
      try
        {
        // An invalid string throws inside new Uri and is swallowed without logging, so WebPageUri
        // keeps its old value and no reload starts.
        WebPageUri = new Uri( uri );
        }
      catch
        {
        }
      }
    
    public void SetLocalFileUriTo( String uri )
      {
      try
        {
        // Here the exception is logged instead, and LocalFileUri likewise keeps its old value.
        LocalFileUri = new Uri( uri );
        }
      catch(Exception ex)
        {
        Logs.Dbg.LogExceptionError( this, "SetLocalFileUriTo", ex );
        }
      }
    
    public void SetDocumentSequenceTo( WebPageOrLocalFileSequence sequence )
      {
      DocumentLoadingSequence = sequence;
      }

    /// <summary>
    /// Set the title for this form.
    /// </summary>
    /// <param name="title">The new title</param>
    public void SetTitleTo( String title )
      {
      Text = title;
      }

    protected Boolean HasValidLocalFile()
      {
      Boolean hasValidLocalFile = false;

      // True only when the sequence uses a local file, the URI has the file scheme, and
      // FileHelper.FileExists accepts the URI's OriginalString, the text as given to the Uri
      // constructor.
      if( (m_documentSequence == WebPageOrLocalFileSequence.LocalFile_Only) ||
          (m_documentSequence == WebPageOrLocalFileSequence.LocalFile_Then_WebPage) ||
          (m_documentSequence == WebPageOrLocalFileSequence.WebPage_Then_LocalFile) )
        {
        Uri uri = this.LocalFileUri;
        if( (uri != null) && (uri.Scheme == Uri.UriSchemeFile) )
          {
          String fileName = uri.OriginalString;
          if( FileHelper.FileExists( fileName ) )
            {
            hasValidLocalFile = true;
            }
          }
        }

      return hasValidLocalFile;
      }
    
    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose( bool disposing )
      {
      if( disposing )
        {
        if( components != null )
          {
          components.Dispose();
          }
        }
      base.Dispose( disposing );
      }

    #region Windows Form Designer generated code
    /// <summary>
    /// Required method for Designer support - do not modify 
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
      {
      this.webBrowser = new System.Windows.Forms.WebBrowser();
      this.SuspendLayout();
      // 
      // webBrowser
      // 
      this.webBrowser.Dock = System.Windows.Forms.DockStyle.Fill;
      this.webBrowser.Location = new System.Drawing.Point( 0, 0 );
      this.webBrowser.MinimumSize = new System.Drawing.Size( 20, 20 );
      this.webBrowser.Name = "webBrowser";
      this.webBrowser.Size = new System.Drawing.Size( 595, 432 );
      this.webBrowser.TabIndex = 2;
      // 
      // UriLinkButtonsForm
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF( 8F, 16F );
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.ClientSize = new System.Drawing.Size( 595, 432 );
      this.Controls.Add( this.webBrowser );
      this.Name = "UriLinkButtonsForm";
      this.Text = "UriLinkButtonsForm";
      this.Controls.SetChildIndex( this.webBrowser, 0 );
      this.ResumeLayout( false );
      this.PerformLayout();

      }
    #endregion
    }
  }
