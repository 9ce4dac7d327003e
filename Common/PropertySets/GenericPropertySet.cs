/*
 * Provides a concrete property set that adds nothing, passing its adapter to PropertySetBase.
 */
using Common.Collections;
using Common.Logging;
using Common.Util;
using Common.PropertySets.Adapters;

namespace Common.PropertySets {
	public class GenericPropertySet : PropertySetBase {
		public GenericPropertySet(IPropertySetAdapter adapter) : base(adapter) { }
	}
}
