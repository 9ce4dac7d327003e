using Common.BaseClasses;
using Common.Util;

namespace CommonData.BaseClasses
{
	/// <summary>
	/// Summary for ParameterSet
	/// </summary>
	public class ParameterSet : BaseClass
	{
		#region Class Member Declarations
		private string m_name;
		private object m_value;
		#endregion Class Member Declarations

		#region Constructors
		/// <summary>
		/// Initializes a new instance of the ParameterSet class.
		/// </summary>
		public ParameterSet(string parameterName, object parameterValue)
		{
			this.Name = parameterName;
			// Assigned through the virtual property, so a subclass override receives the value
			// instead of the field.
			this.Value = parameterValue;
		}

		/// <summary>
		/// Initializes a new instance of the ParameterSet class. This was
		/// provided to allow inheritance.
		/// </summary>
		protected ParameterSet()
		{
		}
		#endregion Constructors

		#region Properties
		/// <summary>
		/// Gets and sets the Name property.
		/// </summary>
		public string Name 
		{
			get 
			{
				return base.NewString(m_name);
			}
			set 
			{
				m_name = base.NewString(value);
			}
		}

		/// <summary>
		/// Gets and sets the Value property.
		/// </summary>
		public virtual object Value 
		{
			get 
			{
				return m_value;
			}
			set 
			{
				m_value = value;
			}
		}
		#endregion Properties

		#region Static Method Implementations
		#endregion Static Method Implementations

		#region Method Implementations
		/// <summary>
		/// Dumps the name and value (with its type) of this parameter set.
		/// </summary>
		/// <returns>the dumped text</returns>
		public override string Dump(Indentation indenter, string prefix)
		{
			string dump = base.Dump(indenter, prefix);
      
			// Paired with the UnIndent below, so the indenter leaves this method at the level it
			// entered.
			indenter.Indent();
			dump += LoggingHelper.Dump(indenter, m_name, "Name");
			string typeString = " (";
			if (m_value == null)
			{
				typeString += "null";
			}
			else
			{
				typeString += ShortClassName(m_value);
			}
			typeString += ")";
			// A null value prints as " (null)", because concatenating null with a string yields
			// the string alone.
			dump += LoggingHelper.Dump(indenter, m_value + typeString, "Value");
			indenter.UnIndent();

			return dump;
		}
		#endregion Method Implementations
	}
}
