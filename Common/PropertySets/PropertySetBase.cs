/*
 * Reads typed values from an IPropertySetAdapter by key. Each reader asks the adapter for the
 * object under the key and reports through hadValue whether one was present. It then converts the
 * object's ToString text to an int or bool through Value. The adapter can be set at construction
 * or later through the Adapter property, and it must be set before any reader runs, since every
 * reader calls it directly.
 */
namespace Common.PropertySets
{
    using System;
    using Common.Converter.Values;
    using Common.PropertySets.Adapters;
    using Common.BaseClasses;
    using Common.Logging;

    public abstract class PropertySetBase : BaseClass
    {
        // ===========================================================
        // Variables
        // ===========================================================
        IPropertySetAdapter m_adapter;

        // ===========================================================
        // Constructors
        // ===========================================================
        protected PropertySetBase()
        {
        }

        /// <summary>
        /// A null adapter is accepted here and can be supplied later through Adapter.
        /// </summary>
        protected PropertySetBase(IPropertySetAdapter adapter)
        {
            Logs.Dbg.Log(adapter, this, "Constructor", "No adapter provided");

            m_adapter = adapter;
        }

        // ===========================================================
        // Properties
        // ===========================================================
        protected IPropertySetAdapter Adapter
        {
            get 
            {
                return m_adapter;
            }
            set
            {
                m_adapter = value;
            }
        }
        

        // ===========================================================
        // Methods
        // ===========================================================

        protected int IntValue(object key)
        {
            // Discards the presence flag, so a missing key and a stored -1 both give -1.
            bool hadValue = false;
            return IntValue(key, out hadValue);
        }

        protected int IntValue(object key, out bool hadValue)
        {
            // -1 is returned when the adapter has no value, so use this overload when -1 is itself
            // a valid setting; a present value is converted from its ToString text by Value.AsInt.
            int val = -1;
            hadValue = false;

            object valueStr = Adapter.GetValue(key);
            
            if (valueStr != null)
            {
                hadValue = true;

                val = new Value(valueStr.ToString()).AsInt();
            }

            return val;
        }

        protected String StringValue(object key)
        {
            bool hadValue = false;
            return StringValue(key, out hadValue);
        }

        protected String StringValue(object key, out bool hadValue)
        {
            // Null is returned when the adapter has no value; otherwise the object's ToString text
            // is returned.
            String valueStr = null;
            hadValue = false;

            object obj = Adapter.GetValue(key);

            if (obj != null)
            {
                hadValue = true;

                valueStr = obj.ToString();
            }

            return valueStr;
        }

        protected bool BoolValue(object key)
        {
            bool hadValue = false;
            return BoolValue(key, out hadValue);
        }

        protected bool BoolValue(object key, out bool hadValue)
        {
            // A missing key yields false, which cannot be told apart from a stored false unless
            // hadValue is checked.
            bool val = false;
            hadValue = false;

            object valueStr = Adapter.GetValue(key);        
        
            if (valueStr != null)
            {
                hadValue = true;
                val = new Value(valueStr.ToString()).AsBool();
            }

            return val;
        }
    }
}
