using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using Common.Util;
using Common.Logging;
using Common.BaseClasses;
using CommonWin.ColorSets;
using CommonWin.Util;
using CommonWin.Forms;

namespace CommonWin.Controls.Standard
{
	/// <summary>
	/// This is a standard UserControl base. All UserControls should extend from this class.
	/// This class provides visual mode management.
	/// </summary>
	public class UserControlBase : System.Windows.Forms.UserControl, IControlBase, IVisualModeUser, IDumpInterface
	{
		#region Class members
		/// <summary>
		/// The size of the area just inside a control edge that is considered the 'edge', for detection purposes
		/// </summary>
		private static Size RECOGNITION_GAP		= new Size(5, 5);
		#endregion
		#region Attribute member declarations
		/// <summary>
		/// A colorset standard for this control to implement, which are defined in ControlColors
		/// </summary>
		private ColorSetType	m_colorSetType		= ColorSetType.Default;
		#endregion
        /// <summary>
        /// Basic constructor
        /// </summary>
		public UserControlBase()
			: base()
		{
			// The designer container is created before the ParentChanged hook is attached, so it
			// exists before any parent notification arrives.
			InitializeComponent();

            // we never know when this notification will come
			this.ParentChanged += new EventHandler(OnParentChanged);
		}
        /// <summary>
        /// Called when the control is created. Update the visual state with the known visual mode.
        /// </summary>
		protected override void OnCreateControl()
		{
			// The base call comes first, so the control is fully created before the helper updates
			// its visual state.
			base.OnCreateControl();

			ControlHelper.OnControlCreated(this);
		}
        /// <summary>
        /// Gets the parent form for this control
        /// </summary>
        protected virtual Form GetParentForm()
        {
            return FormHelper.GetParentForm( this );
        }
        /// <summary>
        /// Gets the parent FormBase object for this control
        /// </summary>
        protected virtual FormBase GetParentFormBase()
        {
            return FormHelper.GetParentFormBase( this );
        }
		#region IDumpInterface Implementation

		/// <summary>
		/// Returns a dump string of the internal state of this object.
		/// </summary>
		/// <returns>
		/// <c>String</c> dump of the internal state of this object.
		/// </returns>
		public virtual string Dump()
		{
			return Dump(new Indentation(), "");
		}

		/// <summary>
		/// Returns a dump string of the internal state of this object.
		/// </summary>
		/// <param name="indenter">
		/// The <see cref="Indentation"/> used to indent this dump string.
		/// </param>
		/// <param name="prefix">
		/// The <c>string</c> prefix to prepend to each dump line.
		/// </param>
		/// <returns>
		/// <c>String</c> dump of the internal state of this object.
		/// </returns>
		public virtual string Dump(Indentation indenter, string prefix)
		{
			// basic dump of this object
			string s = LoggingHelper.BasicDumpWithName(indenter, this, prefix) + Environment.NewLine;
			// Indent and UnIndent must stay paired, because the indenter belongs to the caller and
			// is reused for later lines of an enclosing dump.
			indenter.Indent();
			s += LoggingHelper.Dump(indenter, this.Visible, "Visible");
			indenter.UnIndent();

			return s;
		}

		#endregion
		#region IVisualModeUser Implementation

		/// <summary>
		/// Handles a notification that the visual state of the parent has changed
		/// </summary>
		public void OnVisualModeOfParentChanged()
		{
			// Form contains our visual mode. Let's notify it
            ControlHelper.OnVisualModeOfParentChanged(GetParentFormBase(), this);
		}

		/// <summary>
		/// Gets the natural name of this object, rather than leave it to a Dump()
		/// </summary>
		/// <returns>String name of this object</returns>
		public string GetName()
		{
			return this.Name;
		}

		/// <summary>
		/// Sets this control into the appropriate visual mode
		/// </summary>
		/// <param name="mode">The new visual mode</param>
		public void SetVisualMode(VisualMode mode)
		{
			// EDIT means visible and enabled, VIEW means visible but disabled, and INVISIBLE turns
			// both off.
			switch (mode)
			{
				case VisualMode.EDIT:
				{
					this.Visible = true;
					this.Enabled = true;
					break;
				}
				case VisualMode.INVISIBLE:
				{
					// no rights, so invisible
					this.Visible = false;
					this.Enabled = false;
					break;
				}
				case VisualMode.VIEW:
				{
					// read-only
					this.Visible = true;
					this.Enabled = false;
					break;
				}
				default:
				{
					// An unknown mode is only logged, so Visible and Enabled keep their previous
					// values.
					Logs.Dbg.Log(this, "SetVisualMode", "Unknown visual mode: " + mode.ToString());
                    break;
				}
			}
		}

		/// <summary>
		/// Sets the naturally named portion of this object
		/// </summary>
		/// <param name="name"></param>
		public void SetName(string name)
		{
			this.Name = name;
		}

		#endregion
		/// <summary>
		/// Gets whether or not the given object is considered 'empty'
		/// </summary>
		/// <param name="obj">
		/// The <c>object</c> under test.
		/// </param>
		/// <returns>
		/// <c>true</c> if the object is 'empty'
		/// </returns>
		protected bool EmptyObject(object obj)
		{
			return HelperClassBase.EmptyObject(obj);
		}
		/// <summary>
		/// Gets a guaranteed new instance of the given string
		/// </summary>
		/// <returns>
		/// The new <c>string</c> instance.
		/// </returns>
		/// <remarks>
		/// This ensures that any string value returned from the class is detached from its internal instance.
		/// </remarks>
		protected string NewString(string s)
		{
			return HelperClassBase.NewString(s);
		}
		#region Control event handlers
		/// <summary>
		/// Handles the parent changing notification
		/// </summary>
		/// <param name="sender">The <c>object</c> sending this event</param>
		/// <param name="e">The <c>EventArgs</c> of this event</param>
		private void OnParentChanged(object sender, EventArgs e)
		{
			// This runs on every reparenting, so a control moved to another form asks again for
			// that form's visual mode.
			OnVisualModeOfParentChanged();
		}
		#endregion
		#region IControlBase Implementation

		/// <summary>
		/// Determines which edge, if any, contains the given position.
		/// </summary>
		/// <param name="position">
		/// The <see cref="Point"/> position relative to this control.
		/// </param>
		/// <returns>
		/// The <see cref="ControlEdge"/> edge that contains this position, else <c>ControlEdge.None</c>
		/// </returns>
		/// <remarks>
		/// Looks a small distance inside each edge of the control to determine if it matches.
		/// </remarks>
		protected ControlEdge GetEdgeForPosition(Point position)
		{
			// RECOGNITION_GAP is static, so every instance uses the same 5 by 5 pixel edge band.
			return ControlHelper.GetEdgeForPosition(this, position, RECOGNITION_GAP);
		}

		/// <summary>
		/// Gets or sets the color set type for this control
		/// </summary>
		public CommonWin.ColorSets.ColorSetType ColorSetType
		{
			get
			{
				return m_colorSetType;
			}
			set
			{
                // The field is stored before the colors are applied, so the helper sees the new
                // type. Assigning the same value still reapplies the colors.
                m_colorSetType = value;
				ControlHelper.SetControlColors(this);
			}
		}

		/// <summary>
		/// Accesses the current colorset type
		/// </summary>
		public ColorSetType GetColorSetType()
		{
			return m_colorSetType;
		}

		#endregion

		#region Component Designer generated code
		/// <summary>
		/// Required field for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Managed members are released only on explicit disposal, not on the finalizer path.
			if( disposing && components != null )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();

			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
		}
		#endregion
	}
}
