/*
 * Maps three levels of enum values to objects. Every enum argument is turned into its ToString
 * name before it reaches ThreeKeyMappingBase, so keys are stored and looked up as strings and a
 * caller may pass either the enum value or its name. The mapping's own key is the name of a
 * collection enum value, and m_typeofHeldEnums supplies the names that Add(enumValue, mapping)
 * accepts. A null argument, or a null string from ToString, at any level makes a lookup log and
 * return null.
 */
namespace Common.Mappings.Enums
{
   using System;

   using Common.Util;

   public abstract class ThreeKeyEnumMappingBase : ThreeKeyMappingBase
   {
      private Type m_typeofHeldEnums;

      public ThreeKeyEnumMappingBase(
         object collectionEnumValue,
         Type typeofHeldEnums,
         TwoKeyEnumMappingBase[] mappings
      )
      {
         // The key and held enum type are set before the mappings are added. The array Add
         // inherited from ThreeKeyMappingBase does not check names against the held type.
         this.SetCollectionEnumValue( collectionEnumValue );
         this.SetTypeofHeldEnums( typeofHeldEnums );
         this.Add( mappings );
      }

      public ThreeKeyEnumMappingBase()
         : base()
      {
      }

      protected void SetCollectionEnumValue( object collectionEnumValue )
      {
         Logging.Logs.Dbg.Log( collectionEnumValue, this, "SetCollectionEnumValue", "No collection enum value provided" );
         if (collectionEnumValue != null)
         {
            // An enum value such as Color.Red becomes the key "Red"; a null argument leaves the
            // key unchanged.
            string collectionEnumString = collectionEnumValue.ToString();
            this.SetKey( (object)collectionEnumString );
         }
      }

      protected string GetCollectionEnumValue()
      {
         // The cast assumes the key is a string, as SetCollectionEnumValue stores it.
         return (string)this.GetKey();
      }

      protected void SetTypeofHeldEnums( Type typeofHeldEnums )
      {
         Logging.Logs.Dbg.Log( typeofHeldEnums, this, "SetTypeofHeldEnums", "No Type provided" );
         m_typeofHeldEnums = typeofHeldEnums;
      }

      protected Type GetTypeofHeldEnums()
      {
         return m_typeofHeldEnums;
      }

      protected void Add( object enumValue, TwoKeyEnumMappingBase mapping )
      {
         Logging.Logs.Dbg.Log( enumValue, this, "Add", "No enum value provided" );
         if (enumValue != null)
         {
            string enumString = enumValue.ToString();
            Logging.Logs.Dbg.Log( enumString, this, "Add", "No enum string available" );
            if (enumString != null)
            {
               Logging.Logs.Dbg.Log( mapping, this, "Add", "No mapping provided" );
               if (mapping != null)
               {
                  Type type = this.GetTypeofHeldEnums();
                  Logging.Logs.Dbg.Log( type, this, "Add", "No enum type available" );
                  if (type != null)
                  {
                     // enumValue only gates the add: it must name a member of the held enum type,
                     // but the mapping is stored under its own key, not under enumString. A name
                     // outside the set is dropped without a log entry.
                     if (EnumHelper.EnumNameIsInSet( type, enumString ))
                     {
                        this.Add( mapping );
                     }
                  }
               }
            }
         }
      }

      public override TwoKeyMappingBase GetMapping( object enumValue1 )
      {
         TwoKeyMappingBase result = null;

         Logging.Logs.Dbg.Log( enumValue1, this, "GetMapping", "No enum value provided" );
         if (enumValue1 != null)
         {
            string enumString1 = enumValue1.ToString();
            Logging.Logs.Dbg.Log( enumString1, this, "GetMapping", "No enum string available" );
            if (enumString1 != null)
            {
               // ThreeKeyMappingBase.GetMapping(key1, key2) also reaches this override through
               // virtual dispatch, so the first key is converted there too; converting a string
               // again returns the same string.
               result = (TwoKeyMappingBase)base.GetMapping( enumString1 );
            }
         }

         return result;
      }

