using System;

using CommonWin.Util;

using Common.Logging;
using Common.Util;

namespace CommonWin.Controls.Standard.PickerControls
{
	/// <summary>
	/// Picker control to help with enumerations.
	/// </summary>
	public class EnumPickerBase : ComboBoxBase
	{
		private Type m_typeOfEnum;

		//-------------------------------------------------------------
		#region Constructors/Destructors
		//-------------------------------------------------------------

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="typeOfEnum">Enum type to load into the control.</param>
		protected EnumPickerBase( Type typeOfEnum ) : base()
		{
			InitializeComponent();

			Logs.Dbg.Log( typeOfEnum, this, "Constructor", "No enum type provided" );

			m_typeOfEnum = typeOfEnum;
			DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;

			// SetValuesIntoControl is virtual and runs here inside the base constructor, so an
			// override runs before the subclass constructor body.
			SetValuesIntoControl();
		}


		/// <summary>
		/// Constructor.
		/// </summary>
		protected EnumPickerBase() : base()
		{
			InitializeComponent();
			DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;

			// This constructor leaves the enum type unset.
			SetValuesIntoControl();
		}


		#endregion
		//-------------------------------------------------------------
		#region Properties
		//-------------------------------------------------------------


		/// <summary>
		/// Get the Enum value selected.
		/// </summary>
		public object EnumSelected
		{
			get
			{
				// The items are the enum values themselves, and their ToString gives the name
				// looked up here.
				string valueName = ComboBoxHelper.GetSelectedObject( this ).ToString();

				return EnumHelper.GetValueFromName( m_typeOfEnum, valueName );
			}
		}


		/// <summary>
		/// Get the name of the enum value that was selected.
		/// </summary>
		public string NameOfEnumSelected
		{
			get
			{
				string name = null;
				object sel = this.EnumSelected;

				if ( sel != null )
				{
					name = sel.ToString();
				}

				return name;
			}
		}


		/// <summary>
		/// Gets the item values from the enumeration.
		/// </summary>
		public Array ItemValues
		{
			// Recomputed on every read; SetValuesIntoControl reads it twice.
			get { return EnumHelper.GetValues( m_typeOfEnum ); }
		}

		#endregion
		//-------------------------------------------------------------
		#region Initialization
		//-------------------------------------------------------------


		/// <summary>
		/// Initialize properties and events.
		/// </summary>
		private void InitializeComponent()
		{
			this.SuspendLayout();

			this.ResumeLayout( false );
		}


		protected override void OnCreateControl()
		{
			base.OnCreateControl ();

			// Reload only when empty, so items added or removed before creation are kept.
			if ( base.Items.Count == 0 )
			{
				SetValuesIntoControl();
			}
			
			if ( this.SelectedIndex < 0 && base.Items.Count > 0 )
			{
				// Start on the first value so EnumSelected has a selection once the control is
				// shown.
				this.SelectedIndex = 0;
			}
		}


		protected virtual void SetValuesIntoControl()
		{
			// clear out any current values
			Items.Clear();

			// if we have any values then load them
			if ( ItemValues != null )
			{
				// add enum values to box
				foreach ( object name in ItemValues )
				{
					Items.Add( name );
				}
			}
		}

		#endregion
	}
}
