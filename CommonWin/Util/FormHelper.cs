using System;
using System.Drawing;
using System.Windows.Forms;

using Common.Logging;
using Common.Util;

namespace CommonWin.Util
{
	/// <summary>
	/// Helper class for windows form-related functions.
	/// </summary>
	public class FormHelper : HelperClassBase
	{
		/// <summary>
		/// Find the parent form of the given <see cref="Control"/>.
		/// </summary>
		/// <param name="child"><see cref="Control"/> to check.</param>
		/// <returns>Parent Form, if one exists.</returns>
		public static Form GetParentForm( Control child )
		{
			Form returnValue = null;

			if ( child != null )
			{
				for ( Control parent = child.Parent; parent != null; parent = parent.Parent )
				{
					if ( parent is Form )
					{
						returnValue = (Form)parent;
						break;
					}
				}
			}
			else
			{
				// A null child is logged and yields null. A child with no Form ancestor also
				// yields null, but is not logged.
				Logs.Dbg.Log( "FormHelper", "GetParentForm", "No child control provided" );
			}

			return returnValue;
		}


		/// <summary>
		/// Find the parent form of the given <see cref="ToolBarButton"/>.
		/// </summary>
		/// <param name="child"><see cref="ToolBarButton"/> to check.</param>
		/// <returns>Parent Form, if one exists.</returns>
		public static Form GetParentForm( ToolBarButton child )
		{
			Form returnValue = null;

			if ( child != null )
			{
				for ( Control parent = child.Parent; parent != null; parent = parent.Parent )
				{
					if ( parent is Form )
					{
						returnValue = (Form)parent;
						break;
					}
				}
			}
			else
			{
				Logs.Dbg.Log( "FormHelper", "GetParentForm", "No child control provided" );
			}

			return returnValue;
		}


		/// <summary>
		/// Find the parent form of the given <see cref="TreeNode"/>.
		/// </summary>
		/// <param name="child"><see cref="TreeNode"/> to check.</param>
		/// <returns>Parent Form, if one exists.</returns>
		public static Form GetParentForm( TreeNode child )
		{
			Form returnValue = null;

			if ( child != null )
			{
				// A node not attached to any TreeView yields null, and nothing is logged for it.
				if ( child.TreeView != null )
				{
					for ( Control parent = child.TreeView.Parent; parent != null; parent = parent.Parent )
					{
						if ( parent is Form )
						{
							returnValue = (Form)parent;
							break;
						}
					}
				}
			}
			else
			{
				Logs.Dbg.Log( "FormHelper", "GetParentForm", "No child provided" );
			}

			return returnValue;
		}


		/// <summary>
		/// Find the parent form of the given <see cref="MenuItem"/>.
		/// </summary>
		/// <param name="child"><see cref="MenuItem"/> to check.</param>
		/// <returns>Parent Form, if one exists.</returns>
		public static Form GetParentForm( MenuItem child )
		{
			Form returnValue = null;

			if ( child != null )
			{
				MainMenu mm = child.GetMainMenu();

				if ( mm != null )
				{
					// Can still be null when the MainMenu is not assigned to any form; that case
					// is not logged.
					returnValue = mm.GetForm();
				}
				else
				{
					Logs.Dbg.Log( "FormHelper", "GetParentForm", "No main menu found" );
				}
			}
			else
			{
				Logs.Dbg.Log( "FormHelper", "GetParentForm", "No child provided" );
			}

			return returnValue;
		}


		/// <summary>
		/// Find the parent form of the given <see cref="MainMenu"/>.
		/// </summary>
		/// <param name="child"><see cref="MainMenu"/> to check.</param>
		/// <returns>Parent Form, if one exists.</returns>
		public static Form GetParentForm( MainMenu child )
		{
			Form returnValue = null;

			if ( child != null )
			{
				returnValue = child.GetForm();
			}
			else
			{
				Logs.Dbg.Log( "FormHelper", "GetParentForm", "No child provided" );
			}

			return returnValue;
		}


		/// <summary>
		/// Find the parent form of the given <see cref="Control"/>.
		/// </summary>
		/// <param name="caller">Object to ask to output error.</param>
		/// <param name="child"><see cref="Control"/> to check.</param>
		/// <returns>Parent Form, if one exists.</returns>
		public static Form GetParentForm( object caller, Control child )
		{
			Form returnValue = null;

			if ( child != null )
			{
				for ( Control parent = child.Parent; parent != null; parent = parent.Parent )
				{
					if ( parent is Form )
					{
						returnValue = (Form)parent;
						break;
					}
				}
			}
			else
			{
				Logs.Dbg.Log( "FormHelper", "GetParentForm", "No child control provided for " + ShortClassName( caller ) );
			}

			return returnValue;
		}


