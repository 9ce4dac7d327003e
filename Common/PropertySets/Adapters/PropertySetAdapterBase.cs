/*
 * Abstract base whose subclasses supply GetValue and SetValue to store property values by key.
 */
using Common.BaseClasses;
using Common.Collections;

namespace Common.PropertySets.Adapters
{
	/// <summary>
	/// Summary description for PropertySetAdapterBase.
	/// </summary>
	public abstract class PropertySetAdapterBase : BaseClass, IPropertySetAdapter
	{
		public abstract object GetValue(object key);
		public abstract void SetValue(object key, object val);
	}
}
