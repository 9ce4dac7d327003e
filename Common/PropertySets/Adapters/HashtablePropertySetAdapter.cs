/*
 * Property-set adapter backed by a Hashtable, either a new one or one passed in, which is then
 * shared with the caller.
 */
using System;
using System.Collections;
using Common.BaseClasses;
using Common.Logging;

namespace Common.PropertySets.Adapters
{
	/// <summary>
	/// Summary description for HashtablePropertySetAdapter.
	/// </summary>
	public class HashtablePropertySetAdapter : PropertySetAdapterBase
	{
		private Hashtable m_values;

		public HashtablePropertySetAdapter()
		{
            m_values = new Hashtable();
		}

        public HashtablePropertySetAdapter(Hashtable hashtableToUse)
        {
            Logs.Dbg.Log(hashtableToUse, this, "Constructor", "No hashtable provided");
            m_values = hashtableToUse;
        }

        /// <summary>
        /// A missing key returns null; a null key makes Hashtable.Contains throw
        /// ArgumentNullException.
        /// </summary>
        public override object GetValue(object key)
        {
            object val = null;
            if ( m_values.Contains(key) )
            {
                val = m_values[key];
            }
            return (val);
        }

        /// <summary>
        /// Adds a new key or overwrites an existing one.
        /// </summary>
        public override void SetValue(object key, object val)
        {
            m_values[key] = val;
        }
	}
}
