using System;
using System.Globalization;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;

using Common.Logging;

namespace Common.TypeConverters.BaseClasses
{
	/// <summary>
	/// Base class for type converters and more explicit type converter implementations.
	/// </summary>
	public abstract class TypeConverterBase : TypeConverter
	{
		/// <summary>
		/// End-to-end support for converting a string representation to a native object.
		/// This function is inherited from TypeConverter.
		/// </summary>
		/// <param name="context">type descriptor context - not doing anything with.</param>
		/// <param name="culture">culture used for interpretation of string - not doing anything with.</param>
		/// <param name="obj">string to convert.</param>
		/// <returns>native object.</returns>
		public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object obj)
		{
			// TypeConverter's default throws NotSupportedException; here a null or unsupported
			// input returns null instead, so callers must check the result.
			object retval = null;

			Logs.Dbg.Log(obj, this, "ConvertFrom", "No object provided");
			if (obj != null)
			{
				// The check uses the value's runtime type, so acceptance depends on exactly which
				// types the subclass's CanConvertFrom allows.
				if (CanConvertFrom(context, obj.GetType()))
				{
					// Culture and context are not passed on, so subclasses convert without culture
					// information.
					retval = ConvertFromRepresentation(obj);
				}
				else
				{
					Logs.Dbg.Log(this, "ConvertFrom", "Can't convert an object of type " + obj.GetType().ToString());
				}
			}
			return retval;
		}

		/// <summary>
		/// Inheriting type converter class must implement ConvertFrom to provide conversion of a
		/// string to a native object.
		/// </summary>
		/// <param name="obj">string to convert to a native type.</param>
		/// <returns>native type created from the string.</returns>
		protected abstract object ConvertFromRepresentation(object obj);

		/// <summary>
		/// End-to-end support for converting a native object to a string representation.
		/// This function is inherited from TypeConverter.
		/// </summary>
		/// <param name="context">type descriptor context - not doing anything with.</param>
		/// <param name="culture">culture used for interpretation of string - not doing anything with.</param>
		/// <param name="obj">native object to convert.</param>
		/// <param name="destinationType">type of object to which to convert - this is a string or InstanceDescriptor.</param>
		/// <returns>string representation of the native object.</returns>
		public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object obj, Type destinationType)
		{
			// A null value or null destination type returns null rather than throwing.
			object retval = null;

			Logs.Dbg.Log(obj, this, "ConvertTo", "No object provided");
			if (obj != null)
			{
				Logs.Dbg.Log(destinationType, this, "ConvertTo", "No destination type provided");
				if (destinationType != null)
				{
					// Context reaches CanConvertTo but not ConvertToRepresentation, and culture is
					// dropped entirely.
					if (CanConvertTo(context, destinationType))
					{
						retval = ConvertToRepresentation(obj, destinationType);
					}
					else
					{
						Logs.Dbg.Log(this, "ConvertTo", "Can't convert an object of type " + obj.GetType().ToString() + " to a(n) " + destinationType.ToString());
					}
				}
			}
			return retval;
		}
		
		/// <summary>
		/// Inheriting type converter class must implement ConvertTo to provide conversion of a
		/// native type to a string or InstanceDescriptor.
		/// </summary>
		/// <param name="obj">native object to convert.</param>
		/// <param name="destinationType">type of object to which to convert - this is a string or InstanceDescriptor.</param>
		/// <returns>string/InstanceDescriptor representation of the native object.</returns>
		protected abstract object ConvertToRepresentation(object obj, Type destinationType);

		/// <summary>
		/// Returns the properties of the object as an array of name/value pairs.
		/// </summary>
		/// <returns>object fields and properties as an array of name-value pairs.</returns>
		public Common.Collections.NameValuePair[] GetProperties()
		{
			return Util.PropertyHelper.GetPropertiesFrom(this);
		}

		/// <summary>
		/// Returns an array of the names of the object's properties.
		/// </summary>
		/// <returns>array of the names of the object's properties.</returns>
		public string[] GetPropertyNames()
		{
			return Util.PropertyHelper.GetPropertyNamesFrom(this);
		}
	}
}
