using Common.Logging;
using Common.Config.Items;
using System.Windows.Forms;


namespace CommonWin.Controls.PlugInPanels
{
	/// <summary>
	/// This class represents a configured plugin panel
	/// </summary>
	public class ConfiguredPlugInPanel : PlugInPanel
	{
		#region Construction and Destruction

		/// <summary>
		/// Creates a ConfiguredPlugInPanel
		/// </summary>
		public ConfiguredPlugInPanel(object identifier, ConfigurationItemSet items) : base(identifier)
		{
			// The set is kept by reference, so values written through this panel land in the
			// caller's set.
			m_configItems = items;
			InitializeComponent();
        }

        /// <summary>
        /// Creates a ConfiguredPlugInPanel with an identifier and configuration items
        /// </summary>
        public ConfiguredPlugInPanel(object identifier, ConfigurationItem[] items) : base(identifier)
        {
            // The array is wrapped in a new set owned by this panel.
            m_configItems = new ConfigurationItemSet(items);
            InitializeComponent();
        }

        /// <summary>
        /// Creates a ConfiguredPlugInPanel with no known identifier
        /// </summary>
        public ConfiguredPlugInPanel(ConfigurationItemSet items) : base()
        {
            m_configItems = items;
            InitializeComponent();
        }

        /// <summary>
        /// Creates a ConfiguredPlugInPanel with no known identifier
        /// </summary>
        public ConfiguredPlugInPanel(ConfigurationItem[] items) : base()
        {
            m_configItems = new ConfigurationItemSet(items);
            InitializeComponent();
        }

        /// <summary>
        /// Creates a ConfiguredPlugInPanel with an identifier but no configuration set
        /// </summary>
        public ConfiguredPlugInPanel(object identifier) : base(identifier)
        {
            // m_configItems stays null here, so the Get methods return null and the Set methods do
            // nothing.
            InitializeComponent();
        }

        /// <summary>
        /// Creates a ConfiguredPlugInPanel with no identifier and no configuration set
        /// </summary>
        public ConfiguredPlugInPanel() : base()
        {
            InitializeComponent();
        }
        #endregion


		#region Attributes

		// Configuration items associated with plugin
		private ConfigurationItemSet			m_configItems;

		#endregion


		#region Methods

		/// <summary>
		/// Gets the configured item
		/// </summary>
		/// <param name="name"></param>
		/// <returns></returns>
		protected string GetConfigItemValue(string name)
		{
            // Stays null when name is null or the panel has no item set.
            string result = null;

            Logs.Dbg.Log(name, this, "GetConfigItemValue", "No name provided");
            if (name != null)
            {
                Logs.Dbg.Log(m_configItems, this, "GetConfigItemValue", "No ConfigurationItemSet available for " + name);
                if (m_configItems != null)
                {
                    result = m_configItems.GetValue(name);
                }
            }
            return result;
		}

		/// <summary>
		/// Gets the configured items
		/// </summary>
		/// <param name="name"></param>
		/// <returns></returns>
		protected string[] GetConfigItemValues(string name)
		{
            // Stays null when name is null or the panel has no item set.
            string[] result = null;

            Logs.Dbg.Log(name, this, "GetConfigItemValues", "No name provided");
            if (name != null)
            {
                Logs.Dbg.Log(m_configItems, this, "GetConfigItemValues", "No ConfigurationItemSet available for " + name);
                if (m_configItems != null)
                {
                    result = m_configItems.GetValues(name);
                }
            }
            return result;
		}

        /// <summary>
        /// Sets the configured item
        /// </summary>
        /// <param name="name"></param>
        /// <param name="val"></param>
        protected void SetConfigValue(string name, string val)
        {
            // Nothing is stored when name is null or there is no item set. A null val is passed on
            // as it is.
            Logs.Dbg.Log(name, this, "SetConfigValue", "No name provided");
            if (name != null)
            {
                Logs.Dbg.Log(m_configItems, this, "SetConfigValue", "No ConfigurationItemSet available for " + name);
                if (m_configItems != null)
                {
                    m_configItems.SetValue(name, val);
                }
            }
        }

        /// <summary>
        /// Sets the configured items
        /// </summary>
        /// <param name="name"></param>
        /// <param name="vals"></param>
        protected void SetConfigValues(string name, string[] vals)
        {
            // Nothing is stored when name is null or there is no item set. A null vals is passed
            // on as it is.
            Logs.Dbg.Log(name, this, "SetConfigValues", "No name provided");
            if (name != null)
            {
                Logs.Dbg.Log(m_configItems, this, "SetConfigValues", "No ConfigurationItemSet available for " + name);
                if (m_configItems != null)
                {
                    m_configItems.SetValues(name, vals);
                }
            }
        }

		#endregion


		#region ConfigurationProcessorPresenter Methods

		/// <summary>
		/// Gets the configuration item set
		/// </summary>
		/// <returns></returns>
		public ConfigurationItemSet GetConfigItemSet()
		{
            // Null for panels built without configuration items.
            return m_configItems;
        }

		/// <summary>
		/// Pre-loads all of the items in the configuration set
		/// </summary>
		public virtual void PreLoadAllConfigValues()
		{
			ConfigurationItemSet itemSet = GetConfigItemSet();
			// Skipped when the panel has no item set, so this is a no-op there.
			if (itemSet != null)
			{
				itemSet.PreLoadAllValues();
			}
        }
        #endregion


		#region Component Designer generated code
		/// <summary>
		/// Initializes the component contents
		/// </summary>
		private void InitializeComponent()
		{
			this.SuspendLayout();

			// 
			// ConfiguredPlugInPanel
			// 
			AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
			AutoScroll = true;
			ForeColor = System.Drawing.SystemColors.ControlText;
			Name = "ConfiguredPlugInPanel";
			Size = new System.Drawing.Size(345, 364);

			this.ResumeLayout(false);
		}

		#endregion
    }
}
