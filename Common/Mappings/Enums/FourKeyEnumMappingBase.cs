/*
 * Specializes the four-level mapping so that keys may be enum values or any other objects. Each
 * key is turned into its ToString name before being passed to the lookups of FourKeyMappingBase.
 * This level's own key is likewise the name of a collection enum value, and a stored Type decides
 * which names the guarded Add accepts. Lookups go down one level per key, returning a child
 * mapping or the final value, and a null key or null name at any step ends the lookup with null.
 * The GetEnumNames overloads return what the child reached by the given keys reports.
 */
namespace Common.Mappings.Enums
{
    using System;

    using Common.BaseClasses;
    using Common.Logging;
    using Common.Util;

    public class FourKeyEnumMappingBase : FourKeyMappingBase
    {
        /// <summary>
        /// Enum type whose names gate the two-argument Add; only that Add and Dump read it.
        /// </summary>
        Type m_typeofHeldEnums;

        /// <summary>
        /// Sets this level's key to the collection value's name, records the held enum type, then
        /// adds every non-null child mapping under its own key. These children are not checked
        /// against the held enum type.
        /// </summary>
        public FourKeyEnumMappingBase(object collectionEnumValue, Type typeofHeldEnums, ThreeKeyEnumMappingBase[] mappings) : base()
        {
            this.SetCollectionEnumValue(collectionEnumValue);
            this.SetTypeofHeldEnums(typeofHeldEnums);
            this.Add((ThreeKeyMappingBase[]) mappings);
        }

        public FourKeyEnumMappingBase() : base()
        {
        }

        /// <summary>
        /// A null value leaves the key unchanged.
        /// </summary>
        protected void SetCollectionEnumValue(object collectionEnumValue)
        {
            Logs.Dbg.Log(collectionEnumValue, this, "SetCollectionEnumValue", "No collection enum value provided");

            if (collectionEnumValue != null)
            {
                String collectionEnumValueStr = collectionEnumValue.ToString();
                this.SetKey(collectionEnumValueStr);
            }
        }

        /// <summary>
        /// The cast assumes the key is a string, as SetCollectionEnumValue stores it; a key of
        /// another type makes the cast throw InvalidCastException.
        /// </summary>
        protected String GetCollectionEnumValue()
        {
            return (String) this.GetKey();
        }

        protected void SetTypeofHeldEnums(Type typeofHeldEnums)
        {
            Logs.Dbg.Log(typeofHeldEnums, this, "SetTypeofHeldEnums", "No Type provided");

            m_typeofHeldEnums = typeofHeldEnums;
        }

        protected Type GetTypeofHeldEnums()
        {
            return m_typeofHeldEnums;
        }
        