      public override OneKeyMappingBase GetMapping( object enumValue1, object enumValue2 )
      {
         OneKeyMappingBase result = null;

         Logging.Logs.Dbg.Log( enumValue1, this, "GetMapping", "No enum value1 provided" );
         if (enumValue1 != null)
         {
            string enumString1 = enumValue1.ToString();
            Logging.Logs.Dbg.Log( enumString1, this, "GetMapping", "No enum string1 available" );
            if (enumString1 != null)
            {
               Logging.Logs.Dbg.Log( enumValue2, this, "GetMapping", "No enum value2 provided" );
               if (enumValue2 != null)
               {
                  string enumString2 = enumValue2.ToString();
                  Logging.Logs.Dbg.Log( enumString2, this, "GetMapping", "No enum string2 available" );
                  if (enumString2 != null)
                  {
                     // The nested one-key mapping must be a OneKeyEnumMappingBase, because the
                     // base result is cast to it and another type would throw.
                     result = (OneKeyEnumMappingBase)base.GetMapping( enumString1, enumString2 );
                  }
               }
            }
         }

         return result;
      }

      public override object GetValue( object enumValue1, object enumValue2, object enumValue3 )
      {
         object result = null;

         Logging.Logs.Dbg.Log( enumValue1, this, "GetValue", "No enum value1 provided" );
         if (enumValue1 != null)
         {
            string enumString1 = enumValue1.ToString();
            Logging.Logs.Dbg.Log( enumString1, this, "GetValue", "No enum string1 available" );
            if (enumString1 != null)
            {
               Logging.Logs.Dbg.Log( enumValue2, this, "GetValue", "No enum value2 provided" );
               if (enumValue2 != null)
               {
                  string enumString2 = enumValue2.ToString();
                  Logging.Logs.Dbg.Log( enumString2, this, "GetValue", "No enum string2 available" );
                  if (enumString2 != null)
                  {
                     Logging.Logs.Dbg.Log( enumValue3, this, "GetValue", "No enum value3 provided" );
                     if (enumValue3 != null)
                     {
                        string enumString3 = enumValue3.ToString();
                        Logging.Logs.Dbg.Log( enumString3, this, "GetValue", "No enum string3 available" );
                        if (enumString3 != null)
                        {
                           // All three arguments must be non-null with non-null names. For
                           // example, (A, B, C) becomes the lookup "A", "B", "C" down the three
                           // levels.
                           result = base.GetValue( enumString1, enumString2, enumString3 );
                        }
                     }
                  }
               }
            }
         }

         return result;
      }

      public override object GetValue( object key )
      {
         object result = null;

         Logging.Logs.Dbg.Log( key, this, "GetValue", "No key provided" );
         if (key != null)
         {
            string keyString = key.ToString();
            Logging.Logs.Dbg.Log( keyString, this, "GetValue", "No key string found" );
            if (keyString != null)
            {
               // The single-key form converts the key the same way before the base lookup.
               result = base.GetValue( keyString );
            }
         }

         return result;
      }

      public string[] GetEnumNames()
      {
         // Returns the keys held at this level as strings, through GetKeyStrings.
         return GetKeyStrings();
      }

      public string[] GetEnumNames( object key1 )
      {
         string[] result = null;

         Logging.Logs.Dbg.Log( key1, this, "GetEnumNames", "No key provided" );
         if (key1 != null)
         {
            // The mapping found for key1 must be a TwoKeyEnumMappingBase because of this cast. An
            // unknown key gives null.
            TwoKeyEnumMappingBase mapping = (TwoKeyEnumMappingBase)this.GetMapping( key1 );
            if (mapping != null)
            {
               result = mapping.GetEnumNames();
            }
         }

         return result;
      }

      public string[] GetEnumNames( object key1, object key2 )
      {
         string[] result = null;

         Logging.Logs.Dbg.Log( key1, this, "GetEnumNames", "No key1 provided" );
         if (key1 != null)
         {
            Logging.Logs.Dbg.Log( key2, this, "GetEnumNames", "No key2 provided" );
            if (key2 != null)
            {
               // key1 and key2 go through the string-converting GetMapping above, and the names
               // come from the one-key mapping found there. Any missing level gives null.
               OneKeyEnumMappingBase mapping = (OneKeyEnumMappingBase)this.GetMapping( key1, key2 );
               if (mapping != null)
               {
                  result = mapping.GetEnumNames();
               }
            }
         }

         return result;
      }

      #region Dumpable Interface

      public override string Dump( BaseClasses.Indentation indenter, string prefix )
      {
         string result = base.Dump( indenter, prefix );

         indenter.Indent();
         // Adds the held enum type under the base's dump output, one level deeper.
         result += this.Dump( indenter, m_typeofHeldEnums, "Type of Held Enums" );
         indenter.UnIndent();

         return result;
      }

      #endregion Dumpable Interface
   }
}
