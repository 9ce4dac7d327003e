using Common.Logging;
using Common.Util;
using System;
using System.IO;
using System.Windows.Forms;


namespace CommonWin.Controls
{
    /// <summary>
    /// Derives from the basic tree view and enhances it to work better with directory structures (for browsing)
    /// Be careful with setting this value of this attribute from the designer.  Only set the root path
    /// as a string after the name of this control has been extablished.
    /// </summary>
	public class DirectoryTreeView : TreeView
	{
		#region Constants

        /// <summary>
        /// These indices must match the order of the ImageList given to the tree.
        /// AfterSelectEventHandler tests ImageIndex against the literal 2, which is the current
        /// value of SELECTED_FILE_IMAGE_INDEX.
        /// </summary>
        private int         FILE_IMAGE_INDEX = 0;
        private int         FOLDER_IMAGE_INDEX = 1;
        private int         SELECTED_FILE_IMAGE_INDEX = 2;
        private int         SELECTED_FOLDER_IMAGE_INDEX = 3;

		#endregion


        #region Constructors and Destructor

        /// <summary>
        /// Creates the directory tree view
        /// </summary>
        public DirectoryTreeView()
        {
			Cursor = Cursors.Arrow;
            this.AfterSelect += new TreeViewEventHandler(AfterSelectEventHandler);
        }

        #endregion


		#region Attributes

		/// <summary>
		/// Gets the selected tree node's file path
		/// </summary>
		public string SelectedFilePath
		{
			get
			{
				// Declare local result
				string result = null;

				// Get the currently selected node
				TreeNode selectedNode = this.SelectedNode;

				// Make sure that there is a currently selected tree node
				if (selectedNode != null)
				{
					// The path is rebuilt from the node texts on every read, so it follows any
					// change to a node's Text.
					result = BuildDirectory(selectedNode);
				}

				// Return the result
				return result;
			}
		}

		// When set, the root file to get the sub directories from
		private string				m_rootFilePath = "";

        // When set, the search pattern that gets used when extracting sub-directories
        private string m_searchPattern = "*.*";

        // When set, files are also included as part of the tree
        private bool m_includeFiles = true;

		#endregion


        #region Attribute Methods

		/// <summary>
		/// Gets/Sets the root file path
		/// </summary>
		public string RootFilePath
		{
			get { return HelperClassBase.NewString(m_rootFilePath); }
			set
			{
				// Every setter repopulates at once. Setting root, pattern and IncludeFiles one
				// after another rebuilds the whole tree three times.
				m_rootFilePath = HelperClassBase.NewString(value);

				// Make sure that we are populating the tree
				PopulateNodes();
			}
		}

        /// <summary>
        /// Gets or sets the search pattern
        /// </summary>
        public string SearchPattern
        {
            get { return HelperClassBase.NewString(m_searchPattern); }
            set
            {
                m_searchPattern = HelperClassBase.NewString(value);

                // Make sure that we are populating the tree
                PopulateNodes();
            }
        }

        /// <summary>
        /// Gets or sets whether to include files in the tree
        /// </summary>
        public bool IncludeFiles
        {
            get { return m_includeFiles; }
            set
            {
                m_includeFiles = value;
            
                // Make sure that we are populating the tree
                PopulateNodes();
            }
        }

        #endregion


		#region Methods

		/// <summary>
		/// Populates the nodes based on settings
		/// </summary>
		protected void PopulateNodes()
		{
			// Always clear all of the nodes first
			Nodes.Clear();

			// Only include real nodes when not in design mode
			if (!DesignMode)
			{
                // The root node's text is the full root path. BuildDirectory joins the child names
                // onto it, so child paths carry the root path as given.
                TreeNode newNode = new TreeNode(m_rootFilePath);
                // Two levels are filled here: the root's entries and each first-level folder's
                // entries. Deeper levels are filled only when a node is selected.
                PopulateNode(newNode, m_rootFilePath, true);
                Nodes.Add(newNode);
			}
            else
            {
                // In the designer only this placeholder is added, so the file system is never read
                // at design time.
                TreeNode newNode = new TreeNode("C:\\");
                Nodes.Add(newNode);
            }
		}

		/// <summary>
		/// Adds sub made to a specific node
		/// </summary>
		/// <param name="node"></param>
		protected void PopulateNode(TreeNode node)
		{
			// Get the string value of the tree node's path
			string dirString = BuildDirectory(node);

			// Populate the actual node now.  Always fill-in all of the sub-directory names
			PopulateNode(node, dirString, true);
		}

