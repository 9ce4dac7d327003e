using Common.BaseClasses;
using Common.Logging;
using Common.Util;

namespace CommonData.BaseClasses
{
	/// <summary>
	/// Summary for DelegatedParameterSet
	/// </summary>
	public class DelegatedParameterSet : ParameterSet
	{
		#region Class Member Declarations
		/// <summary>
		/// Each delegate is invoked on every access of Value, so results are never cached in this
		/// class.
		/// </summary>
		private ParameterValueGetter m_getter;
		private ParameterValueSetter m_setter;
		#endregion Class Member Declarations

		#region Constructors
        /// <summary>
        /// Initializes a new instance of the DelegatedParameterSet class.
        /// </summary>
        /// <param name="name">the name of the query parameter</param>
        /// <param name="getter">the method to invoke in order to realize the value of the parameter</param>
        /// <param name="setter">the method to invoke in order to set the corresponding property of the parameter</param>
		public DelegatedParameterSet(string name, ParameterValueGetter getter, ParameterValueSetter setter)
		{
            // Assign the name...
			this.Name = name;

            // Save the getter...
            SetGetter(getter);

            // Save the setter...
            SetSetter(setter);
		}

        /// <summary>
        /// Initializes a new instance of the DelegatedParameterSet class.
        /// </summary>
        /// <param name="name">the name of the query parameter</param>
        /// <param name="getter">the method to invoke in order to realize the value of the parameter</param>
        public DelegatedParameterSet(string name, ParameterValueGetter getter)
        {
            // Assign the name...
            this.Name = name;

            // Save the getter...
            SetGetter(getter);
        }

        /// <summary>
        /// Initializes a new instance of the DelegatedParameterSet class. This was
        /// provided to allow inheritance.
        /// </summary>
        protected DelegatedParameterSet(string name)
        {
            // Assign the name...
            this.Name = name;
        }
		#endregion Constructors

        #region Properties
		/// <summary>
		/// Gets and sets the Value property.
		/// </summary>
        public override object Value
        {
            // Without a setter, an assigned value is silently discarded, since the base field is
            // never written here.
            set
            {
                // Invoke the setter
                if (m_setter != null)
                {
                    m_setter(value);
                }
            }
            
            get
            {
                object myValue = null;

                // Invoke the getter
                if (m_getter != null)
                {
                    // Without a getter, Value always reads as null, whatever was assigned.
                    myValue = m_getter();
                }

                return myValue;
            }
        }
        #endregion Properties

		#region Static Method Implementations
		#endregion Static Method Implementations

		#region Method Implementations
        /// <summary>
        /// Assigns the getter.
        /// </summary>
        /// <param name="getter">the getter to set</param>
        protected void SetGetter(ParameterValueGetter getter)
        {
            Logs.Dbg.Log(getter, this, nameof(SetGetter), "No getter provided");

            // A null getter is still stored, so a set built this way reads as null.
            m_getter = getter;
        }

        /// <summary>
        /// Fetches and returns the getter.
        /// </summary>
        /// <returns>the getter</returns>
        protected ParameterValueGetter GetGetter()
        {
            return m_getter;
        }

        /// <summary>
        /// Assigns the setter.
        /// </summary>
        /// <param name="setter">the setter to set</param>
        protected void SetSetter(ParameterValueSetter setter)
        {
            Logs.Dbg.Log(setter, this, nameof(SetSetter), "No setter provided");

            m_setter = setter;
        }

        /// <summary>
        /// Fetches and returns the setter.
        /// </summary>
        /// <returns>the setter</returns>
        protected ParameterValueSetter GetSetter()
        {
            return m_setter;
        }

		/// <summary>
		/// Dumps this parameter set along with its getter and setter.
		/// </summary>
		/// <returns>the dumped text</returns>
		public override string Dump(Indentation indenter, string prefix)
		{
			// The base dump prints its own stored field, which this class never assigns, so the
			// delegates are listed below to show where the value comes from.
			string dump = base.Dump(indenter, prefix);
      
			// Must stay paired with the UnIndent below, or every later line of the shared indenter
			// is shifted.
			indenter.Indent();
            dump += LoggingHelper.Dump(indenter, m_getter, "Getter");
            dump += LoggingHelper.Dump(indenter, m_setter, "Setter");
            indenter.UnIndent();

			return dump;
		}
		#endregion Method Implementations
	}
}
