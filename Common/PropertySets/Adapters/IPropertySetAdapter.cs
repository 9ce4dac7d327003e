namespace Common.PropertySets.Adapters
{
	/// <summary>
	/// Defines the base interface for all PropertySetAdapters.  An adapter is anything that takes an 
	/// arbitrary data source and provides access to the fundamentals of getting/setting values.
	/// </summary>
	public interface IPropertySetAdapter
	{
        /// <summary>Retrieves the Value from list/table storage in this PropertyTable</summary>
        /// <param name="key">the key of the hashtable entry you want to retrieve</param>
        /// <returns> the specific Value of the key you provide or null if there is no value for that key</returns>
		object GetValue(object key);

		/// <summary>Sets the Value from list/table storage in this PropertyTable</summary>
		/// <param name="key">the object being used as the key</param>
		/// <param name="val">the value to place in the array</param>
		void SetValue(object key, object val);
	}
}
