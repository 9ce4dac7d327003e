using System;
using Common.Logging;
using Common.Util;
using Common.Converter.Values;
using Common.Converter.ValueLines;

namespace Common.Converter.Collections
{
	/// <summary>
	/// Allows for the storage of a collection of XmlAttributeValueLines
	/// </summary>
	public class XmlAttributeValueLineCollection : NewValueLineCollectionBase
	{
        // Constructors
        public XmlAttributeValueLineCollection()
        {
            // The EOR is "|" here, as in the other constructors, so a string of records is split
            // on "|".
            SetEOR("|");
		}

        public XmlAttributeValueLineCollection(ValueLineCollection collection) : base(collection, "|")
        {
		}

        /// <summary>
        /// The base constructor sets the EOR before calling Add. Add splits on EOR(), so "|" is in
        /// place when splitting happens.
        /// </summary>
        public XmlAttributeValueLineCollection(string valueLines) : base(valueLines, "|")
        {
		}

        // Operators
        /// <summary>
        /// Converts a string 's' into an XmlAttributeValueLine.
        /// </summary>
        /// <param name="s">is the string to turn into a XmlAttributeValueLine object.</param>
        /// <returns>Returns the XmlAttributeValueLine representation of the string given.</returns>
        protected override ValueLine GetLineFromString(string s) {
            return new XmlAttributeValueLine(s);
		}

        /// <summary>
        /// This overload is chosen for a collection of the same class and skips ConvertType.
        /// </summary>
        public void Add(XmlAttributeValueLineCollection collection)
        {
            AddWithoutConversion(collection);
        }

        /// <summary>
        /// Null stays null. Any other line is rebuilt as an XmlAttributeValueLine.
        /// </summary>
        protected override ValueLine ConvertType(ValueLine line)
        {
            ValueLine output = null;
            if (line != null)
            {
                output = new XmlAttributeValueLine(line);
            }
            return output;
        }
    }
}
