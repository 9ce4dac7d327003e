/*
 * Abstract four-level mapping in which each child is a ThreeKeyMappingBase stored in the inherited
 * hashtable under the child's own key. A lookup walks down the levels: key1 selects the three-key
 * child, key2 is handed to that child for a two-key mapping, key3 to that one for a one-key
 * mapping, and key4 to the last for the value. A missing child at any level ends the walk with
 * null.
 */
namespace Common.Mappings
{
    using System;
    using System.Collections;
    using Common.BaseClasses;
    using Common.Logging;

    public abstract class FourKeyMappingBase : MappingBase
	{
        public FourKeyMappingBase(object key) : base(key)
        {
        }
        
        protected FourKeyMappingBase(object key, ThreeKeyMappingBase[] mappings) : base(key)
        {
            Add(mappings);
        }

        protected FourKeyMappingBase() : base()
        {
        }

        /// <summary>
        /// A null array or null entries are skipped.
        /// </summary>
        protected void Add(ThreeKeyMappingBase[] mappings)
        {
            if (mappings != null)
            {
                int count = mappings.Length;

                for (int i = 0; i < count; i++)
                {
                    ThreeKeyMappingBase mapping = mappings[i];

                    if (mapping != null)
                    {
                        Add(mapping);
                    }
                }
            }
        }

        /// <summary>
        /// The child is given this mapping as its parent before insertion. Hashtable.Add throws on
        /// a duplicate key; that exception is caught and passed to the debug log. The first mapping
        /// added under a key is therefore kept and a later one is dropped, though the dropped one's
        /// parent has already been set.
        /// </summary>
        protected void Add(ThreeKeyMappingBase mapping)
        {
            Logs.Dbg.Log(mapping, this, "Add", "No mapping provided");

            if (mapping != null)
            {
                object key = mapping.GetKey();
                Logs.Dbg.Log(key, this, "Add", "No key available from mapping");

                if (key != null)
                {
                    Hashtable mappings = this.GetMappings();
                    Logs.Dbg.Log(mappings, this, "Add", "No mappings table available");

                    if (mappings != null)
                    {
                        try
                        {
                            mapping.SetParent(this);
                            mappings.Add(key, mapping);
                        }
                        catch (Exception e)
                        {
                            Logs.Dbg.Log(this, "Add", "Problem with Key[" + mapping.GetFullKeyName() + "]/Add ignored: " + e.Message);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The hashtable indexer returns null for an unknown key, and the empty catch also turns an
        /// entry that is not a ThreeKeyMappingBase into null.
        /// </summary>
        protected virtual ThreeKeyMappingBase GetMapping(object key1)
        {
            ThreeKeyMappingBase mapping = null;

            Logs.Dbg.Log(key1, this, "GetMapping", "No key1 provided");

            if (key1 != null)
            {
                Hashtable mappings = this.GetMappings();
                Logs.Dbg.Log(mappings, this, "GetMapping", "No mappings available");

                if (mappings != null)
                {
                    try
                    {
                        mapping = (ThreeKeyMappingBase) mappings[key1];
                    }
                    catch {}
                }
            }
            
            return mapping;
        }


        /// <summary>
        /// Calls the one-key overload virtually, so subclass overrides such as key conversion apply
        /// at each level.
        /// </summary>
        protected virtual TwoKeyMappingBase GetMapping(object key1, object key2)
        {
            TwoKeyMappingBase mapping = null;

            ThreeKeyMappingBase mapping3Tuple = this.GetMapping(key1);

            if (mapping3Tuple != null)
            {
                mapping = mapping3Tuple.GetMapping(key2);
            }

            return mapping;
        }


        protected virtual OneKeyMappingBase GetMapping(object key1, object key2, object key3)
        {
            OneKeyMappingBase mapping = null;

            TwoKeyMappingBase mapping2Tuple = this.GetMapping(key1, key2);

            if (mapping2Tuple != null)
            {
                mapping = mapping2Tuple.GetMapping(key3);
            }

            return mapping;
        }


        /// <summary>
        /// Returns the value for a full four-key path, or null if any of the first three levels is
        /// missing.
        /// </summary>
        protected virtual object GetValue(object key1, object key2, object key3, object key4)
        {
            object val = null;

            OneKeyMappingBase mapping1Tuple = this.GetMapping(key1, key2, key3);

            if (mapping1Tuple != null)
            {
                val = mapping1Tuple.GetValue(key4);
            }

            return val;
        }
	}
}