		/// <summary>
		/// Find the parent form of the given <see cref="ToolBarButton"/>.
		/// </summary>
		/// <param name="caller">Object to ask to output error.</param>
		/// <param name="child"><see cref="ToolBarButton"/> to check.</param>
		/// <returns>Parent Form, if one exists.</returns>
		public static Form GetParentForm( object caller, ToolBarButton child )
		{
			Form returnValue = null;

			if ( child != null )
			{
				for ( Control parent = child.Parent; parent != null; parent = parent.Parent )
				{
					if ( parent is Form )
					{
						returnValue = (Form)parent;
						break;
					}
				}
			}
			else
			{
				Logs.Dbg.Log( "FormHelper", "GetParentForm", "No child control provided for " + ShortClassName( caller ) );
			}

			return returnValue;
		}


		/// <summary>
		/// Find the parent form of the given <see cref="TreeNode"/>.
		/// </summary>
		/// <param name="caller">Object to ask to output error.</param>
		/// <param name="child"><see cref="TreeNode"/> to check.</param>
		/// <returns>Parent Form, if one exists.</returns>
		public static Form GetParentForm( object caller, TreeNode child )
		{
			Form returnValue = null;

			if ( child != null )
			{
				if ( child.TreeView != null )
				{
					for ( Control parent = child.TreeView.Parent; parent != null; parent = parent.Parent )
					{
						if ( parent is Form )
						{
							returnValue = (Form)parent;
							break;
						}
					}
				}
			}
			else
			{
				Logs.Dbg.Log( "FormHelper", "GetParentForm", "No child provided for " + ShortClassName( caller ) );
			}

			return returnValue;
		}


		/// <summary>
		/// Find the parent form of the given <see cref="MenuItem"/>.
		/// </summary>
		/// <param name="caller">Object to ask to output error.</param>
		/// <param name="child"><see cref="MenuItem"/> to check.</param>
		/// <returns>Parent Form, if one exists.</returns>
		public static Form GetParentForm( object caller, MenuItem child )
		{
			Form returnValue = null;

			if ( child != null )
			{
				MainMenu mm = child.GetMainMenu();

				if ( mm != null )
				{
					returnValue = mm.GetForm();
				}
				else
				{
					Logs.Dbg.Log( "FormHelper", "GetParentForm", "No main menu found for " + ShortClassName( caller ) );
				}
			}
			else
			{
				Logs.Dbg.Log( "FormHelper", "GetParentForm", "No child provided for " + ShortClassName( caller ) );
			}

			return returnValue;
		}


		/// <summary>
		/// Find the parent form of the given <see cref="MainMenu"/>.
		/// </summary>
		/// <param name="caller">Object to ask to output error.</param>
		/// <param name="child"><see cref="MainMenu"/> to check.</param>
		/// <returns>Parent Form, if one exists.</returns>
		public static Form GetParentForm( object caller, MainMenu child )
		{
			Form returnValue = null;

			if ( child != null )
			{
				returnValue = child.GetForm();
			}
			else
			{
				Logs.Dbg.Log( "FormHelper", "GetParentForm", "No child provided for " + ShortClassName( caller ) );
			}

			return returnValue;
		}


		/// <summary>
		/// Find the parent form of the given <see cref="Control"/>.
		/// </summary>
		/// <param name="child"><see cref="Control"/> to check.</param>
		/// <returns>Parent Form, if one exists.</returns>
		public static CommonWin.Forms.FormBase GetParentFormBase( Control child )
		{
			CommonWin.Forms.FormBase returnValue = null;

			if ( child != null )
			{
				for ( Control parent = child.Parent; parent != null; parent = parent.Parent )
				{
					if ( parent is CommonWin.Forms.FormBase )
					{
						returnValue = (CommonWin.Forms.FormBase)parent;
						break;
					}
				}
			}
			else
			{
				Logs.Dbg.Log( "FormHelper", "GetParentFormBase", "No child control provided" );
			}

			return returnValue;
		}


		/// <summary>
		/// Find the parent form of the given <see cref="ToolBarButton"/>.
		/// </summary>
		/// <param name="child"><see cref="ToolBarButton"/> to check.</param>
		/// <returns>Parent Form, if one exists.</returns>
		public static CommonWin.Forms.FormBase GetParentFormBase( ToolBarButton child )
		{
			CommonWin.Forms.FormBase returnValue = null;

			if ( child != null )
			{
				for ( Control parent = child.Parent; parent != null; parent = parent.Parent )
				{
					if ( parent is CommonWin.Forms.FormBase )
					{
						returnValue = (CommonWin.Forms.FormBase)parent;
						break;
					}
				}
			}
			else
			{
				Logs.Dbg.Log( "FormHelper", "GetParentFormBase", "No child control provided" );
			}

			return returnValue;
		}


