namespace CommonWin.Forms
{
    using System.ComponentModel;
    using System.Windows.Forms;
    using CommonWin.Controls;
    using CommonWin.Xml;
    using Common.Logging;
    using Common.Util;
    using Common;

    /// <summary>
    /// This form provides a way to display an XmlDocument in an XmlTreeView.
    /// </summary>
    public class XmlDocumentTreeDisplayForm : TreeDisplayForm
    {
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Creates a default instance.
        /// </summary>
        public XmlDocumentTreeDisplayForm() : base((TreeObjectTreeView) new XmlTreeView())
        {
            InitializeComponent();
        }

        /// <summary>
        /// Creates an instance with the given document.
        /// </summary>
        /// <param name="doc">The document to display.</param>
        public XmlDocumentTreeDisplayForm(System.Xml.XmlDocument doc) : base((TreeObjectTreeView) new XmlTreeView())
        {
            InitializeComponent();
            SetDocument(doc);
        }

        /// <summary>
        /// Creates an instance with the given string, which presumably
        /// contains xml.
        /// </summary>
        /// <param name="xml">The xml to display.</param>
        public XmlDocumentTreeDisplayForm(string xml) : base((TreeObjectTreeView) new XmlTreeView())
        {
            InitializeComponent();

            // Any exception from parsing or from SetDocument is logged and swallowed, so a
            // malformed or null string still yields an open form with an empty tree.
            try
            {
                System.Xml.XmlDocument doc = new System.Xml.XmlDocument();
                doc.LoadXml(xml);

                SetDocument(doc);
            }
            catch (System.Exception e)
            {
                Logs.Dbg.LogExceptionError(this, "Constructor", e);
            }
        }

        /// <summary>
        /// Sets the current XmlDocument to the document provided.
        /// </summary>
        /// <param name="doc">The xml document.</param>
        public void SetDocument(System.Xml.XmlDocument doc)
        {
            Logs.Dbg.Log(doc, this, "SetDocument", "No XML document provided");

            // A null document leaves whatever the tree already shows unchanged.
            if (doc != null)
            {
                TreeObjectTreeView tree = GetTreeViewControl();
                Logs.Dbg.Log(tree, this, "SetDocument", "No tree view found");
                if (tree != null)
                {
                    // Every constructor hands the base an XmlTreeView, but GetTreeViewControl is
                    // typed as the base tree, so the cast is checked first. Any other tree type
                    // cannot take a document and only gets a log entry.
                    if (tree is XmlTreeView)
                    {
                        XmlTreeView xmlTreeView = (XmlTreeView) tree;
                        xmlTreeView.SetDocument(doc);
                    }
                    else
                    {
                        Logs.Dbg.Log(this, "SetDocument", "The tree view isn't an XmlTreeView, it's a(n) " + 
                                                                                     HelperClassBase.ShortClassName(tree) + 
                                                                                                                 " instead");
                    }
                }
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            // InitializeComponent never assigns components, so it stays null unless something else
            // sets it. base.Dispose must run whether or not it is null.
            if( disposing && (components != null) )
            {
                components.Dispose();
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
            this.SuspendLayout();
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(696, 625);
            this.Name = "XmlDocumentTreeDisplayForm";
            this.Text = "Microsoft® Visual Studio® 2005 - XML Document Display";
            this.ResumeLayout(false);

        }
        #endregion

    }
}
