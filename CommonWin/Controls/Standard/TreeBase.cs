/*
 * A tree view that expects every top-level node to be a TreeNodeBase. It runs OnCreateControl on
 * each such node when the tree is created, and on each node added or inserted later. It also
 * handles a configurable mnemonic key and maps visual modes onto Visible and Enabled. A colour set
 * type reapplies control colours whenever it is set, and a dump method lists the name and
 * visibility.
 */
#region Using Directives

using System;
using System.Windows.Forms;
using System.ComponentModel;

using Common.Util;
using Common.Logging.Logs;
using CommonWin.Definitions;
using CommonWin.Util;
using Common.BaseClasses;

#endregion // Using Directives

namespace CommonWin.Controls.Standard
{
    public class TreeBase : TreeView, IControlBase, Common.Util.IVisualModeUser, Common.Logging.IDumpInterface
	{
		#region Constants

		/// <summary>
		/// These image-list indexes run consecutively: file 0, file open 1, file empty 2, folder 3,
		/// folder open 4, attachment 5. Each derived value is computed once at type initialisation,
		/// so changing FILE_IMAGE_POSITION later does not shift the others.
		/// </summary>
		public static int FILE_IMAGE_POSITION = 0;
		public static int FILE_OPEN_IMAGE_POSITION = FILE_IMAGE_POSITION + 1;
		public static int FILE_EMPTY_IMAGE_POSITION = FILE_OPEN_IMAGE_POSITION + 1;
		public static int FOLDER_IMAGE_POSITION = FILE_EMPTY_IMAGE_POSITION + 1;
		public static int FOLDER_OPEN_IMAGE_POSITION = FOLDER_IMAGE_POSITION + 1;
		public static int ATTACHMENT_IMAGE_POSITION = FOLDER_OPEN_IMAGE_POSITION + 1;

		#endregion

		#region Constructors

		public TreeBase() { }

        #endregion // Constructors

		#region Overridden Methods

		protected override bool ProcessMnemonic(char charCode)
		{
			// The mnemonic is matched against m_shortCutKey by ControlHelper instead of the usual
			// ampersand in the text.
			return ControlHelper.ProcessMnemonic(this, m_shortCutKey, charCode);
		}

		protected virtual Form GetParentForm() { return FormHelper.GetParentForm(this); }

		protected virtual Forms.FormBase GetParentFormBase() { return FormHelper.GetParentFormBase(this); }

		protected override void OnCreateControl()
		{
			base.OnCreateControl ();

			// Node initialisation is skipped in the designer, but ControlHelper.OnControlCreated
			// still runs below in both cases.
			if(!this.DesignMode)
			{
				TreeNodeCollection nodes = this.Nodes;
				if(nodes != null)
				{
					// Loop thru and init all the child nodes
					int count = nodes.Count;
					// Only the direct children in this.Nodes are visited here.
					for(int i=0; i < count; i++)
					{
						TreeNodeBase tnb = null;
						try
						{
							// A node that is not a TreeNodeBase makes this cast throw. The
							// exception is logged, tnb stays null, and the loop goes on to the
							// next node.
							tnb = (TreeNodeBase)nodes[i];
						}
						catch(Exception ex)
						{
							Dbg.LogExceptionError(this, "OnCreateControl", ex);
							Dbg.Log(this, "OnCreateControl", "TreeBase node objects should all be TreeNodeBase objects");
						}

						if(tnb != null)
						{
							tnb.OnCreateControl ();
						}
					}
				}
			}

			ControlHelper.OnControlCreated(this);
		}

        #endregion // Overridden Methods

		#region Public Methods

		/// <summary>
		/// The node is initialised as soon as it is added. If the tree has not been created yet,
		/// OnCreateControl initialises it again later.
		/// </summary>
		public virtual void Add(TreeNodeBase node)
		{
			Dbg.Log(node, this, "Add", "No node to add");
			if(node != null)
			{
				this.Nodes.Add(node);
				node.OnCreateControl();
			}
		}

		/// <summary>
		/// Works like Add but places the node at the given index before initialising it.
		/// </summary>
		public virtual void InsertAt(int index, TreeNodeBase node)
		{
			Dbg.Log(node, this, "InsertAt", "No node to insert");
			if(node != null)
			{
				this.Nodes.Insert(index, node);
				node.OnCreateControl();
			}
		}

		public virtual string Dump() { return this.Dump(new Indentation(), ""); }
		
		public virtual string Dump(Indentation indenter, string prefix)
		{
			string s = LoggingHelper.BasicDumpWithName(indenter, this, prefix) + Environment.NewLine;
			indenter.Indent();
			s += LoggingHelper.Dump(indenter, this.Visible, "Visible"); 
			indenter.UnIndent();
			return s;
		}

		#endregion // Public Methods

		#region Attributes

		protected char m_shortCutKey;

		#endregion // Attributes

		#region Properties

		/// <summary>
		/// Groups the property under "Extended Properties" in the designer property grid.
		/// </summary>
		[CategoryAttribute(Definitions.WinDefinitions.PROPERTY_GROUP_NAME)]
		public char shortCutKey
		{
			get{ return m_shortCutKey; }
			set{ m_shortCutKey = value; }
		}

		#endregion

		#region IControlBase Members

		/// <summary>
		/// ControlHelper.OnVisualModeOfParentChanged
		/// </summary>
		public void OnVisualModeOfParentChanged()
		{
			// The parent FormBase is passed so ControlHelper can apply that form's visual mode to
			// this tree.
			ControlHelper.OnVisualModeOfParentChanged(this.GetParentFormBase(), this);
		}

		/// <summary>
		/// GetName
		/// </summary>
		/// <returns></returns>
		public string GetName()
		{
			return this.Name;
		}

		/// <summary>
		/// SetVisualMode
		/// </summary>
		/// <param name="mode"></param>
		public void SetVisualMode(VisualMode mode)
		{
			// EDIT shows and enables the tree, VIEW shows it but disables it, and INVISIBLE hides
			// and disables it. Any other mode is logged and leaves both flags as they were.
			switch(mode)
			{
				case VisualMode.EDIT:
					this.Visible = true;
					this.Enabled = true;
					break;
				case VisualMode.INVISIBLE:
					this.Visible = false;
					this.Enabled = false;
					break;
				case VisualMode.VIEW:
					this.Visible = true;
					this.Enabled = false;
					break;
				case VisualMode.UNKNOWN:
				default:
					Dbg.Log(this, "SetVisualMode", "Unknown visual mode: " + mode.ToString());
					break;
			}
		}

		/// <summary>
		/// SetName
		/// </summary>
		/// <param name="name"></param>
		public void SetName(string name)
		{
			this.Name = name;
		}

		CommonWin.ColorSets.ColorSetType m_colorSetType = ColorSets.ColorSetType.Default;

		public CommonWin.ColorSets.ColorSetType ColorSetType
		{
			get { return m_colorSetType; }
			set 
			{
				m_colorSetType = value;
				// Setting the type reapplies colours at once, even when the value is unchanged.
				ControlHelper.SetControlColors(this);
			}
		}

		public CommonWin.ColorSets.ColorSetType GetColorSetType()
		{
			return m_colorSetType;
		}

		#endregion
	}
}
