using System.Windows.Forms;

using Common.Util;
using CommonWin.Controls.Standard;
using CommonWin.Util;

namespace CommonWin.Controls
{
	/// <summary>
	/// Summary description for NameConfigurationSetComboBox.
	/// </summary>
	public class NameConfigurationSetComboBox : ComboBoxBase
	{
		private Common.Config.NamedConfigurationSet	m_configs;
		private string								m_rootPath;
		private Common.Config.ConfigurationBase	m_masterConfiguration;

		/// <summary>
		/// Stays true until OnCreateControl builds m_configs. Setup properties take effect only
		/// while it is true; selection, add and remove work only once it is false.
		/// </summary>
		private bool m_beforeCreation = true;
		private bool m_deleteFileValueSet = false;
		/// <summary>
		/// Held here because m_configs does not exist before creation. m_deleteFileValueSet records
		/// whether a value was ever given, so the set's own default is otherwise left alone.
		/// </summary>
		private bool m_deleteFileWhenItemSetIsRemoved;

		public NameConfigurationSetComboBox()
		{
		}

		#region Properties

		/// <summary>
		/// Sets the root path of configs. This may only happen BEFORE the control has been created.
		/// If it is called after, no change will result.
		/// </summary>
		public string RootPath
		{
			set
			{
				if (m_beforeCreation)
				{
					m_rootPath	= HelperClassBase.NewString(value);
				}
				else
				{
					Common.Logging.Logs.Dbg.Log(this, "RootPath", "The RootPath may only be set BEFORE the control is created, not after");
				}
			}
		}

		/// <summary>
		/// Sets the master (parent) configuration of configs. This may only happen BEFORE the control has been created.
		/// If it is called after, no change will result.
		/// </summary>
		public Common.Config.ConfigurationBase MasterConfiguration
		{
			set
			{
				if (m_beforeCreation)
				{
					m_masterConfiguration	= value;
				}
				else
				{
					Common.Logging.Logs.Dbg.Log(this, "RootPath", "The MasterConfiguration may only be set BEFORE the control is created, not after");
				}
			}
		}

		/// <summary>
		/// Gets or sets the selected configuration. When used afte the control has been created, the
		/// combo box will be updated to match the selected configuration. The NamedConfigurationSet
		/// will automatically have the new values loaded.
		/// </summary>
		public Common.Config.NamedConfiguration SelectedConfiguration
		{
			get
			{
				Common.Config.NamedConfiguration		config		= null;

				// Before creation there is no configuration set, so null is returned.
				if (!m_beforeCreation)
				{
					config		= m_configs.SelectedConfiguration;
				}

				return config;
			}

			set
			{
				if (!m_beforeCreation)
				{
					m_configs.SelectedConfiguration	= value;

					// Reloading makes the displayed items and selection follow the set's new
					// selection.
					ReLoadItems();
				}
				else
				{
					Common.Logging.Logs.Dbg.Log(this, "SelectedConfiguration", "The SelectedConfiguration may only be set AFTER the control is created, not before");
				}
			}
		}

		/// <summary>
		/// Gets or sets the name of the selected configuration. When used afte the control has been created, the
		/// combo box will be updated to match the selected configuration. The NamedConfigurationSet
		/// will automatically have the new values loaded.
		/// </summary>
		public string SelectedConfigurationName
		{
			get
			{
				string					name		= null;

				if (!m_beforeCreation)
				{
					name		= m_configs.SelectedName;
				}

				return name;
			}

			set
			{
				if (!m_beforeCreation)
				{
					m_configs.SelectedName	= value;

					ReLoadItems();
				}
				else
				{
					Common.Logging.Logs.Dbg.Log(this, "SelectedConfigurationName", "The SelectedConfiguration may only be set AFTER the control is created, not before");
				}
			}
		}

		public bool DeleteFileWhenItemSetIsRemoved
		{
			set
			{
				if (m_beforeCreation)
				{
					m_deleteFileWhenItemSetIsRemoved	= value;
					m_deleteFileValueSet				= true;
				}
				else
				{
					// After creation the value goes straight to the configuration set instead of
					// being held.
					m_configs.DeleteFileWhenConfigurationRemoved	= value;
				}
			}
		}