		/// <summary>
		/// Find the parent form of the given <see cref="TreeNode"/>.
		/// </summary>
		/// <param name="child"><see cref="TreeNode"/> to check.</param>
		/// <returns>Parent Form, if one exists.</returns>
		public static CommonWin.Forms.FormBase GetParentFormBase( TreeNode child )
		{
			CommonWin.Forms.FormBase returnValue = null;

			if ( child != null )
			{
				if ( child.TreeView != null )
				{
					for ( Control parent = child.TreeView.Parent; parent != null; parent = parent.Parent )
					{
						if ( parent is CommonWin.Forms.FormBase )
						{
							returnValue = (CommonWin.Forms.FormBase)parent;
							break;
						}
					}
				}
			}
			else
			{
				Logs.Dbg.Log( "FormHelper", "GetParentFormBase", "No child provided" );
			}

			return returnValue;
		}


		/// <summary>
		/// Find the parent form of the given <see cref="MenuItem"/>.
		/// </summary>
		/// <param name="child"><see cref="MenuItem"/> to check.</param>
		/// <returns>Parent Form, if one exists.</returns>
		public static CommonWin.Forms.FormBase GetParentFormBase( MenuItem child )
		{
			CommonWin.Forms.FormBase returnValue = null;

			if ( child != null )
			{
				MainMenu mm = child.GetMainMenu();

				if ( mm != null )
				{
					Form form = mm.GetForm();

					if ( form is CommonWin.Forms.FormBase )
					{
						returnValue = (CommonWin.Forms.FormBase)form;
					}
				}
				else
				{
					Logs.Dbg.Log( "FormHelper", "GetParentFormBase", "No main menu found" );
				}
			}
			else
			{
				Logs.Dbg.Log( "FormHelper", "GetParentFormBase", "No child provided" );
			}

			return returnValue;
		}


		/// <summary>
		/// Find the parent form of the given <see cref="MainMenu"/>.
		/// </summary>
		/// <param name="child"><see cref="MainMenu"/> to check.</param>
		/// <returns>Parent Form, if one exists.</returns>
		public static CommonWin.Forms.FormBase GetParentFormBase( MainMenu child )
		{
			CommonWin.Forms.FormBase returnValue = null;

			if ( child != null )
			{
				Form parent = child.GetForm();

				if ( parent is CommonWin.Forms.FormBase )
				{
					returnValue = (CommonWin.Forms.FormBase)parent;
				}
			}
			else
			{
				Logs.Dbg.Log( "FormHelper", "GetParentFormBase", "No child provided" );
			}

			return returnValue;
		}


		/// <summary>
		/// Find the parent form of the given <see cref="Control"/>.
		/// </summary>
		/// <param name="caller">Object to ask to output error.</param>
		/// <param name="child"><see cref="Control"/> to check.</param>
		/// <returns>Parent Form, if one exists.</returns>
		public static CommonWin.Forms.FormBase GetParentFormBase( object caller, Control child )
		{
			CommonWin.Forms.FormBase returnValue = null;

			if ( child != null )
			{
				for ( Control parent = child.Parent; parent != null; parent = parent.Parent )
				{
					if ( parent is CommonWin.Forms.FormBase )
					{
						returnValue = (CommonWin.Forms.FormBase)parent;
						break;
					}
				}
			}
			else
			{
				Logs.Dbg.Log( "FormHelper", "GetParentFormBase", "No child control provided for " + ShortClassName( caller ) );
			}

			return returnValue;
		}


		/// <summary>
		/// Find the parent form of the given <see cref="ToolBarButton"/>.
		/// </summary>
		/// <param name="caller">Object to ask to output error.</param>
		/// <param name="child"><see cref="ToolBarButton"/> to check.</param>
		/// <returns>Parent Form, if one exists.</returns>
		public static CommonWin.Forms.FormBase GetParentFormBase( object caller, ToolBarButton child )
		{
			CommonWin.Forms.FormBase returnValue = null;

			if ( child != null )
			{
				for ( Control parent = child.Parent; parent != null; parent = parent.Parent )
				{
					if ( parent is CommonWin.Forms.FormBase )
					{
						returnValue = (CommonWin.Forms.FormBase)parent;
						break;
					}
				}
			}
			else
			{
				Logs.Dbg.Log( "FormHelper", "GetParentFormBase", "No child control provided for " + ShortClassName( caller ) );
			}

			return returnValue;
		}


