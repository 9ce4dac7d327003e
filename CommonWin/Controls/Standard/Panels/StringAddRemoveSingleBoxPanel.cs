/*
 * Lets the user keep a list of strings: the Add button appends the text box value to the list box,
 * and the Remove button deletes the selected entry. ListChanged fires only when an add or remove
 * actually changes the list. Values being added can be upper-cased and then rewritten by a
 * subclass through GetActualValueToAdd before the duplicate check. The panel sizes itself to fit
 * its child controls when it is created.
 */
using System;

using CommonWin.Controls.Standard;
using CommonWin.Util;

namespace CommonWin.Controls.Standard.Panels
{
	/// <summary>
	/// Panel displaying controls to add or remove items from a list.
	/// </summary>
	/// <remarks>
	/// Use the <see cref="ListChanged"/> event to determine if the list is changed via this panel.
	/// </remarks>
	public class StringAddRemoveSingleBoxPanel : System.Windows.Forms.Panel
	{
		//-------------------------------------------------------------
		#region Controls/Variables
		//-------------------------------------------------------------


			private System.Windows.Forms.Label lblTitle;
			private System.Windows.Forms.ListBox lbxValues;
			private System.Windows.Forms.Button btnAdd;
			private System.Windows.Forms.Button btnRemove;
			private System.Windows.Forms.TextBox tbxNewValue;


			/// <summary>
			/// Applies only to values added with the Add button; strings loaded through
			/// SelectedStrings are stored exactly as given.
			/// </summary>
			private bool m_upperCase = false;


		#endregion
		//-------------------------------------------------------------
		#region Initialization
		//-------------------------------------------------------------


			/// <summary>
			/// Initialize the controls.
			/// </summary>
			private void InitializeComponent()
			{
				this.lblTitle = new System.Windows.Forms.Label();
				this.lbxValues = new System.Windows.Forms.ListBox();
				this.btnAdd = new System.Windows.Forms.Button();
				this.btnRemove = new System.Windows.Forms.Button();
				this.tbxNewValue = new System.Windows.Forms.TextBox();
				this.SuspendLayout();
				// 
				// lblTitle
				// 
				this.lblTitle.Location = new System.Drawing.Point(0, 0);
				this.lblTitle.Name = "lblTitle";
				this.lblTitle.Size = new System.Drawing.Size(250, 16);
				this.lblTitle.TabIndex = 0;
				// 
				// lbxValues
				// 
				this.lbxValues.Location = new System.Drawing.Point(0, 16);
				this.lbxValues.Name = "lbxValues";
				this.lbxValues.Size = new System.Drawing.Size(160, 147);
				this.lbxValues.TabIndex = 1;
				// 
				// btnAdd
				// 
				this.btnAdd.Location = new System.Drawing.Point(168, 16);
				this.btnAdd.Name = "btnAdd";
				this.btnAdd.Size = new System.Drawing.Size(96, 23);
				this.btnAdd.TabIndex = 2;
				this.btnAdd.Text = "Add:";
				this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
				// 
				// btnRemove
				// 
				this.btnRemove.Location = new System.Drawing.Point(168, 136);
				this.btnRemove.Name = "btnRemove";
				this.btnRemove.Size = new System.Drawing.Size(96, 23);
				this.btnRemove.TabIndex = 4;
				this.btnRemove.Text = "Remove";
				this.btnRemove.Click += new System.EventHandler(this.btnRemove_Click);
				// 
				// tbxNewValue
				// 
				this.tbxNewValue.Location = new System.Drawing.Point(168, 48);
				this.tbxNewValue.Name = "tbxNewValue";
				this.tbxNewValue.Size = new System.Drawing.Size(96, 20);
				this.tbxNewValue.TabIndex = 3;
				this.tbxNewValue.Text = "";
				// 
				// StringAddRemoveSingleBoxPanel
				// 
				this.ClientSize = new System.Drawing.Size(400, 300);
				this.Controls.Add(this.tbxNewValue);
				this.Controls.Add(this.btnRemove);
				this.Controls.Add(this.btnAdd);
				this.Controls.Add(this.lbxValues);
				this.Controls.Add(this.lblTitle);
				this.Name = "StringAddRemoveSingleBoxPanel";
				this.ResumeLayout(false);

			}

