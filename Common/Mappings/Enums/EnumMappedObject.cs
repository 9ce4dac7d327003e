namespace Common.Mappings.Enums {
	using Common.BaseClasses;
	using Common.Logging;
	
	/// <summary>
	/// Encapsulates an enum mapped object
	/// </summary>
	public class EnumMappedObject : BaseClass {

		/// <summary>
		/// Construction with an object to use for the enum value
		/// </summary>
		public EnumMappedObject(object enumValue)  {
			SetEnumValue(enumValue);
		}

		/// <summary>
		/// Base class construction
		/// </summary>
		public EnumMappedObject()  {}


		/// <summary>
		/// Sets this instance's enum value from the specified object
		/// </summary>
		protected void SetEnumValue(object enumValue)  {
			Logs.Dbg.Log(enumValue, this, "SetEnumValue", "No enum value provided");
			// A null value leaves the stored value unchanged, so GetEnumValue keeps returning the
			// previous value, or null if none was ever set.
			if (enumValue != null) {
				// The value is kept as its ToString text, so a defined enum member is stored by
				// its name rather than its number.
				string enumString = enumValue.ToString();
				Logs.Dbg.Log(enumString, this, "SetEnumValue", "No enum string available");
				if (enumString != null) {
					m_enumValue = enumString;
				}
			} 
		}

		/// <summary>
		/// Returns this object's enum value if any
		/// </summary>
		public string GetEnumValue()  { return m_enumValue; }


		/// <summary>
		/// Dumps this EnumMapped object
		/// </summary>
		public override string Dump(Indentation indenter, string prefix)  {
			string dumpMsg = base.Dump(indenter, prefix);
			indenter.Indent();
				dumpMsg += Dump(indenter, m_enumValue, "Enum Value");
			indenter.UnIndent();
			return dumpMsg;
		}


		/// <summary>
		/// Holds this instance's enum value
		/// </summary>
		private string m_enumValue = null;
	}
}