		/// <summary>
		/// Find the parent form of the given <see cref="TreeNode"/>.
		/// </summary>
		/// <param name="caller">Object to ask to output error.</param>
		/// <param name="child"><see cref="TreeNode"/> to check.</param>
		/// <returns>Parent Form, if one exists.</returns>
		public static CommonWin.Forms.FormBase GetParentFormBase( object caller, TreeNode child )
		{
			CommonWin.Forms.FormBase returnValue = null;

			if ( child != null )
			{
				if ( child.TreeView != null )
				{
					for ( Control parent = child.TreeView.Parent; parent != null; parent = parent.Parent )
					{
						if ( parent is CommonWin.Forms.FormBase )
						{
							returnValue = (CommonWin.Forms.FormBase)parent;
							break;
						}
					}
				}
			}
			else
			{
				Logs.Dbg.Log( "FormHelper", "GetParentFormBase", "No child provided for " + ShortClassName( caller ) );
			}

			return returnValue;
		}


		/// <summary>
		/// Find the parent form of the given <see cref="MenuItem"/>.
		/// </summary>
		/// <param name="caller">Object to ask to output error.</param>
		/// <param name="child"><see cref="MenuItem"/> to check.</param>
		/// <returns>Parent Form, if one exists.</returns>
		public static CommonWin.Forms.FormBase GetParentFormBase( object caller, MenuItem child )
		{
			CommonWin.Forms.FormBase returnValue = null;

			if ( child != null )
			{
				MainMenu mm = child.GetMainMenu();

				if ( mm != null )
				{
					Form form = mm.GetForm();

					if ( form is CommonWin.Forms.FormBase )
					{
						returnValue = (CommonWin.Forms.FormBase)form;
					}
				}
				else
				{
					Logs.Dbg.Log( "FormHelper", "GetParentFormBase", "No main menu found for " + ShortClassName( caller ) );
				}
			}
			else
			{
				Logs.Dbg.Log( "FormHelper", "GetParentFormBase", "No child provided for " + ShortClassName( caller ) );
			}

			return returnValue;
		}


		/// <summary>
		/// Find the parent form of the given <see cref="MainMenu"/>.
		/// </summary>
		/// <param name="caller">Object to ask to output error.</param>
		/// <param name="child"><see cref="MainMenu"/> to check.</param>
		/// <returns>Parent Form, if one exists.</returns>
		public static CommonWin.Forms.FormBase GetParentFormBase( object caller, MainMenu child )
		{
			CommonWin.Forms.FormBase returnValue = null;

			if ( child != null )
			{
				Form parent = child.GetForm();

				if ( parent is CommonWin.Forms.FormBase )
				{
					returnValue = (CommonWin.Forms.FormBase)parent;
				}
			}
			else
			{
				Logs.Dbg.Log( "FormHelper", "GetParentFormBase", "No child provided for " + ShortClassName( caller ) );
			}

			return returnValue;
		}


		/// <summary>
		/// Get the Rectange for the non-toolbar/statusbar area of a parent form.
		/// </summary>
		/// <param name="form">Form parent with a tool bar and/or status bar.</param>
		/// <returns><see cref="Rectangle"/> after removeing toolbar/statusbar, or an empty one if the form was null.</returns>
		/// <remarks>
		/// Note: this method does not take into account that the possibility that the menu could have some odd placement.
		/// </remarks>
		public static Rectangle GetRealClientArea( Form form )
		{
			Rectangle returnValue = ( form != null ) ? form.ClientRectangle : Rectangle.Empty;

			if ( form != null )
			{
				// Width and height are worked out separately. A strip docked Fill is subtracted
				// from both of them.
				int width = GetRealClientAreaWidth( form );
				int height = GetRealClientAreaHeight( form );

				returnValue.Width = width;
				returnValue.Height = height;
			}
			else
			{
				Logs.Dbg.Log( "FormHelper", "GetRealClientArea", "No form provided" );
			}

			return returnValue;
		}


