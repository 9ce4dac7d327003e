using System;
using System.Configuration;
using Common.Converter.Collections;
using Common.Converter.ValueLines;
using Common.Converter.Values;
using Common.Logging.Logs;
using Common.Util;

namespace CommonData.Util
{
	/// <summary>
	/// A class which contains various helper methods for parsing the Application Settings file.
	/// </summary>
	public class ApplicationSettingsHelper : HelperClassBase
	{
		/// <summary>
		/// The Application Settings reader used by all the other non-static methods, so that someone
		/// doesn't have to manually create it and pass it into each method call.
		/// </summary>
		private static AppSettingsReader m_appSettingsReader = null;

		/// <summary>
		/// Gets the property by the given name from the Application Settings file.
		/// </summary>
		/// <param name="propertyName">The property name to get.</param>
		/// <returns>The value associated with the given propertyName name from the Application Settings
		/// file.</returns>
		public static string GetAppSettingsProperty(string propertyName)
		{
			// Returns null for a null name, a missing reader, or any failure while reading.
			// AppSettingsReader.GetValue throws when the key is absent, and the empty catch turns
			// that into null as well. The typed getters below all rely on null meaning "not
			// there".
			string result = null;

			if (propertyName != null)
			{
				try
				{
					AppSettingsReader appSettingsReader = GetAppSettingsReader();
					if (appSettingsReader != null)
					{
						result = (string)appSettingsReader.GetValue(propertyName, typeof(string));
					}
					else
					{
						Dbg.Log(typeof(ApplicationSettingsHelper).Name, "GetAppSettingsProperty", "No reader found");
					}
				}
				catch
				{}
			}
			else
			{
				Dbg.Log(typeof(ApplicationSettingsHelper).Name, "GetAppSettingsProperty", "No property name (key) provided");
			}

			return result;
		}

		/// <summary>
		/// Gets the Application Settings reader used by all the other methods, so that someone doesn't
		/// have to manually create it and pass it into each method call.
		/// </summary>
		/// <returns>The AppSettingsReader used by the other non-static methods in this class.</returns>
		public static AppSettingsReader GetAppSettingsReader()
		{
			// The reader is created lazily on first use and then cached. A failed construction is
			// logged and leaves the field null, so the next call tries again.
			if (m_appSettingsReader == null)
			{
				try
				{
					m_appSettingsReader = new AppSettingsReader();
				}
				catch (Exception e)
				{
					Dbg.LogExceptionError(typeof(ApplicationSettingsHelper).Name, "GetAppSettingsReader", e);
				}
			}
			return m_appSettingsReader;
		}

		/// <summary>
		/// Gets the Application Settings property with the specified key as a boolean value.
		/// </summary>
		/// <param name="name">The name of the Application Settings property to get.</param>
		/// <returns>True if the Application Setting value specified is true, false otherwise.</returns>
		public static bool GetAppSettingsPropertyBool(string name)
		{
			// A missing or unreadable setting gives false; otherwise the conversion is left to
			// Value.AsBool.
			bool result = false;

			object appSettingPropertyValue = ApplicationSettingsHelper.GetAppSettingsProperty(name);
			if (appSettingPropertyValue != null)
			{
				result = new Value(appSettingPropertyValue.ToString()).AsBool();
			}

			return result;
		}

		/// <summary>
		/// Gets the Application Settings property with the specified key as a decimal value.
		/// </summary>
		/// <param name="name">The name of the Application Settings property to get.</param>
		/// <returns>The Application Settings property with the specified key as a decimal value.</returns>
		public static decimal GetAppSettingsPropertyDecimal(string name)
		{
			// A missing setting gives -1, which cannot be told apart from a stored value of -1.
			decimal result = new Decimal(-1);

			object appSettingPropertyValue = ApplicationSettingsHelper.GetAppSettingsProperty(name);
			if (appSettingPropertyValue != null)
			{
				result = new Value(appSettingPropertyValue.ToString()).AsDecimal();
			}

			return result;
		}

