/*
 * Keeps a form's visibility, position and size as named values in the DescriptorBase store. When a
 * form is associated, each property setter also applies its value to that form at once. Configure
 * copies the stored values onto any given form. SetValuesFrom reads a form back through the same
 * setters, so it also updates the associated form.
 */
using Common.Util;
using Common.Descriptors;
using Common.Logging;

namespace CommonWin.Descriptors
{
	public class FormStateDescriptor : DescriptorBase
	{
		#region Constants
		/// <summary>
		/// Key names under which the values are stored with SetValue and read back with
		/// GetBoolValue and GetIntValue.
		/// </summary>
		private     const string            VISIBLE                 = "Visible";
		private     const string            TOP                     = "Top";
		private     const string            LEFT                    = "Left";
		private     const string            WIDTH                   = "Width";
		private     const string            HEIGHT                  = "Height";
		#endregion

		#region Data items
		/// <summary>
		/// May stay null, in which case the setters only update the stored values.
		/// </summary>
		private     System.Windows.Forms.Form   m_forForm       = null;
		#endregion

		#region ctor, dtor
		public FormStateDescriptor()
		{
		}

		public FormStateDescriptor(System.Windows.Forms.Form forForm)
		{
			m_forForm = forForm;
		}
		#endregion

		#region Public properties
		public System.Windows.Forms.Form AssociatedForm
		{
			set { m_forForm         = value; }
			get { return m_forForm; }
		}

		public bool Visible
		{
			set 
			{ 
				SetValue(VISIBLE, value);
				if (null != m_forForm)
					m_forForm.Visible = value;
			}
			get 
			{ 
				return GetBoolValue(VISIBLE); 
			}
		}

		public int Top
		{
			set 
			{ 
				SetValue(TOP, value);
				if (null != m_forForm)
					m_forForm.Top = value;
			}
			get 
			{ 
				return GetIntValue(TOP); 
			}
		}

		public int Left
		{
			set 
			{ 
				SetValue(LEFT, value);
				if (null != m_forForm)
					m_forForm.Left = value;
			}
			get 
			{ 
				return GetIntValue(LEFT); 
			}
		}

		public int Width
		{
			set 
			{ 
				SetValue(WIDTH, value);
				if (null != m_forForm)
					m_forForm.Width = value;
			}
			get 
			{ 
				return GetIntValue(WIDTH); 
			}
		}

		public int Height
		{
			set 
			{ 
				SetValue(HEIGHT, value);
				if (null != m_forForm)
					m_forForm.Height = value;
			}
			get 
			{ 
				return GetIntValue(HEIGHT); 
			}
		}
		#endregion

		#region Configuring properties and values
		/// <summary>
		/// Visible is applied before Top, Left, Width and Height; a null form is logged and
		/// ignored.
		/// </summary>
		public virtual void Configure(System.Windows.Forms.Form theForm)
		{
			Common.Logging.Logs.Dbg.Log(theForm, this, "Configure", "No form provided");

			if (null != theForm)
			{
				theForm.Visible		= Visible;
				theForm.Top			= Top;
				theForm.Left		= Left;
				theForm.Width		= Width;
				theForm.Height		= Height;
			}
		}

        /// <summary>
        /// Uses the property setters, so an associated form, if one is set, receives these values
        /// too, even when it is not theForm.
        /// </summary>
        public virtual void SetValuesFrom(System.Windows.Forms.Form theForm)
        {
            Common.Logging.Logs.Dbg.Log(theForm, this, "SetValuesFrom", "No form provided");

            if (null != theForm)
            {
                Visible = theForm.Visible;
                Top = theForm.Top;
                Left = theForm.Left;
                Width = theForm.Width;
                Height = theForm.Height;
            }
        }
		#endregion
	}
}