        /// <summary>
        /// Adds the mapping only when the value's name passes EnumHelper.EnumNameIsInSet for the
        /// held type. The name only gates the insert, because the inherited Add files the mapping
        /// under the mapping's own key. If the held type was never set, nothing is added.
        /// </summary>
        protected void Add(object enumValue, ThreeKeyEnumMappingBase mapping)
        {
            Logs.Dbg.Log(enumValue, this, "Add", "No enum value provided");

            if (enumValue != null)
            {
                String enumValueStr = enumValue.ToString();
                Logs.Dbg.Log(enumValueStr, this, "Add", "No enum string available");

                if (enumValueStr != null)
                {
                    Logs.Dbg.Log(mapping, this, "Add", "No mapping provided");

                    if (mapping != null)
                    {
                        Type typeofHeldEnums = GetTypeofHeldEnums();
                        Logs.Dbg.Log(typeofHeldEnums, this, "Add", "No enum type available");

                        if (typeofHeldEnums != null)
                        {
                            if (EnumHelper.EnumNameIsInSet(typeofHeldEnums, enumValueStr))
                            {
                                this.Add(mapping);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Converts the key to its name before the string-keyed base lookup. The inherited two- and
        /// three-key lookups reach this overload through virtual dispatch, so they get the same
        /// conversion.
        /// </summary>
        protected override ThreeKeyMappingBase GetMapping(object enumValue1)
        {
            ThreeKeyMappingBase mapping = null;

            Logs.Dbg.Log(enumValue1, this, "GetMapping", "No enum value provided");

            if (enumValue1 != null)
            {
                String enumValue1Str = enumValue1.ToString();
                Logs.Dbg.Log(enumValue1Str, this, "GetMapping", "No enum string available");

                if (enumValue1Str != null)
                {
                    mapping = base.GetMapping(enumValue1Str);
                }
            }
            
            return mapping;
        }

        /// <summary>
        /// Both keys become names before the inherited lookup. The result is cast to
        /// TwoKeyEnumMappingBase, so a child of any other TwoKeyMappingBase type makes the cast
        /// throw InvalidCastException.
        /// </summary>
        protected override TwoKeyMappingBase GetMapping(object enumValue1, object enumValue2)
        {
            TwoKeyEnumMappingBase mapping = null;

            Logs.Dbg.Log(enumValue1, this, "GetMapping", "No enum value1 provided");

            if (enumValue1 != null)
            {
                String enumValue1Str = enumValue1.ToString();
                Logs.Dbg.Log(enumValue1Str, this, "GetMapping", "No enum string1 available");

                if (enumValue1Str != null)
                {
                    Logs.Dbg.Log(enumValue2, this, "GetMapping", "No enum value2 provided");

                    if (enumValue2 != null)
                    {
                        String enumValue2Str = enumValue2.ToString();
                        Logs.Dbg.Log(enumValue2Str, this, "GetMapping", "No enum string2 available");

                        if (enumValue2Str != null)
                        {
                            mapping = (TwoKeyEnumMappingBase) base.GetMapping(enumValue1Str, enumValue2Str);
                        }
                    }
                }
            }
            
            return mapping;
        }

        /// <summary>
        /// Same scheme with three names; the cast to OneKeyEnumMappingBase likewise needs the enum
        /// variant of the child.
        /// </summary>
        protected override OneKeyMappingBase GetMapping(object enumValue1, object enumValue2, object enumValue3)
        {
            OneKeyEnumMappingBase mapping = null;

            Logs.Dbg.Log(enumValue1, this, "GetMapping", "No enum value1 provided");

            if (enumValue1 != null)
            {
                String enumValue1Str = enumValue1.ToString();
                Logs.Dbg.Log(enumValue1Str, this, "GetMapping", "No enum string1 available");

                if (enumValue1Str != null)
                {
                    Logs.Dbg.Log(enumValue2, this, "GetMapping", "No enum value2 provided");

                    if (enumValue2 != null)
                    {
                        String enumValue2Str = enumValue2.ToString();
                        Logs.Dbg.Log(enumValue2Str, this, "GetMapping", "No enum string2 available");

                        if (enumValue2Str != null)
                        {
                            Logs.Dbg.Log(enumValue3, this, "GetMapping", "No enum value3 provided");

                            if (enumValue3 != null)
                            {
                                String enumValue3Str = enumValue3.ToString();
                                Logs.Dbg.Log(enumValue3Str, this, "GetMapping", "No enum string3 available");

                                if (enumValue3Str != null)
                                {
                                    mapping = (OneKeyEnumMappingBase) base.GetMapping(enumValue1Str, enumValue2Str, enumValue3Str);
                                }
                            }
                        }
                    }
                }
            }
            
            return mapping;
        }

        /// <summary>
        /// Converts all four keys to names before the inherited chain. That chain calls back into
        /// the overrides above and finally asks the one-key child for the value of the fourth name;
        /// a null anywhere gives null.
        /// </summary>
        protected override object GetValue(object enumValue1, object enumValue2, object enumValue3, object enumValue4)
		{
            object value = null;

            Logs.Dbg.Log(enumValue1, this, "GetValue", "No enum value1 provided");

            if (enumValue1 != null)
            {
                String enumValue1Str = enumValue1.ToString();
                Logs.Dbg.Log(enumValue1Str, this, "GetValue", "No enum string1 available");

                if (enumValue1Str != null)
                {
                    Logs.Dbg.Log(enumValue2, this, "GetValue", "No enum value2 provided");

                    if (enumValue2 != null)
                    {
                        String enumValue2Str = enumValue2.ToString();
                        Logs.Dbg.Log(enumValue2Str, this, "GetValue", "No enum string2 available");

                        if (enumValue2Str != null)
                        {
                            Logs.Dbg.Log(enumValue3, this, "GetValue", "No enum value3 provided");

                            if (enumValue3 != null)
                            {
                                String enumValue3Str = enumValue3.ToString();
                                Logs.Dbg.Log(enumValue3Str, this, "GetValue", "No enum string3 available");

                                if (enumValue3Str != null)
                                {
                                    Logs.Dbg.Log(enumValue4, this, "GetValue", "No enum value4 provided");

                                    if (enumValue4 != null)
                                    {
                                        String enumValue4Str = enumValue4.ToString();
                                        Logs.Dbg.Log(enumValue4Str, this, "GetValue", "No enum string4 available");

                                        if (enumValue4Str != null)
                                        {
                                            value = base.GetValue(enumValue1Str, enumValue2Str, enumValue3Str, enumValue4Str);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            
            return value;
        }

        /// <summary>
        /// Single-key value lookup on this level, made with the name of the given object and
        /// answered by the base class's GetValue.
        /// </summary>
        public override object GetValue(object key)
        {
            object value = null;

            Logs.Dbg.Log(key, this, "GetValue", "No key provided");

            if (key != null)
            {
                String keyStr = key.ToString();
                Logs.Dbg.Log(keyStr, this, "GetValue", "No key string found");

                if (keyStr != null)
                {
                    value = base.GetValue(keyStr);
                }
            }

            return value;
        }

        /// <summary>
        /// Delegates to GetKeyStrings for this level.
        /// </summary>
        public String[] GetEnumNames()
        {
            return GetKeyStrings();
        }

        /// <summary>
        /// The this.GetMapping call goes to the enum override, so key1 may be an enum value; the
        /// cast needs the child to be a ThreeKeyEnumMappingBase.
        /// </summary>
        public String[] GetEnumNames(object key1)
        {
            String[] s = null;

            Logs.Dbg.Log(key1, this, "GetEnumNames", "No key1 provided");

            if (key1 != null)
            {
                ThreeKeyEnumMappingBase mapping = (ThreeKeyEnumMappingBase) this.GetMapping(key1);

                if (mapping != null)
                {
                    s = mapping.GetEnumNames();
                }
            }

            return s;
        }

        /// <summary>
        /// Both keys go through the enum two-key override, so they are converted to names before
        /// the lookup.
        /// </summary>
        public String[] GetEnumNames(object key1, object key2)
        {
            String[] s = null;

            Logs.Dbg.Log(key1, this, "GetEnumNames", "No key1 provided");

            if (key1 != null)
            {
                Logs.Dbg.Log(key2, this, "GetEnumNames", "No key1 provided");

                if (key2 != null)
                {
                    TwoKeyEnumMappingBase mapping = (TwoKeyEnumMappingBase) this.GetMapping(key1, key2);

                    if (mapping != null)
                    {
                        s = mapping.GetEnumNames();
                    }
                }
            }

            return s;
        }

        /// <summary>
        /// Although this calls base.GetMapping, that method reaches key1 and key2 through the
        /// virtual two-key lookup, so the enum override still converts them. key3, however, is
        /// passed unconverted to the two-key child's GetMapping.
        /// </summary>
        public String[] GetEnumNames(object key1, object key2, object key3)
        {
            String[] s = null;

            Logs.Dbg.Log(key1, this, "GetEnumNames", "No key1 provided");

            if (key1 != null)
            {
                Logs.Dbg.Log(key2, this, "GetEnumNames", "No key2 provided");

                if (key2 != null)
                {
                    Logs.Dbg.Log(key3, this, "GetEnumNames", "No key3 provided");

                    if (key3 != null)
                    {
                        OneKeyEnumMappingBase mapping = (OneKeyEnumMappingBase) base.GetMapping(key1, key2, key3);

                        if (mapping != null)
                        {
                            s = mapping.GetEnumNames();
                        }
                    }
                }
            }

            return s;
        }


        //-------------------------------------------------
        /// <summary>
        /// Dump the object as a string for debugging.
        /// </summary>
        /// <param name="indenter">Indentation object.</param>
        /// <param name="prefix">Prefix for this item.</param>
        /// <returns>The string describing the object.</returns>
        //-------------------------------------------------
        public override string Dump(Indentation indenter, string prefix)
        {
            // Appends the held enum type, one indent level deeper, to the base dump.
            String text  = base.Dump(indenter, prefix);
            
            indenter.Indent();

            text += Dump(indenter, m_typeofHeldEnums, "Type of Held Enums");
            
            indenter.UnIndent();
            
            return text;
        }
    }
}
