/*
 * Builds one string key from the several keys held by the multiple-key base by joining each key's
 * text with a separator given at construction; the same merged string becomes the ToString output
 * whenever it is not empty.
 */
using System;
using Common.Logging.Logs;

namespace Common.BaseClasses
{
	/// <summary>
	/// Summary description for StringKeyMultipleKeyBase.
	/// </summary>
	public abstract class StringKeyMultipleKeyBase : Common.BaseClasses.MultipleKeyBase
	{
		#region Construction
		// Constructor 
		protected StringKeyMultipleKeyBase(string separator, params object[] keys) : base(keys)
		{
			SetSeparator(separator);
		}
		#endregion

		#region Fields
		private string m_separator = null;
		#endregion

		#region Gets/Sets
		//-----------------------------------------------------
		protected void SetSeparator(string separator)
		{
			Dbg.Log(separator, this, "SetSeparator", "No separator provided");
			m_separator = NewString(separator);
		}
		#endregion

		#region HashCode/Equals overrides
		//-----------------------------------------------------
		public override object GetMergedKey()
		{
			// retKey starts null, and string concatenation treats null as empty, so keys ("a",
			// null, 5) with separator "|" give "a|null|5"; if EmptyArray reports no keys, null is
			// returned.
			object retKey = null;
			object[] keys = GetKeys();
			if (!EmptyArray(keys))
			{
				int numKeys = keys.Length;
				for(int i=0; i<numKeys; i++)
				{
					if (i != 0) 
					{
						// The separator goes in before every key except the first, so a single key
						// gives just its own text.
						retKey = retKey + m_separator;
					}
					object key = keys[i];
					Dbg.Log(key, this, "GetMergedKey", "No key at " + i);
					if (key != null)
					{
						retKey = retKey + key.ToString();
					}
					else
					{
						retKey = retKey + "null";
					}
				}
			}
			return retKey;
		}
		#endregion

		public override string ToString()
		{
			string returnString = base.ToString();
			// When the merged key is null or empty, ToString falls back to the base class text.
			string test = (string)GetMergedKey();
			if (!EmptyString(test))
			{
				returnString = test;
			}
			return returnString;
		}
	}
}
