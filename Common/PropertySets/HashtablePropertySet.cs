namespace Common.PropertySets {
	using System.Collections;
	using Common.PropertySets.Adapters; 

	/// <summary>
	/// Encapsulates a simple hashtable that reads options from the hashtable stored in its datarow
	/// </summary>
	public class HashtablePropertySet : PropertySetBase {
		/// <summary>
		/// Construction
		/// </summary>
		public HashtablePropertySet() : base(new HashtablePropertySetAdapter()) { }

		/// <summary>
		/// Construction
		/// </summary>
		public HashtablePropertySet(Hashtable hashtableToUse) : base(new HashtablePropertySetAdapter(hashtableToUse)) { }

		/// <summary>
		/// Gets or sets the value from the hashtable for the specified key
		/// </summary>
		public object this[object key]  {
			// Reads and writes go straight to the adapter; this class keeps no copy of the values.
			get { return Adapter.GetValue(key); }
			set { Adapter.SetValue(key, value); }
		}
	}
}
