using System;

namespace Common.Config.Items
{
	/// <summary>
	/// Provide a string configuration item that belongs to a type: it is kept
	/// under the type's full name, and named after the type and the value name.
	/// </summary>
	public class TypeConfigurationItem : StringConfigurationItem
	{
		/// <summary>
		/// The sub key is the type's full name, the key name is the plain name, and the item's name
		/// joins both.
		/// </summary>
		public TypeConfigurationItem(Type type, string name, ConfigSettingType settingType, string defaultValue)
			: base ( GetConfigItemValueNameFrom ( type, name ), settingType, type.FullName, name, defaultValue )
		{
		} // end ctor

		/// <summary>
		/// The name of the item that holds the value called <paramref name="name"/> of <paramref name="type"/>
		/// </summary>
		public static string GetConfigItemValueNameFrom(Type type, string name)
		{
			// Example: a type with full name Foo.Bar and the name Width give "Foo.Bar.Width".
			return type.FullName + "." + name;
		} // end GetConfigItemValueNameFrom()
	} // end class TypeConfigurationItem
} // end namespace
