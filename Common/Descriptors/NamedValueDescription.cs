/*
 * Holds a name and a value, and converts the pair to and from the text "name=value". Both
 * properties pass the stored and returned strings through NewString. Parsing splits at the first
 * '=', so "a=b=c" gives name "a" and value "b=c". Text without '=' leaves both fields as they were
 * and logs the bad representation. ToString gives only the name, so GetStringRepresentation is the
 * form that round-trips.
 */
using System;
using Common.Logging;
using Common.BaseClasses;

namespace Common.Descriptors
{
	/// <summary>
	/// Describes a name and its value, represented as "name=value".
	/// </summary>
	public class NamedValueDescription : BaseClass, IDescriptor
	{
        // Data Members
        private string m_name;
        private string m_value;

        // Constructors
        public NamedValueDescription()
        {
		}

        public NamedValueDescription(string name, string value)
        {
            Name = name;
            Value = value;
		}

        public NamedValueDescription(string representation)
        {
            // An empty representation sets neither field.
            SetStringRepresentation(representation);
        }

        // Properties
        public string Name
        {
            get
            {
                return NewString(m_name);
            }
            set
            {
                Logs.Dbg.Log(EmptyObject(value), this, "Name", "No name provided");
                m_name = NewString(value);
            }
        }

        public string Value
        {
            get
            {
                return NewString(m_value);
            }
            set
            {
                Logs.Dbg.Log(EmptyObject(value), this, "Value", "No value provided");
                m_value = NewString(value);
            }
        }

        public virtual string GetStringRepresentation()
        {
            string output = "";

            output += Name;
            output += "=";
            output += Value;

            return output;
        }

        public virtual void SetStringRepresentation(string representation)
        {
            Logs.Dbg.Log(EmptyObject(representation), this, "SetStringRepresentation", "No representation provided");
            if (!EmptyObject(representation))
            {
                // IndexOf finds the first '=', so any later '=' stays in the value; "=x" gives an
                // empty name and "x=" an empty value.
                int equalsPos = representation.IndexOf('=');
                if (equalsPos >= 0)
                {
                    // parse the name into name
                    string name = representation.Substring(0, equalsPos);
                    Name = name;

                    // parse the value
                    string value = representation.Substring(equalsPos + 1);
                    Value = value;
                } else {
                    Logs.Dbg.Log(this, "SetStringRepresentation", "Bad string representation: '" + representation + "'");
                }
            }
        }

        public override string ToString()
        {
            return Name;
        }

    }
}