		/// <summary>
		/// Adds sub made to a specific node
		/// </summary>
		/// <param name="node"></param>
		/// <param name="dirString"></param>
        /// <param name="populateChildrenAlso"></param>
		protected void PopulateNode(TreeNode node, string dirString, bool populateChildrenAlso)
		{
			// Display the hour glass 
			Cursor = Cursors.WaitCursor;

			// Declare the directory array to be refreshed
			int numNodesAdded = 0;

            // Get all directories in this root directory
            string[] dirs = null;
            // Any exception here (access denied, missing path, bad pattern) is swallowed. dirs
            // stays null and the node simply gets no folder children.
            try
            {
                // SearchPattern filters folder names as well as file names. A pattern such as
                // "*.txt" therefore also hides most folders.
                dirs = Directory.GetDirectories(dirString, this.SearchPattern);
            }

            // Protect against exceptions due to un-authorized access of the directory
            catch
            {
            }

			if (dirs != null)
			{
				// Loop for each directory
				for (int i = 0; i < dirs.Length; i++)
				{
					// Obtain the directory name only (no path information)
					string parentDir = FileNameHelper.GetFileNameFrom(dirs[i]);

					// Create the root node
					TreeNode newNode = new TreeNode(parentDir, FOLDER_IMAGE_INDEX, SELECTED_FOLDER_IMAGE_INDEX);

                    // The recursive call passes false, which limits the pre-fill to one level
                    // below this node.
                    if (populateChildrenAlso)
                    {
                        PopulateNode(newNode, dirs[i], false);
                    }

					// Add the node to the tree
					node.Nodes.Add(newNode);

                    // Add to the number of nodes to sort
					numNodesAdded++;
				}
			}

            // Determine if files are to be sorted also
            if (m_includeFiles)
            {
                // Get all files in this root directory
                string[] files = null;
                try
                {
                    files = Directory.GetFiles(dirString, this.SearchPattern);
                }

                // Protect against exceptions due to un-authorized access of the directory
                catch
                {
                }

                // As with folders, a failed file listing leaves files null and adds nothing.
                if (files != null)
                {
                    // Loop for each file
                    for (int i = 0; i < files.Length; i++)
                    {
                        // Obtain the directory name only (no path information)
                        string parentDir = FileNameHelper.GetFileNameFrom(files[i]);

                        // Create the root node
                        TreeNode newNode = new TreeNode(parentDir, FILE_IMAGE_INDEX, SELECTED_FILE_IMAGE_INDEX);

                        if (populateChildrenAlso)
                        {
                            PopulateNode(newNode, files[i], false);
                        }

                        // Add the node to the tree
                        node.Nodes.Add(newNode);
                    }
                }
            }

            // Make sure that the node is expanded
			node.Expand();

			// Go back to the pointer
			Cursor = Cursors.Arrow;
		}

		/// <summary>
		/// Builds the directory string known to the node
		/// </summary>
		/// <param name="node"></param>
		protected string BuildDirectory(TreeNode node)
		{
			// Build the string representation
			string ret = "";

			// Display the hour glass 
			Cursor = Cursors.WaitCursor;

			// Build the file directory
			for (TreeNode walkNode = node; walkNode != null; walkNode = walkNode.Parent)
			{
				// Walking up from the node, a separator is added after each text unless it already
				// ends in one. Example: "C:\" > "Users" > "a" builds "a\", then "Users\a\", then
				// "C:\Users\a\".
				string currTxt = walkNode.Text;
				// An empty node text gets no separator, so it adds nothing to the path.
				if (!HelperClassBase.EmptyString(currTxt) && currTxt[currTxt.Length-1] != Path.DirectorySeparatorChar)
				{
					ret = Path.DirectorySeparatorChar + ret;
				}
				ret = walkNode.Text + ret;
            }

            // Strip off ending backslash
			int length = ret.Length;
			// The trailing separator is stripped, giving "C:\Users\a". The root "C:\" on its own
			// comes out as "C:".
			if (length > 0 && ret[ret.Length-1] == Path.DirectorySeparatorChar)
			{
				ret = ret.Substring(0, ret.Length-1);
			}

			// Go back to the pointer
			Cursor = Cursors.Arrow;

			// Return the result
			return ret;
		}
		#endregion


		#region Event Handlers

		/// <summary>
		/// After selecting a tree node, call this hook to populate its sub-directories
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		public void AfterSelectEventHandler(object sender, TreeViewEventArgs e)
		{
            // If the currently selected node doesn't have any child nodes, go ahead and populate them
			if (e.Node.Nodes.Count <= 0 && e.Node.ImageIndex != 2)
			{
				PopulateNode(e.Node);
			}
		}
		#endregion
	}
}
