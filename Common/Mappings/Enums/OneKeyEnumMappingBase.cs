/*
 * Maps EnumMappedObject entries by each entry's enum value string. The whole mapping sits under
 * one key, taken from the string form of a collection enum value. It also records the Type of the
 * enums the entries belong to. Constructors set the key and the held type first, then may add an
 * array of entries. Null arguments are reported to the debug log and are otherwise skipped.
 */
using System;
using Common.Logging.Logs;

namespace Common.Mappings.Enums
{
	public abstract class OneKeyEnumMappingBase : OneKeyMappingBase
	{
		#region Private data members

		private Type					m_typeofHeldEnums;

		#endregion

		#region Constructors

		public OneKeyEnumMappingBase(object collectionEnumValue, Type typeofHeldEnums)
		{
			SetCollectionEnumValue(collectionEnumValue);
			SetTypeofHeldEnums(typeofHeldEnums);
		}

		public OneKeyEnumMappingBase(object collectionEnumValue, Type typeofHeldEnums, EnumMappedObject[] valueSets)
		{
			SetCollectionEnumValue(collectionEnumValue);
			SetTypeofHeldEnums(typeofHeldEnums);

			Add(valueSets);
		}

		public OneKeyEnumMappingBase()
		{
		}

		#endregion

		#region Public methods

		protected void SetCollectionEnumValue(object collectionEnumValue)
		{
			Logs.Dbg.Log(collectionEnumValue, this, "SetCollectionEnumValue", "No collection enum value provided");

			// A null value skips SetKey, so the key keeps whatever it held before.
			if (collectionEnumValue != null)
			{
				string				strCollectionObjectEnumValue = collectionEnumValue.ToString();
				SetKey(strCollectionObjectEnumValue);
			}
		}

		protected string GetCollectionEnumValueString()
		{
			// The cast to string holds when the key was set by SetCollectionEnumValue, because
			// that method stores the ToString() form.
			return (string)GetKey();
		}

		protected void SetTypeofHeldEnums(Type typeofHeldEnums)
		{
			Logs.Dbg.Log(typeofHeldEnums, this, "SetTypeofHeldEnums", "No Type provided");
			m_typeofHeldEnums = typeofHeldEnums;
		}

		public Type GetTypeofHeldEnums()
		{
			return m_typeofHeldEnums;
		}

		/// <summary>
		/// An entry whose enum value string is null is skipped, so it is never stored under any
		/// key.
		/// </summary>
		protected void Add(EnumMappedObject val)
		{
			Logs.Dbg.Log(val, this, "Add", "No value provided");
			if (val != null)
			{
				string				strValue = val.GetEnumValue();
				Logs.Dbg.Log(strValue, this, "Add", "Value has no associated enum value");

				if (strValue != null)
				{
					Add(strValue, val);
				}
			}
		}

		/// <summary>
		/// A null array adds nothing. Each element goes through the single-entry Add, so null
		/// elements are skipped one by one while the rest are still added.
		/// </summary>
		protected void Add(EnumMappedObject[] values)
		{
			Logs.Dbg.Log(values, this, "Add", "No values provided");

			if (values != null)
			{
				int			iCount = values.Length;
				for (int i=0; i<iCount; i++)
				{
					EnumMappedObject				val = values[i];
					Add(val);
				}
			}
		}

		/// <summary>
		/// Returns the key strings of the stored entries, which are the enum value strings that Add
		/// used.
		/// </summary>
		public string[] GetEnumNames()
		{
			return GetKeyStrings();
		}

		public override string Dump(Common.BaseClasses.Indentation indenter, string prefix)
		{
			string				rc = base.Dump(indenter, prefix);
			
			indenter.Indent();

			rc += Dump(indenter, m_typeofHeldEnums, "Type of Held Enums");

			indenter.UnIndent();

			return rc;
		}

		#endregion
	}
}
