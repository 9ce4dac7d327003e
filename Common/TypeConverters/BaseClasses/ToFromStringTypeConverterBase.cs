using System;

using Common.Logging;

namespace Common.TypeConverters.BaseClasses
{
	/// <summary>
	/// Base class for type converters that always converts to and from strings.
	/// </summary>
	public abstract class ToFromStringTypeConverterBase : TypeConverterBase
	{
		/// <summary>
		/// No argument constructor.
		/// </summary>
		public ToFromStringTypeConverterBase()
		{
		}

		/// <summary>
		/// Converts a string to a native object through ConvertFromStringRepresentation.
		/// </summary>
		/// <param name="obj">string to convert to a native type.</param>
		/// <returns>native type created from the string.</returns>
		protected override object ConvertFromRepresentation(object obj)
		{
			object retval = null;

			Logs.Dbg.Log(obj, this, "ConvertFrom", "No object provided");
			// Anything other than a non-null string returns null without calling the subclass.
			if ((obj != null) && (obj is string))
			{
				retval = ConvertFromStringRepresentation((string)obj);
			}
			return retval;
		}

		/// <summary>
		/// Inheriting type converter class must implement ConvertFrom to provide conversion of a
		/// string to a native object.
		/// </summary>
		/// <param name="obj">string to convert to a native type.</param>
		/// <returns>native type created from the string.</returns>
		protected abstract object ConvertFromStringRepresentation(string obj);

		/// <summary>
		/// Converts a native object to a string through ConvertToStringRepresentation.
		/// </summary>
		/// <param name="obj">native object to convert.</param>
		/// <param name="destinationType">type of object to which to convert - only string is supported.</param>
		/// <returns>string representation of the native object.</returns>
		protected override object ConvertToRepresentation(object obj, Type destinationType)
		{
			string retval = null;

			Logs.Dbg.Log(obj, this, "ConvertTo", "No object provided");
			if (obj != null)
			{
				Logs.Dbg.Log(destinationType, this, "ConvertTo", "No destination type provided");
				if (destinationType != null)
				{
					// Only string is produced; any other destination type is logged and gives
					// null. The base ConvertTo already filters through CanConvertTo, so this
					// branch matters for direct calls or an overridden CanConvertTo.
					if (destinationType == typeof(string))
					{
						retval = ConvertToStringRepresentation(obj);
					}
					else
					{
						Logs.Dbg.Log(this, "ConvertTo", "Can't convert to a(n) " + destinationType.ToString());
					}
				}
			}
			return retval;
		}

		/// <summary>
		/// Inheriting type converter class must implement ConvertTo to provide conversion of a
		/// native type to a string.
		/// </summary>
		/// <param name="obj">native object to convert.</param>
		/// <returns>string representation of the native object.</returns>
		protected abstract string ConvertToStringRepresentation(object obj);

		/// <summary>
		/// Determine if the object indicated is a type that we can convert from within the object.
		/// </summary>
		/// <param name="context">type descriptor context.</param>
		/// <param name="sourceType">type of object to attempt conversion.</param>
		/// <returns>true if the object indicated can be converted by this type converter.</returns>
		public override bool CanConvertFrom(System.ComponentModel.ITypeDescriptorContext context, Type sourceType)
		{
			bool retval = false;
			// This replaces TypeConverter's own rules, so InstanceDescriptor and every other
			// non-string source type is refused. The context is ignored.
			if (sourceType == typeof(string)) // can't do anything but strings
			{
				retval = true;
			}
			return retval;
		}

		/// <summary>
		/// Determine if the object indicated is a type that we can convert to within the object.
		/// </summary>
		/// <param name="context">type descriptor context.</param>
		/// <param name="destinationType">type of object to attempt conversion.</param>
		/// <returns>true if the object indicated can be converted by this type converter.</returns>
		public override bool CanConvertTo(System.ComponentModel.ITypeDescriptorContext context, Type destinationType)
		{
			bool retval = false;
			// Likewise only string is offered as a destination, so an InstanceDescriptor request
			// never reaches ConvertToRepresentation through the base ConvertTo.
			if (destinationType == typeof(string)) // can't do anything but strings
			{
				retval = true;
			}
			return retval;
		}
	}
}