		#endregion
		//-------------------------------------------------------------
		#region List Change Event
		//-------------------------------------------------------------


			ListChangedEventHandler m_onListChanged = null;


			/// <summary>
			/// Event for knowing when the list has been changed.
			/// </summary>
			public event ListChangedEventHandler ListChanged
			{
				// Handlers are kept in m_onListChanged and called only by the Add and Remove click
				// handlers.
				add { m_onListChanged += value; }
				remove { m_onListChanged -= value; }
			}


		#endregion
		//-------------------------------------------------------------
		#region Constructors/Destructors
		//-------------------------------------------------------------


			/// <summary>
			/// Construcotr.
			/// </summary>
			public StringAddRemoveSingleBoxPanel()
			{
				InitializeComponent();
			}


		#endregion
		//-------------------------------------------------------------
		#region Properties
		//-------------------------------------------------------------


			/// <summary>
			/// Set/Get the title showing at the top of the panel.
			/// </summary>
			public string Title
			{
				get
				{
					return this.lblTitle.Text;
				}
				set
				{
					this.lblTitle.Text = value;
				}
			}


			/// <summary>
			/// Strings in the list.
			/// </summary>
			public string[] SelectedStrings
			{
				get
				{
					return ListBoxHelper.GetItemStrings( this.lbxValues );
				}
				set
				{
					// Replacing the items here does not raise ListChanged.
					ListBoxHelper.SetItems( this.lbxValues, value );
				}
			}


			/// <summary>
			/// True to convert strings to upper case in control.
			/// </summary>
			public bool UpperCaseValues
			{
				get
				{
					return m_upperCase;
				}
				set
				{
					m_upperCase = value;
				}
			}


		#endregion
		//-------------------------------------------------------------
		#region Method Overrides
		//-------------------------------------------------------------


		protected override void OnCreateControl()
		{
			base.OnCreateControl ();

			// we don't want to resize it manually every time, so sizing it
			// to fit its child controls here
			this.Width = ControlHelper.GetWidthFromChildControls( this );
			// The size is computed once, when the control is created, from the child layout set in
			// InitializeComponent.
			this.Height = ControlHelper.GetHeightFromChildControls( this );
		}


		#endregion
		//-------------------------------------------------------------
		#region Event Handlers
		//-------------------------------------------------------------


			private void btnAdd_Click( object sender, System.EventArgs e )
			{
				string newValue = this.tbxNewValue.Text;

				if ( !Common.Util.HelperClassBase.EmptyString( newValue ) )
				{
					if ( m_upperCase )
					{
						newValue = newValue.ToUpper();
					}

					// Runs after upper-casing, so an override receives the converted text, and the
					// duplicate check sees what the override returns.
					newValue = GetActualValueToAdd( newValue );

					// don't add if it already exists
					if ( !ListBoxHelper.ItemStringExists( lbxValues, newValue ) )
					{
						// The text box is not cleared, so clicking Add twice with "abc" adds one
						// item and raises ListChanged once; the second click finds the duplicate
						// and does nothing.
						ListBoxHelper.AddItems( lbxValues, new object[] { newValue } );

						if ( m_onListChanged != null )
						{
							m_onListChanged( this, EventArgs.Empty );
						}
					}
				}
			}


			/// <summary>
			/// Override point for subclasses; by default the value goes into the list unchanged.
			/// </summary>
			protected virtual string GetActualValueToAdd( string valueInControl )
			{
				return valueInControl;
			}


			private void btnRemove_Click( object sender, System.EventArgs e )
			{
				object selObject = this.lbxValues.SelectedItem;

				// When nothing is selected, clicking Remove changes nothing and raises no event.
				if ( selObject != null )
				{
					this.lbxValues.Items.Remove( selObject );

					if ( m_onListChanged != null )
					{
						m_onListChanged( this, EventArgs.Empty );
					}
				}
			}


		#endregion
	}
}
