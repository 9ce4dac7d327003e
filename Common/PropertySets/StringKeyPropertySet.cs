/*
 * Exposes the adapter of PropertySetBase as a string-keyed indexer that reads and writes raw
 * objects without conversion.
 */
namespace Common.PropertySets
{
    using Common.PropertySets.Adapters;

    public class StringKeyPropertySet : PropertySetBase
    {
        //===========================================================
        //Constructors
        //===========================================================

        public StringKeyPropertySet() : base()
        {
        }


        public StringKeyPropertySet(IPropertySetAdapter adapter) : base(adapter)
        {
        }



        /// <summary>
        /// The value associated with a specific property name
        /// </summary>
        public object this[string key]
        {
            // Both accessors need the adapter to be set, or they throw NullReferenceException.
            get
            {
                return Adapter.GetValue(key);
            }

            set
            {
                Adapter.SetValue(key, value);
            }
        }
    }
}
