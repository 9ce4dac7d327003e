/*
 * Keeps a two-level mapping: a table, taken from GetMappings, holds OneKeyMappingBase children
 * under their own keys, and each child resolves the second key. Add registers a child and makes
 * this object its parent. GetValue and Remove find the child for key1 through GetMapping and then
 * hand key2 to it. A missing key1 or table gives null, or does nothing, instead of throwing.
 */
namespace Common.Mappings
{
   using System;
   using System.Collections;

   public abstract class TwoKeyMappingBase : MappingBase
   {
      protected TwoKeyMappingBase( object key )
         : base( key )
      {
      }

      protected TwoKeyMappingBase( object key, OneKeyMappingBase[] mappings )
         : base( key )
      {
         this.Add( mappings );
      }

      protected TwoKeyMappingBase()
         : base()
      {
      }

      protected void Add( OneKeyMappingBase[] mappings )
      {
         if (mappings != null)
         {
            int count = mappings.Length;
            for (int i = 0; i < count; i++)
            {
               OneKeyMappingBase m = mappings[i];
               // Null entries in the array are skipped, so one gap does not stop the rest from
               // being added.
               if (m != null)
               {
                  this.Add( m );
               }
            }
         }
      }

      protected void Add( OneKeyMappingBase mapping )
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
                     // The parent is set before the table insert. Hashtable.Add throws when the
                     // key is already present, so a second mapping with the same key is logged and
                     // dropped, and the first one stays.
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

      public virtual OneKeyMappingBase GetMapping( object key1 )
      {
         OneKeyMappingBase result = null;

         Logging.Logs.Dbg.Log( key1, this, "GetMapping", "No key1 provided" );
         if (key1 != null)
         {
            Hashtable mappings = this.GetMappings();
            Logging.Logs.Dbg.Log( mappings, this, "GetMapping", "No mappings available" );
            if (mappings != null)
            {
               // The as-cast gives null both for a missing key and for a stored value of another
               // type.
               result = mappings[key1] as OneKeyMappingBase;
            }
         }

         return result;
      }

      public virtual void Remove( object key1, object key2 )
      {
         OneKeyMappingBase mapping = this.GetMapping( key1 );
         if (mapping != null)
         {
            mapping.Remove( key2 );
         }
      }

      /// <summary>
      /// For example, GetValue(a, b) is null when no child is stored under a; otherwise it is
      /// whatever that child returns for b.
      /// </summary>
      public virtual object GetValue( object key1, object key2 )
      {
         object result = null;

         OneKeyMappingBase mapping = this.GetMapping( key1 );
         if (mapping != null)
         {
            result = mapping.GetValue( key2 );
         }

         return result;
      }
   }
}
