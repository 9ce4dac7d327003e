/*
 * A two-key mapping keyed by enum names instead of enum values. The collection's own key is the
 * ToString of a collection enum value. Every lookup turns its enum arguments into strings with
 * ToString and hands them to the string-keyed lookups of TwoKeyMappingBase. Any object whose
 * ToString matches a stored name therefore finds the same entry. Set the held enum type before
 * calling Add(enumValue, mapping), because mappings are admitted only when the name belongs to
 * that type. Null arguments make the lookups return null.
 */
namespace Common.Mappings.Enums {
    using System;

    using Common.BaseClasses;
    using Common.Logging;
    using Common.Util;

    public abstract class TwoKeyEnumMappingBase : TwoKeyMappingBase {
        /// <summary>
        /// The enum type whose names are valid inner keys; Add checks names against it.
        /// </summary>
        private Type m_typeofHeldEnums;

        public TwoKeyEnumMappingBase(Object collectionEnumValue, Type typeofHeldEnums) : base() {
            SetCollectionEnumValue(collectionEnumValue);
            SetTypeofHeldEnums(typeofHeldEnums);
        }

        /// <summary>
        /// The type must be set before Add runs, so these two setters come first.
        /// </summary>
        public TwoKeyEnumMappingBase(Object collectionEnumValue, Type typeofHeldEnums, OneKeyEnumMappingBase[] mappings) {
            SetCollectionEnumValue(collectionEnumValue);
            SetTypeofHeldEnums(typeofHeldEnums);

            Add(mappings);
        }

        public TwoKeyEnumMappingBase() : base() {
        }

        /// <summary>
        /// A null value leaves the key unset, so GetCollectionEnumValueString would then return
        /// whatever the base key already holds.
        /// </summary>
        protected void SetCollectionEnumValue(Object collectionEnumValue) {
            Logs.Dbg.Log(collectionEnumValue, this, "SetCollectionEnumValue", "No collection enum value provided");
            if(collectionEnumValue != null) {
                String collectionEnumString = collectionEnumValue.ToString();
                SetKey(collectionEnumString);
            }
        }

        protected String GetCollectionEnumValueString() {
            return (String)GetKey();
        }

        protected void SetTypeofHeldEnums(Type typeofHeldEnums) {
            Logs.Dbg.Log(typeofHeldEnums, this, "SetTypeofHeldEnums", "No Type provided");
            m_typeofHeldEnums = typeofHeldEnums;
        }

        protected Type GetTypeofHeldEnums() {
            return m_typeofHeldEnums;
        }

        /// <summary>
        /// The enumValue is used only to check membership, and the mapping is stored through
        /// Add(mapping). For example, with a held type defining Red and Blue, Add(Color.Red, m)
        /// stores m, and Add("Green", m) silently drops it. It is also silently dropped when no
        /// held type has been set.
        /// </summary>
        protected void Add(Object enumValue, OneKeyEnumMappingBase mapping) {
            Logs.Dbg.Log(enumValue, this, "Add", "No enum value provided");
            if ( enumValue != null ) {
                String enumString = enumValue.ToString();
                Logs.Dbg.Log(enumString, this, "Add", "No enum name string");
                if ( enumString != null ) {
                    Type  typeOfHeldEnums = GetTypeofHeldEnums();
                    Logs.Dbg.Log(typeOfHeldEnums, this, "Add", "No type of enums available");
                    if ( typeOfHeldEnums != null ) {
                        Logs.Dbg.Log(mapping, this, "Add", "No mapping provided");
                        if ( mapping != null && EnumHelper.EnumNameIsInSet(typeOfHeldEnums, enumString) ) {
                            Add(mapping);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Example: GetMapping(Color.Red) looks up the entry stored under "Red". The result is cast
        /// to OneKeyEnumMappingBase, so an entry of another mapping type would throw here.
        /// </summary>
        public override OneKeyMappingBase GetMapping(Object enumValue1) {
            OneKeyEnumMappingBase mapping = null;

            Logs.Dbg.Log(enumValue1, this, "GetMapping", "No enum value provided");
            if ( enumValue1 != null ) {
                String enumString = enumValue1.ToString();
                Logs.Dbg.Log(enumString, this, "GetMapping", "No enum string available");
                if ( enumString != null ) {
                    mapping = (OneKeyEnumMappingBase)base.GetMapping(enumString);
                }
            }
            return mapping;
	    }

        /// <summary>
        /// Both values must be non-null; GetValue(A.X, B.Y) becomes base.GetValue("X", "Y").
        /// </summary>
        public override Object GetValue(Object enumValue1, Object enumValue2) {
			Object val = null;

			Logs.Dbg.Log(enumValue1, this, "GetValue", "No enum value1 provided");
			if ( enumValue1 != null ) {
				String enumString1 = enumValue1.ToString();
				Logs.Dbg.Log(enumString1, this, "GetValue", "No enum string1 available");
				if ( enumString1 != null ) {
					Logs.Dbg.Log(enumValue2, this, "GetValue", "No enum value2 provided");
					if ( enumValue2 != null ) {
						String enumString2 = enumValue2.ToString();
						Logs.Dbg.Log(enumString2, this, "GetValue", "No enum string2 available");
						if ( enumString2 != null ) {
							val = base.GetValue(enumString1, enumString2);
						}
					}
				}
			}
            return val;
        }

        public override Object GetValue(Object key) {
            Object val = null;

			Logs.Dbg.Log(key, this, "GetValue", "No key provided");
			if ( key != null ) {
				String keyString = key.ToString();
				Logs.Dbg.Log(keyString, this, "GetValue", "No key string found");
				if ( keyString != null ) {
					val = base.GetValue(keyString);
				}
			}
			return val;
        }

        public String[] GetEnumNames() {
            return GetKeyStrings();
        }

        /// <summary>
        /// Goes through the overriding GetMapping, so the key is matched by its ToString name; an
        /// unknown key yields null rather than an empty array.
        /// </summary>
        public String[] GetEnumNames(Object key) {
            String[] enumNames = null;

            Logs.Dbg.Log(key, this, "GetEnumNames", "No key provided");
            if ( key != null ) {
                OneKeyEnumMappingBase mapping = (OneKeyEnumMappingBase)GetMapping(key);
                if ( mapping != null ) {
                    enumNames = mapping.GetEnumNames();
                }
            }
            return enumNames;
        }

        /// <summary>
        /// The indent and unindent bracket the held-type line so it nests under the base dump; a
        /// missing UnIndent would shift every later dump line.
        /// </summary>
        public override String Dump(Indentation indenter, String prefix) {
            String dump = base.Dump(indenter, prefix);

            indenter.Indent();

            dump += Dump(indenter, m_typeofHeldEnums, "Type of Held Enums");

            indenter.UnIndent();

            return dump;
        }
    }
}
