/*
 * Lets a TypeConverter take string input: CanConvertFrom adds string to whatever the base allows,
 * and ConvertFrom passes the value to the subclass's ConvertToTypeFromString only after
 * Logs.Dbg.VerifiedClassTypeAndNonNull accepts it against the string type.
 */
using System;
using System.ComponentModel;
using Common.Logging;

namespace Common.TypeConverters
{
	/// <summary>
	/// Base TypeConverter for types that are converted from strings
	/// </summary>
	public abstract class ConvertToStringTypeConverterBase : TypeConverter
	{
		// Constuctors
		public ConvertToStringTypeConverterBase(Type typeToConvertToFromString) : base()
		{
		}

		// Overidden functions
		public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
		{
			bool isConvertible = base.CanConvertFrom(context, sourceType);
			if (sourceType == typeof(string))
			{
				// String is accepted even when the base converter rejects it.
				isConvertible = true;
			}
			
			return isConvertible;
		}

		public override object ConvertFrom(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object obj)
		{
			// If the check fails, the caller gets an empty string, not null.
			object convertedObject = "";

			if (Logs.Dbg.VerifiedClassTypeAndNonNull(this, "ConvertFrom", typeof(string), obj, true))
			{
				convertedObject = ConvertToTypeFromString((string)obj);
			}

			return convertedObject;
		}

		// Abstract functions
		public abstract object ConvertToTypeFromString(string obj);
	}
}