		#endregion

		#region Overrides to do stuff

		protected override void OnCreateControl()
		{
			base.OnCreateControl ();

			// MasterConfiguration takes priority over RootPath; if neither was given, the default
			// constructor is used.
			if (m_masterConfiguration != null)
			{
				m_configs					= new Common.Config.NamedConfigurationSet(m_masterConfiguration);
			}
			else if (!HelperClassBase.EmptyString(m_rootPath))
			{
				m_configs	= new Common.Config.NamedConfigurationSet(m_rootPath);
			}
			else
			{
				m_configs	= new Common.Config.NamedConfigurationSet();
			}

			if (m_deleteFileValueSet)
			{
				m_configs.DeleteFileWhenConfigurationRemoved	= m_deleteFileWhenItemSetIsRemoved;
			}

			// Cleared only after m_configs is built and configured, so members that check this
			// flag never find m_configs null.
			m_beforeCreation			= false;

			ReLoadItems();
		}

		protected override void OnSelectedIndexChanged(System.EventArgs e)
		{
			base.OnSelectedIndexChanged (e);

			// Skipped before creation, while m_configs is still null, and whenever nothing is
			// selected.
			if (!m_beforeCreation && SelectedItem != null)
			{
				m_configs.SelectedName		= SelectedItem.ToString();
			}
		}

		#endregion

		#region Control loading

		/// <summary>
		/// Does the work needed to load the item set into the control.
		/// </summary>
		protected void ReLoadItems()
		{
			string						name;

			// The selected name is read first so SetItems can reselect it among the refreshed
			// names.
			name						= m_configs.SelectedName;

			ComboBoxHelper.SetItems(this, m_configs.ConfigurationNames, name);
		}

		public void AddConfiguration(string name)
		{
			Common.Logging.Logs.Dbg.Log(Common.Util.HelperClassBase.EmptyObject(name), this, "AddConfiguration", "No name provided");
			// A null or empty name is ignored, as is any call made before creation.
			if (!Common.Util.HelperClassBase.EmptyObject(name))
			{
				if (!m_beforeCreation)
				{
					m_configs.Add(name);

					ReLoadItems();
				}
				else
				{
					Common.Logging.Logs.Dbg.Log(this, "AddConfiguration", "A configuration may only be added AFTER the control is created, not before");
				}
			}
		}

		public void RemoveConfiguration(string name)
		{
			Common.Logging.Logs.Dbg.Log(Common.Util.HelperClassBase.EmptyObject(name), this, "RemoveConfiguration", "No name provided");
			if (!Common.Util.HelperClassBase.EmptyObject(name))
			{
				if (!m_beforeCreation)
				{
					m_configs.RemoveConfiguration(name);

					ReLoadItems();
				}
				else
				{
					Common.Logging.Logs.Dbg.Log(this, "RemoveConfiguration", "A configuration may only be removed AFTER the control is created, not before");
				}
			}
		}

		public void RemoveSelectedConfiguration()
		{
			if (!m_beforeCreation)
			{
				// Removes whatever SelectedConfigurationName currently returns, then reloads the
				// list.
				m_configs.RemoveConfiguration(this.SelectedConfigurationName);

				ReLoadItems();
			}
			else
			{
				Common.Logging.Logs.Dbg.Log(this, "RemoveSelectedConfiguration", "A configuration may only be removed AFTER the control is created, not before");
			}
		}

		public void RemoveConfigurationFromDisplay(string name)
		{
			// Changes only the displayed items; the configuration set still holds the
			// configuration.
			ComboBoxHelper.RemoveItemWithToStringValueOf(this, name);
		}

		public void RemoveSelectedConfigurationFromDisplay()
		{
			ComboBoxHelper.RemoveItemWithToStringValueOf(this, this.SelectedConfigurationName);
		}
		#endregion
	}
}
