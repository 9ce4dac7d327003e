/*
 * Static helpers that translate between enum names, enum values and their positions in the arrays
 * returned by Enum.GetNames and Enum.GetValues. A lookup first finds the position of a name or
 * value in one array, then reads the other array at that same position. Bad input is mostly logged
 * to Dbg and reported as null or -1, though GetValues and the int unboxing of values can still
 * throw.
 */
using System;

namespace Common.Util
{
	/// <summary>
	/// Summary description for EnumHelper.
	/// </summary>
	public class EnumHelper : HelperClassBase
	{
		public static string[] GetNames(Type typeofEnum)
		{
			string[] names = null;

			if (typeofEnum != null)
			{
				try
				{
					// A Type that is not an enum makes Enum.GetNames throw; the exception is
					// caught and logged, and null is returned.
					names = Enum.GetNames(typeofEnum);
				}
				catch
				{
					Common.Logging.Logs.Dbg.Log("EnumHelper", "GetNames", "The provided type [" + typeofEnum.Name + "] isn't an enum");
				}
			}
			else
			{
				Common.Logging.Logs.Dbg.Log("EnumHelper", "GetNames", "No enum Type provided");
			}

			return names;
		}

		public static Array GetValues(Type typeofEnum)
		{
			Array arr = null;

			if (typeofEnum != null)
			{
				// Unlike GetNames there is no catch here, so a non-enum Type throws to the caller.
				arr = Enum.GetValues(typeofEnum);
			}
			else
			{
				Common.Logging.Logs.Dbg.Log("EnumHelper", "GetValues", "No enum Type provided");
			}

			return arr;
		}

		public static Array GetValuesFrom(string[] names, Type typeOfEnum)
		{
			Array values = null;
			if (names != null)
			{
				int numNames = names.Length;
				// typeOfEnum must not be null. Empty or unknown names leave their element at the
				// enum's zero default, because setting null into a value-type array stores the
				// default value.
				values = Array.CreateInstance(typeOfEnum, numNames);

				for(int i=0; i<numNames; i++)
				{
					string name = names[i];
					if (!EmptyString(name))
					{
						object val = GetValueFromName(typeOfEnum, name);
						values.SetValue(val, i);
					}
					else
					{
						Common.Logging.Logs.Dbg.Log("EnumHelper", "GetValuesFrom", "No value name at " + i);
					}
				}
			}

			return values;
		}

		public static string GetNameFromValue(Type typeofEnum, object val)
		{
			string ret = null;

			// Reading the name at the value's position relies on Enum.GetNames and Enum.GetValues
			// returning their entries in the same order; with aliased values the first matching
			// position wins.
			int pos = GetPositionOfValue(typeofEnum, val);
			if (pos >= 0)
			{
				ret = GetNameAt(typeofEnum, pos);
			}

			return ret;
		}

		public static string[] GetNamesFromValues(Type typeofEnum, object[] values)
		{
			string[] ret = null;

			if (values != null)
			{
				int numValues = values.Length;
				for(int i=0; i<numValues; i++)
				{
					object val = values[i];
					string name = GetNameFromValue(typeofEnum, val);
					// ret stays null when values is null or empty.
					ret = StringArrayHelper.Append(ret, name);
				}
			}

			return ret;
		}

		public static object GetValueFromName(Type typeofEnum, string name, object defaultEnumValue)
		{
			// The default is returned whenever the name lookup fails; a default of the wrong type
			// is logged but still returned.
			object obj = defaultEnumValue;

			object test = GetValueFromName(typeofEnum, name);
			if (test != null)
			{
				obj = test;
			}
			else if (!Common.Util.TypeHelper.IsTypeOf(defaultEnumValue, typeofEnum))
			{
				Common.Logging.Logs.Dbg.Log("EnumHelper", "GetValueFromName", "The returned value was null and the default value [" + defaultEnumValue + "] wasn't the correct type [" + typeofEnum.ToString() + "]");
			}

			return obj;
		}

		public static object GetValueFromName(Type typeofEnum, string name)
		{
			object val = null;

