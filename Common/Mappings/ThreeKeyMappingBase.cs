/*
 * A three-level lookup. Child TwoKeyMappingBase entries sit in the hashtable from GetMappings,
 * each under its own key. Lookups walk key1 to a child, key2 to that child's one-key mapping, and
 * key3 to a value. Any missing level makes the lookup return null instead of throwing.
 */
namespace Common.Mappings
{
   using System;
   using System.Collections;

   public abstract class ThreeKeyMappingBase : MappingBase
   {
      protected ThreeKeyMappingBase( object key )
         : base( key )
      {
      }

      protected ThreeKeyMappingBase( object key, TwoKeyMappingBase[] mappings )
         : base( key )
      {
         this.Add( mappings );
      }

      protected ThreeKeyMappingBase()
         : base()
      {
      }

      protected void Add( TwoKeyMappingBase[] mappings )
      {
         // Null entries in the array are skipped, and a null array adds nothing.
         if (mappings != null)
         {
            int count = mappings.Length;
            for (int i = 0; i < count; i++)
            {
               TwoKeyMappingBase m = mappings[i];
               if (m != null)
               {
                  this.Add( m );
               }
            }
         }
      }

      protected void Add( TwoKeyMappingBase mapping )
      {
         Logging.Logs.Dbg.Log( mapping, this, "Add", "No mapping provided" );
         if (mapping != null)
         {
            object key = mapping.GetKey();
            Logging.Logs.Dbg.Log( key, this, "Add", "No key available from mapping" );
            if (key != null)
            {
               Hashtable mappings = this.GetMappings();
               Logging.Logs.Dbg.Log( mappings, this, "Add", "No mappings table available" );
               if (mappings != null)
               {
                  try
                  {
                     // The parent is set before inserting. Hashtable.Add throws on a duplicate
                     // key, so a second mapping with an existing key is logged and ignored and the
                     // first one stays.
                     mapping.SetParent( this );
                     mappings.Add( key, mapping );
                  }
                  catch (Exception e)
                  {
                     Logging.Logs.Dbg.Log( this, "Add", "Problem with Key[" + mapping.GetFullKeyName() + "]/Add ignored: " + e.Message );
                  }
               }
            }
         }
      }

      public virtual TwoKeyMappingBase GetMapping( object key1 )
      {
         TwoKeyMappingBase result = null;

         Logging.Logs.Dbg.Log( key1, this, "GetMapping", "No key1 provided" );
         if (key1 != null)
         {
            Hashtable mappings = this.GetMappings();
            Logging.Logs.Dbg.Log( mappings, this, "GetMapping", "No mappings available" );
            if (mappings != null)
            {
               try
               {
                  // The Hashtable indexer gives null for an unknown key. A stored value that is
                  // not a TwoKeyMappingBase throws on the cast, which the empty catch turns into
                  // null.
                  result = (TwoKeyMappingBase)mappings[key1];
               }
               catch
               {
               }
            }
         }

         return result;
      }

      public virtual OneKeyMappingBase GetMapping( object key1, object key2 )
      {
         OneKeyMappingBase result = null;

         TwoKeyMappingBase parent = this.GetMapping( key1 );
         if (parent != null)
         {
            result = parent.GetMapping( key2 );
         }

         return result;
      }

      public virtual object GetValue( object key1, object key2, object key3 )
      {
         object result = null;

         // For GetValue("a", "b", "c") the child under "a" is found first, then its one-key
         // mapping under "b", then that mapping's value for "c". A missing "b" returns null.
         OneKeyMappingBase mapping = this.GetMapping( key1, key2 );
         if (mapping != null)
         {
            result = mapping.GetValue( key3 );
         }

         return result;
      }
   }
}
