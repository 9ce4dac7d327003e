namespace CommonWin.Forms.MultiPaneForms.ChildForms.NavigationPanes
{
	using System;
	using System.ComponentModel;
	using System.Drawing;
	using System.Windows.Forms;

	using Common.Logging;

	using CommonWin.Forms;
	using CommonWin.Forms.MultiPaneForms.MultiPaneSets;
	using CommonWin.Forms.MultiPaneForms.ParentForms;

	/// <summary>
	/// The base class for a navigation pane.
	/// </summary>
	public class NavigationPaneBase : ChildMultiPaneFormBase
	{
		/// <summary>
		/// The container for the forms in this class.
		/// </summary>
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// The <see cref="NavigationPaneAutoLoadType"/>-compliant autoload type.
		/// </summary>
		private NavigationPaneAutoLoadType m_autoLoadType;

		/// <summary>
		/// Disposes of the resources (other than memory) used by the 
		/// <see cref="NavigationPaneBase" />.
		/// </summary>
		/// <param name="disposing">
		/// true to release both managed and unmanaged resources; 
		/// false to release only unmanaged resources.
		/// </param>
		protected override void Dispose( bool disposing )
		{
			if ( disposing && components != null )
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
			// 
			// NavigationPaneBase
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF( 8F, 16F );
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size( 292, 260 );
			this.Name = "NavigationPaneBase";
			this.Text = "NavigationPaneBase";
			this.Load += new System.EventHandler( this.OnLoad );
			this.ResumeLayout( false );

		}
		#endregion

		/// <summary>
		/// Creates a NavigationPaneBase.
		/// </summary>
		public NavigationPaneBase()
		{
			// InitializeComponent wires Load to OnLoad, so the selections are built when the form
			// first loads.
			InitializeComponent();
		}

		/// <summary>
		/// Creates a NavigationPaneBase with the specified autoload type.
		/// </summary>
		public NavigationPaneBase( NavigationPaneAutoLoadType autoLoadType )
		{
			InitializeComponent();
			// Assigns the field directly, bypassing any override of SetAutoLoadType.
			m_autoLoadType = autoLoadType;
		}

		/// <summary>
		/// The <see cref="NavigationPaneAutoLoadType"/> autoload type.
		/// </summary>
		public NavigationPaneAutoLoadType AutoLoadType
		{
			// Routed through virtual methods so derived classes can replace them. BuildSelections
			// reads m_autoLoadType directly, so an override of GetAutoLoadType does not change
			// which selections are built.
			get { return this.GetAutoLoadType(); }
			set { this.SetAutoLoadType( value ); }
		}

		/// <summary>
		/// Sets the selection by the tag value specified.
		/// </summary>
		/// <param name="tagValue">
		/// The tag value to select by.  May be null.
		/// </param>
		public virtual void SetSelectionByTagValue( object tagValue )
		{
			// The base only logs. Derived panes must override this for it to have any effect.
			Logs.Dbg.LogNotImplemented( this, "SetSelectionByTagValue");
		}

		/// <summary>
		/// Clears all the selection items.
		/// </summary>
		public virtual void ClearSelections()
		{
			Logs.Dbg.LogNotImplemented( this, "ClearSelections");
		}

		/// <summary>
		/// Protected function for placing a selection item based
		/// upon the navigated item based upon the type of list
		/// control being used.  Implemented by derived classes.
		/// </summary>
		/// <param name="node">
		/// In N-tier containers, the node that would contain this node.
		/// </param>
		/// <param name="index">
		/// The index at which to insert the <see cref="IMultiPaneEntity"/>.
		/// </param>
		/// <param name="navigatedItem">
		/// The <see cref="IMultiPaneEntity"/> to insert.
		/// Note that the object could be a selectable navigated item,
		/// a parent pane (<see cref="MultiPaneSetBase"/>),
		/// or a <see cref="ChildMultiPaneFormBase"/>.
		/// </param>
		protected virtual void InsertSelectionControlAt(
			object node, int index, IMultiPaneEntity navigatedItem )
		{
			// Every path that adds a selection ends here. A derived class that does not override
			// this shows nothing.
			Logs.Dbg.LogNotImplemented( this, "InsertSelectionControlAt");
		}

		/// <summary>
		/// The special routine to handle the Load event from the <see cref="Form"/>.
		/// </summary>
		/// <param name="sender">
		/// The originating <see cref="Form"/> for the Load event.
		/// </param>
		/// <param name="e">
		/// The <see cref="EventArgs"/> for the event.
		/// </param>
		private void OnLoad( object sender, System.EventArgs e)
		{
			this.BuildSelections();
		}

		/// <summary>
		/// Adds a set of navigated items to the list at the end.
		/// </summary>
		/// <param name="items">
		/// An array of paired <see cref="IMultiPaneEntity"/> objects to add.
		/// </param>
		public virtual void AddNavigatedItems( IMultiPaneEntity[] items )
		{
			// -1 means every item is appended, in array order.
			AddNavigatedItems( -1, items );
		}

		/// <summary>
		/// Adds a set of navigated items to the list.
		/// </summary>
		/// <param name="index">
		/// The index at which to insert the items.
		/// A negative number means to insert them at the end.
		/// </param>
		/// <param name="items">
		/// An array of paired <see cref="IMultiPaneEntity"/> objects to add.
		/// </param>
		public virtual void AddNavigatedItems( int index, IMultiPaneEntity[] items )
		{
			if ( items != null )
			{
				int iLen = items.Length;
				for ( int i = 0; i < iLen; i++ )
				{
					IMultiPaneEntity navigatedItem = items[ i ];
					Logs.Dbg.Log( navigatedItem, this, "AddNavigatedItems",
						"No item at " + i );

					if ( navigatedItem != null )
					{
						// Null entries are skipped without advancing the index.
						AddNavigatedItem( index, navigatedItem );
						// Move the next ones down in the line.
						if ( index >= 0 )
						{
							// Keeps the array order when inserting. For example, items A and B at
							// index 2 land at 2 and 3. A negative index stays negative, so every
							// item is appended.
							index += 1;
						}
					}
				}
			}
			else
			{
				Logs.Dbg.Log( this, "AddNavigatedItems", "No items provided" );
			}
		}

		/// <summary>
		/// Adds the navigated item to the end of the list.
		/// </summary>
		/// <param name="item">
		/// The <see cref="IMultiPaneEntity"/> to add.
		/// </param>
		public virtual void AddNavigatedItem( IMultiPaneEntity item )
		{
			AddNavigatedItem( -1, item );
		}

		/// <summary>
		/// Adds the navigated item to the list at the specified index.
		/// </summary>
		/// <param name="index">
		/// The index at which to insert the navigated pane in the list.
		/// A negative index means to insert at the end of the list.
		/// </param>
		/// <param name="item">
		/// The <see cref="IMultiPaneEntity"/> to add.
		/// </param>
		public virtual void AddNavigatedItem( int index, IMultiPaneEntity item )
		{
			Logs.Dbg.Log( item, this, "AddNavigatedItem", "No pane provided" );
			// Items hidden from navigation controls are neither shown nor added to their parents.
			if ( item != null && item.ShowInNavigationControls() )
			{
				InsertSelectionControlAt( null, index, item );
				AddNavigatedItemToParentsIfNotPresent( item );
			}
		}

		/// <summary>
		/// Protected function to add the navigated item to the
		/// parent list if not already in it.
		/// </summary>
		/// <param name="navigatedItem">
		/// The <see cref="IMultiPaneEntity"/> that needs to be in that list.
		/// </param>
		protected virtual void AddNavigatedItemToParentsIfNotPresent
			(
			IMultiPaneEntity navigatedItem
			)
		{
			Logs.Dbg.Log( navigatedItem, this,
				"AddNavigatedItemToParentsIfNotPresent",
				"No navigated item provided" );
			if ( navigatedItem != null )
			{
				// Only child panes and pane sets are registered with a parent. Any other entity is
				// only displayed. The Has checks keep an entity from being added twice.
				if ( navigatedItem is ChildMultiPaneFormBase )
				{
					ChildMultiPaneFormBase pane = ( ChildMultiPaneFormBase ) navigatedItem;
					MultiPaneSetBase parentPaneSet = GetParentPaneSet();
					Logs.Dbg.Log( parentPaneSet, this, "AddNavigatedItemToParentsIfNotPresent",
						"No parent pane set found" );
					if ( parentPaneSet != null )
					{
						if ( !parentPaneSet.Has( pane ) )
						{
							parentPaneSet.AddNavigatedPane( pane );
						}
					}
				}
				else if ( navigatedItem is MultiPaneSetBase )
				{
					MultiPaneSetBase paneSet = ( MultiPaneSetBase ) navigatedItem;
					ParentMultiPaneFormBase parentForm = GetParentForm();
					Logs.Dbg.Log( parentForm, this, "AddNavigatedItemToParentsIfNotPresent",
						"No parent form found" );
					if ( parentForm != null )
					{
						if ( !parentForm.Has( paneSet ) )
						{
							parentForm.Add( paneSet );
						}
					}
				}
			}
		}

		/// <summary>
		/// The <see cref="NavigationPaneAutoLoadType"/> autoload type.
		/// </summary>
		/// <returns>
		/// Gets the <see cref="NavigationPaneAutoLoadType"/> autoload type.
		/// </returns>
		public virtual NavigationPaneAutoLoadType GetAutoLoadType()
		{
			return m_autoLoadType;
		}

		/// <summary>
		/// The <see cref="NavigationPaneAutoLoadType"/> autoload type.
		/// </summary>
		/// <param name="autoLoadType">
		/// The <see cref="NavigationPaneAutoLoadType"/> autoload type to set.
		/// </param>
		public virtual void SetAutoLoadType( NavigationPaneAutoLoadType autoLoadType )
		{
			m_autoLoadType = autoLoadType;
		}

		/// <summary>
		/// Updates the selections in the list.
		/// </summary>
		public virtual void UpdateSelections()
		{
			// A rebuild is safe because every loading case clears the existing selections first.
			this.BuildSelections();
		}

		/// <summary>
		/// Builds the <see cref="NavigationPaneBase"/> based upon the
		/// <see cref="NavigationPaneAutoLoadType"/> controlling it.
		/// </summary>
		protected virtual void BuildSelections()
		{
			switch ( this.m_autoLoadType )
			{
				case NavigationPaneAutoLoadType.NavigatedPanes:
					// Each loading case clears first, so a rebuild does not duplicate entries.
					// None does not clear, so any existing selections are kept.
					this.ClearSelections();
					AddSelectionsFromNavigatedPanes();
					break;

				case NavigationPaneAutoLoadType.NavigatedPaneSets:
					this.ClearSelections();
					AddSelectionsFromNavigatedPaneSets();
					break;

				// Both helpers append, so the order of the calls sets the display order.
				case NavigationPaneAutoLoadType.NavigatedPaneSetsThenNavigatedPanes:
					this.ClearSelections();
					AddSelectionsFromNavigatedPaneSets();
					AddSelectionsFromNavigatedPanes();
					break;
				
				case NavigationPaneAutoLoadType.NavigatedPanesThenNavigatedPaneSets:
					this.ClearSelections();
					AddSelectionsFromNavigatedPanes();
					AddSelectionsFromNavigatedPaneSets();
					break;

				case NavigationPaneAutoLoadType.None:
					break;

				default:
					Logs.Dbg.Log( this, "BuildSelections", "Unknown autoload type: "
						+ this.m_autoLoadType.ToString() );
					break;
			}
		}

		/// <summary>
		/// Adds the selections from the navigated panes.
		/// </summary>
		protected virtual void AddSelectionsFromNavigatedPanes()
		{
			ChildMultiPaneFormBase[] panes = GetNavigatedPanes();
			if ( panes != null )
			{
				int iLen = panes.Length;
				for ( int i = 0; i < iLen; i++ )
				{
					ChildMultiPaneFormBase pane = panes[ i ];
					Logs.Dbg.Log( pane, this, "AddSelectionsFromNavigatedPanes",
						"No pane at " + i );

					if ( pane != null )
					{
						// AddNavigatedItem also skips hidden panes and registers each pane with
						// the parent pane set if it is missing.
						this.AddNavigatedItem( pane );
					}
				}
			}
		}

		/// <summary>
		/// Adds the navigated panesets as controls to the navigation panes.
		/// </summary>
		protected virtual void AddSelectionsFromNavigatedPaneSets()
		{
			ParentMultiPaneFormBase parentForm = this.GetParentForm();
			Logs.Dbg.Log( parentForm, this, "AddSelectionsFromNavigatedPaneSets",
				"No parent form found" );
			if ( parentForm != null )
			{
				MultiPaneSetBaseCollection paneSets
					= parentForm.PaneSets();
				Logs.Dbg.Log( paneSets, this, "AddSelectionsFromNavigatedPaneSets",
					"No pane sets loaded into parent form" );
				if ( paneSets != null )
				{
					// Assumes the collection holds no null entries.
					foreach ( MultiPaneSetBase paneSet in paneSets )
					{
						if ( paneSet.ShowInNavigationControls() )
						{
							// Pane sets come from the parent form, so they are inserted directly
							// without registering them again. -1 appends each one.
							this.InsertSelectionControlAt( null, -1, paneSet );
						}
					}
				}
			}
		}

		/// <summary>
		/// Wraps the InsertSelectionControlAt function so it goes
		/// to the derived class.
		/// </summary>
		/// <param name="index">
		/// The index at which to insert the item.
		/// </param>
		/// <param name="navigatedPane">
		/// The navigated pane to insert.
		/// </param>
		public virtual void InsertNavigatedPane( int index, ChildMultiPaneFormBase navigatedPane )
		{
			// Unlike AddNavigatedItem, this skips the ShowInNavigationControls check and does not
			// register the pane with its parent.
			this.InsertSelectionControlAt( null, index, navigatedPane );
		}

		/// <summary>
		/// Wraps the InsertSelectionControlAt function so it goes
		/// to the derived class.
		/// </summary>
		/// <param name="index">
		/// The index at which to insert the item.
		/// </param>
		/// <param name="navigatedPaneSet">
		/// The navigated pane set to insert.
		/// </param>
		public virtual void InsertNavigatedPane( int index, MultiPaneSetBase navigatedPaneSet )
		{
			this.InsertSelectionControlAt( null, index, navigatedPaneSet );
		}
	}
}