			if (typeofEnum != null)
			{
				if (!EmptyObject(name))
				{
					// Returns null for an empty name, an unknown name or a null type.
					int pos = GetPositionOfName(typeofEnum, name);
					if (pos >= 0)
					{
						val = GetValueAt(typeofEnum, pos);
					}
				}
				else
				{
					Common.Logging.Logs.Dbg.Log("EnumHelper", "GetValueFromName", "No value name provided");
				}
			}
			else
			{
				Common.Logging.Logs.Dbg.Log("EnumHelper", "GetValueFromName", "No enum type provided");
			}

			return val;
		}

		public static object[] GetValuesFromNames(Type typeofEnum, string[] names)
		{
			object[] vals = null;

			if (typeofEnum != null)
			{
				if (!StringArrayHelper.EmptyStringArray(names))
				{
					int numVals = names.Length;
					if (numVals > 0)
					{
						// vals is created only when there are names, and it keeps one slot per
						// name.
						vals = new object[numVals];
					}

					for(int i=0; i<numVals; i++)
					{
						object obj = null;
						string strName = names[i];
						if (!EmptyObject(strName))
						{
							obj = GetValueFromName(typeofEnum, strName);
						}
						else
						{
							Common.Logging.Logs.Dbg.Log("EnumHelper", "GetValuesFromNames", "No name at " + i);
						}
						// Empty or unmatched names leave null in their slot, so results stay
						// aligned with the input positions.
						vals[i] = obj;
					}
				}
			}
			else
			{
				Common.Logging.Logs.Dbg.Log("EnumHelper", "GetValuesFromNames", "No enum type provided");
			}

			return vals;
		}

		public static string GetNameAt(Type typeofEnum, int position)
		{
			string name = null;

			string[] names = GetNames(typeofEnum);
			// An out-of-range position, or a type that is not an enum, gives null.
			if ( (names != null) && (position >= 0) && (position < names.Length) )
			{
				name = names[position];
			}

			return name;
		}

		public static object GetValueAt(Type typeofEnum, int position)
		{
			object val = null;

			Array values = GetValues(typeofEnum);
			if ( (values != null) && (position >= 0) && (position < values.Length) )
			{
				val = values.GetValue(position);
			}


			return val;
		}

		public static int GetPositionOfName(Type typeofEnum, string name)
		{
			int pos = -1;

			if (name != null)
			{
				string[] names = GetNames(typeofEnum);
				if (names != null)
				{
					int nc = names.Length;
					for(int n=0; n<nc; n++)
					{
						string enumName = names[n];
						// CompareTo is case-sensitive, so "red" does not find a member named
						// "Red".
						if ( (enumName != null) && (enumName.CompareTo(name) == 0) )
						{
							pos = n;
							break;
						}
					}
				}
			}
			else
			{
				Common.Logging.Logs.Dbg.Log("EnumHelper", "GetPositionOfName", "No name provided");
			}

			return pos;
		}

		public static int GetPositionOfValue(Type typeofEnum, object val)
		{
			int pos = -1;

			if (val != null)
			{
				Array vals = GetValues(typeofEnum);
				if (vals != null)
				{
					// Unboxing to int requires val and the enum's values to be int-based; any
					// other underlying type throws InvalidCastException.
					int enumVal = (int)val;
					int vc = vals.Length;
					for(int v=0; v<vc; v++)
					{
						object tempObj = vals.GetValue(v);
						if (tempObj != null)
						{
							int tempInt = (int)tempObj;
							if (tempInt == enumVal)
							{
								pos = v;
								break;
							}
						}
					}
				}
			}
			else
			{
				Common.Logging.Logs.Dbg.Log("EnumHelper", "GetPositionOfValue", "No value provided");
			}

			return pos;
		}

		public static bool EnumNameIsInSet(Type typeofEnum, string enumName)
		{
			bool ret = false;
			// True only when the name exactly matches a member, using the same comparison as
			// GetPositionOfName.
			int index = GetPositionOfName(typeofEnum, enumName);
			if (index >= 0)
			{
				ret = true;
			}
			return ret;
		}

	}
}