		/// <summary>
		/// Get the width of the non-toolbar/statusbar area of a parent form.
		/// </summary>
		/// <param name="form">Form parent with a tool bar and/or status bar.</param>
		/// <returns>Width of the area or 0 if the form was null.</returns>
		public static int GetRealClientAreaWidth( Form form )
		{
			int returnValue = 0;

			if ( form != null )
			{
				returnValue = form.ClientRectangle.Width;	// start with form width

				// loop through controls on form
				foreach ( Control child in form.Controls )
				{
					// skip anything that isn't visible
					if ( child.Visible )
					{
						// examine control for subtracting width
						if ( child is StatusStrip )
						{
							StatusStrip strip = (StatusStrip)child;

							if ( (strip.Dock == DockStyle.Left) || (strip.Dock == DockStyle.Right) || (strip.Dock == DockStyle.Fill) )
							{
								returnValue -= child.Width;
							}
						}
						else if ( child is ToolStripContainer )
						{
							ToolStripContainer strip = (ToolStripContainer)child;

							if ( (strip.Dock == DockStyle.Left) || (strip.Dock == DockStyle.Right) || (strip.Dock == DockStyle.Fill) )
							{
								returnValue -= child.Width;
							}
						}
						else if ( child is MenuStrip )
						{
							MenuStrip strip = (MenuStrip)child;

							if ( (strip.Dock == DockStyle.Left) || (strip.Dock == DockStyle.Right) || (strip.Dock == DockStyle.Fill) )
							{
								returnValue -= child.Width;
							}
						}
						else if ( child is ToolStrip )
						{
							ToolStrip strip = (ToolStrip)child;

							if ( (strip.Dock == DockStyle.Left) || (strip.Dock == DockStyle.Right) || (strip.Dock == DockStyle.Fill) )
							{
								returnValue -= child.Width;
							}
						}
					}
				}

				// Subtracted whether or not a scrollbar is shown. The result is not clamped, so a
				// very narrow form can give a negative width. A null form returns 0 without this
				// subtraction.
				returnValue -= 4;	// to account for resizing border of the vertical scrollbar
			}
			else
			{
				Logs.Dbg.Log( "FormHelper", "GetRealClientAreaWidth", "No form provided" );
			}

			return returnValue;
		}


		/// <summary>
		/// Get the height of the non-toolbar/statusbar area of a parent form.
		/// </summary>
		/// <param name="form">Form parent with a tool bar and/or status bar.</param>
		/// <returns>Height of the area or 0 if the form was null.</returns>
		public static int GetRealClientAreaHeight( Form form )
		{
			int returnValue = 0;

			if ( form != null )
			{
				returnValue = form.ClientRectangle.Height;	// start with form height

				// loop through controls on form
				foreach ( Control child in form.Controls )
				{
					// skip anything that isn't visible
					if ( child.Visible )
					{
						// examine control for subtracting height
						if ( child is StatusStrip )
						{
							StatusStrip strip = (StatusStrip)child;

							if ( (strip.Dock == DockStyle.Top) || (strip.Dock == DockStyle.Bottom) || (strip.Dock == DockStyle.Fill) )
							{
								returnValue -= child.Height;
							}
						}
						else if ( child is ToolStripContainer )
						{
							ToolStripContainer strip = (ToolStripContainer)child;

							if ( (strip.Dock == DockStyle.Top) || (strip.Dock == DockStyle.Bottom) || (strip.Dock == DockStyle.Fill) )
							{
								returnValue -= child.Height;
							}
						}
						else if ( child is MenuStrip )
						{
							MenuStrip strip = (MenuStrip)child;

							if ( (strip.Dock == DockStyle.Top) || (strip.Dock == DockStyle.Bottom) || (strip.Dock == DockStyle.Fill) )
							{
								returnValue -= child.Height;
							}
						}
						else if ( child is ToolStrip )
						{
							ToolStrip strip = (ToolStrip)child;

							if ( (strip.Dock == DockStyle.Top) || (strip.Dock == DockStyle.Bottom) || (strip.Dock == DockStyle.Fill) )
							{
								returnValue -= child.Height;
							}
						}
					}
				}

				// Applied unconditionally and never clamped, so a very short form can give a
				// negative height.
				returnValue -= 4; // to account for resizing border of the horizontal scrollbar
			}
			else
			{
				Logs.Dbg.Log( "FormHelper", "GetRealClientAreaHeight", "No form provided" );
			}

			return returnValue;
		}


		/// <summary>
		/// Gets a list of MDI child forms for the parent form.
		/// </summary>
		/// <param name="parentForm">MDI parent form.</param>
		/// <returns>Array of MDI child forms.</returns>
		public static Form[] GetMDIChildFormsFrom( Form parentForm )
		{
			Form[] returnValue = null;

			if ( parentForm != null )
			{
				returnValue = parentForm.MdiChildren;
			}
			else
			{
				Logs.Dbg.Log( "FormHelper", "GetMDIChildFormsFrom", "No parent MDI form provided" );
			}

			return returnValue;
		}
	}
}
