/*
 * A hashtable whose Add stores only values that pass the Dbg type-and-null verification against
 * IObjectToCreateDescription, with accessors that return keys and values as arrays.
 */
namespace Common.Factories
{
   using System;

   using Common.BaseClasses;
   using Common.Util;
   using Common.Logging.Logs;

   public class IObjectToCreateDescriptionHashtable : HashtableBase
   {
      public IObjectToCreateDescriptionHashtable()
         : base()
      {
      }

      public virtual void Add( object key, object obj )
      {
         if (Logging.Logs.Dbg.VerifiedClassTypeAndNonNull(this, "Add", typeof(IObjectToCreateDescription), obj, true))
         {
            base.Add( key, obj );
         }
      }

      public virtual IObjectToCreateDescription[] ToArray()
      {
         IObjectToCreateDescription[] result = new IObjectToCreateDescription[ this.Count ];
         // Values.CopyTo fills the typed array in the hashtable's own enumeration order, which is
         // not necessarily insertion order.
         this.Values.CopyTo( result, 0 );
         return result;
      }

      public virtual object[] GetKeys()
      {
         return HashtableHelper.GetKeys( this );
      }

      public virtual IObjectToCreateDescription[] GetValues()
      {
         IObjectToCreateDescription[] result = null;

         // Returns null if the helper gives no array. An element that fails verification is left
         // null at its index, so the array keeps the table's length but may hold nulls.
         object[] objs = HashtableHelper.GetValues( this );
         if (objs != null)
         {
            result = new IObjectToCreateDescription[objs.Length];
            int count = objs.Length;
            for (int i = 0; i < count; i++)
            {
               object o = objs[i];
               if (Logging.Logs.Dbg.VerifiedClassTypeAndNonNull( this, "GetValues", typeof( IObjectToCreateDescription ), o, true ))
               {
                  result[i] = (IObjectToCreateDescription)o;
               }
            }
         }

         return result;
      }
   }
}