		/// <summary>
		/// Gets the Application Settings property with the specified key as an int value.
		/// </summary>
		/// <param name="name">The name of the Application Settings property to get.</param>
		/// <returns>The Application Settings property with the specified key as an int value.</returns>
		public static int GetAppSettingsPropertyInt(string name)
		{
			// A missing setting gives -1, which cannot be told apart from a stored value of -1.
			int result = -1;

			object appSettingPropertyValue = ApplicationSettingsHelper.GetAppSettingsProperty(name);
			if (appSettingPropertyValue != null)
			{
				result = new Value(appSettingPropertyValue.ToString()).AsInt();
			}

			return result;
		}

		/// <summary>
		/// Gets the Application Settings property with the specified key as a string value.
		/// </summary>
		/// <param name="name">The name of the Application Settings property to get.</param>
		/// <returns>The Application Settings property with the specified key as a string value.</returns>
		public static string GetAppSettingsPropertyString(string name)
		{
			// GetAppSettingsProperty already yields a string, so this returns it unchanged; null
			// means the setting is missing or unreadable.
			string result = null;

			object appSettingPropertyValue = ApplicationSettingsHelper.GetAppSettingsProperty(name);
			if (appSettingPropertyValue != null)
			{
				result = appSettingPropertyValue.ToString();
			}

			return result;
		}

		/// <summary>
		/// Gets the Application Settings property with the specified key as a string array.
		/// </summary>
		/// <param name="name">The name of the Application Settings property to get.</param>
		/// <returns>The Application Settings property with the specified key as a string
		/// array.</returns>
		public static string[] GetAppSettingsPropertyStringArray(string name)
		{
			// The raw value is split by CommaSeparatedValueLine. A missing setting gives null
			// rather than an empty array.
			string[] result = null;

			object appSettingPropertyValue = GetAppSettingsProperty(name);
			if (appSettingPropertyValue != null)
			{
				string rawString = appSettingPropertyValue.ToString();
				CommaSeparatedValueLine csvLine = new CommaSeparatedValueLine(rawString);
				result = csvLine.GetValueStringArray();
			}

			return result;
		}

		/// <summary>
		/// Gets the Application Settings property with the specified key as a value line collection.
		/// </summary>
		/// <param name="name">The name of the Application Settings property to get.</param>
		/// <returns>The Application Settings property with the specified key as a value line
		/// collection.</returns>
		public static ValueLineCollection GetAppSettingsPropertyValueLineCollection(string name)
		{
			// The raw value is parsed as XML-attribute value lines. A missing setting gives null.
			ValueLineCollection result = null;

			object appSettingPropertyValue = GetAppSettingsProperty(name);
			if (appSettingPropertyValue != null)
			{
				string rawString = appSettingPropertyValue.ToString();
				result = new XmlAttributeValueLineCollection(rawString);
			}

			return result;
		}

		/// <summary>
		/// Gets the Application Settings property with the specified key as a Guid.
		/// </summary>
		/// <param name="name">The name of the Application Settings property to get.</param>
		/// <returns>The Application Settings property with the specified key as a Guid.</returns>
		public static Guid GetAppSettingsPropertyGuid(string name)
		{
			// A missing or unparsable value gives Guid.Empty. Only an unparsable one is logged, so
			// a missing key passes silently.
			Guid result = Guid.Empty;

			object appSettingPropertyValue = GetAppSettingsProperty(name);
			if (appSettingPropertyValue != null)
			{
				if (Guid.TryParse(appSettingPropertyValue.ToString(), out Guid guid))
				{
					result = guid;
				}
				else
				{
					Dbg.Log(typeof(ApplicationSettingsHelper).Name, "GetAppSettingsPropertyGuid", "The object called " + name + " isn't a Guid, it's a(n) " + ShortClassName(appSettingPropertyValue) + " instead");
				}
			}

			return result;
		}

	}
}
