/*
 * Keeps ColorSet objects in a keyed table and returns them as typed arrays. Each object is filed
 * under its own Key. Every insert goes through the protected Add(object, object), which stores a
 * value only when the Logs.Dbg check of that value against ColorSet returns true.
 */
using Common.BaseClasses;
using Common.Logging;
using Common.Util;

namespace Common.ColorSets
{
	public class ColorSetHashtableBase : HashtableBase
	{
		/// <summary>
		/// Default constructor for the ColorSetHashtableBase class.
		/// </summary>
		protected ColorSetHashtableBase()
		{
		}
		
		protected ColorSetHashtableBase(params ColorSet[] colorSets)
		{
			Add(colorSets);
		}
		
		protected virtual void Add(ColorSet[] colorSets)
		{
			if (colorSets != null)
			{
				foreach (ColorSet tempCS in colorSets)
				{
					// A null array adds nothing. Each element is filed under its own Key through
					// the checking overload below.
					Add(tempCS.Key, (object)tempCS);
				}
			}
		}
		
		protected virtual void Add(object key, object obj)
		{
			if (Logs.Dbg.VerifiedClassTypeAndNonNull(this, "Add", typeof(ColorSet), obj, true))
			{
				base.Add(key, obj);
			}
		}
		
		public virtual ColorSet[] ToArray()
		{
			ColorSet[] retValue = new ColorSet[Count];
			Values.CopyTo(retValue, 0);
			return retValue;
		}
		
		public virtual object[] GetKeys()
		{
			return HashtableHelper.GetKeys(this);
		}

		public virtual ColorSet[] GetValues()
		{
			ColorSet[] retValue = null;
				
			object[] tempObjects = HashtableHelper.GetValues(this);
			if (tempObjects != null)
			{
				retValue = new ColorSet[tempObjects.Length];
				for (int i = tempObjects.Length, j = 0; j < i; j ++)
				{
					object tempObject = tempObjects[j];
					if (Logs.Dbg.VerifiedClassTypeAndNonNull(this, "GetValues", typeof(ColorSet), tempObject, true))
					{
						// A value that fails the check leaves slot j null, so the array still has
						// the table's length.
						retValue[j] = (ColorSet)tempObject;
					}
				}
			}
			
			return retValue;
		}
	}
}
