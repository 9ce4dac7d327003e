using Common.Util;

namespace CommonData.Util
{
	/// <summary>
	/// Interface specification for an object that will participate in QueryFilterValue.
	/// </summary>
	public interface IQueryFilterValue
	{
		/// <summary>
		/// Gets the filter object's title.
		/// </summary>
		/// <returns>The Filter Object title.</returns>
		string GetFilterTitle();
		/// <summary>
		/// Gets the filter objet's value type.
		/// </summary>
		/// <returns>The value type of the Filter Object.</returns>
		BasicValueType GetFilterValueType();
		/// <summary>
		/// Gets the Filter object's field's name.
		/// </summary>
		/// <returns>The Filter Object's field's name.</returns>
		string GetFilterFieldName();
		/// <summary>
		/// Gets the Filter object's value. This can be null.
		/// This function will return what was set for the filter value. That is, this filter
		/// object item SHOULD KNOW what it's specific type is, and return that type. If its
		/// value type is Double, it should store a double in its value.
		/// </summary>
		/// <returns>The Filter object's value.</returns>
		object GetFilterValue();
		/// <summary>
		/// Sets the filter object's value.
		/// </summary>
		/// <param name="val">The value to set. This should have a specific type, such as a String, Int32, Double, or DateTime only.</param>
		void SetFilterValue(object val);
	}
}
