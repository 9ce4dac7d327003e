/*
 * A hashtable of RedirectionDescription objects, keyed by each descriptor's Key. It can be filled
 * from an array at construction and read back as typed arrays or as its keys. Adds go through a
 * type check, and GetValues casts each value after the same check.
 */
using System;
using System.Data.OleDb;
using System.Resources;
using System.Web;
using System.Windows.Forms;

using Common.BaseClasses;
using Common.Util;

namespace Common.Redirectors
{
    public class RedirectionDescriptionHashtable : HashtableBase
    {
        //#################### CONSTRUCTORS ####################
        public RedirectionDescriptionHashtable ()
        {
        }

        public RedirectionDescriptionHashtable ( RedirectionDescription [] descriptors )
        {
            if ( descriptors != null )
            {
                // Later descriptors with a Key already present go to Add with that key.
                foreach ( RedirectionDescription descriptor in descriptors )
                    Add ( descriptor.Key, descriptor ) ;
            }
        }

        //#################### INTERFACE - protected ####################

        protected virtual void Add ( Object key, Object obj )
        {
            // allow 'null' entries since they have meaning as RedirectionDescription's interpreted 
            // by RedirectionDescriptionHashtableInitializer derived classes
            if ( Common.Logging.Logs.Dbg.VerifiedClassTypeAndNonNull ( this, "Add", typeof ( RedirectionDescription ), obj, true ) )
                base.Add ( key, obj ) ;
        }


        //#################### INTERFACE - IRedirectionDescriptionHashtable ####################

        public virtual RedirectionDescription[] ToArray ()
        {
            // The array is sized from Count and filled in the hashtable's own enumeration order,
            // which does not follow insertion order.
            RedirectionDescription[] realArray = new RedirectionDescription [ this.Count ] ;
            base.Values.CopyTo( realArray, 0 ) ;
            return realArray ;
        }

        public virtual Object[] GetKeys ()
        {
            return HashtableHelper.GetKeys ( this ) ;
        }

        public virtual RedirectionDescription[] GetValues ()
        {
            // Returns null if the helper gives no values. Otherwise the array has one slot per
            // value, and any value that fails the check stays null in its slot.
            RedirectionDescription [] ret = null ;
            Object[] v = HashtableHelper.GetValues ( this ) ;
            if ( v != null )
            {
                ret = new RedirectionDescription [ v.Length ] ;
                int numObjects = v.Length ;
                for ( int i = 0 ; i < numObjects ; i ++ )
                {
                    Object obj = v[i] ;
                    if ( Common.Logging.Logs.Dbg.VerifiedClassTypeAndNonNull ( this, "GetValues", typeof ( RedirectionDescription ), obj, true ) )
                        ret[i] = (RedirectionDescription) obj ;
                }
            }
            return ret ;
        }
    }
}
