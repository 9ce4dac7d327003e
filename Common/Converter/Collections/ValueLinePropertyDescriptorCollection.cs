/*
 * Exposes a ValueLine's columns for data binding as a property descriptor collection, holding one
 * descriptor per position from the line's GetPropertyDescriptors.
 */
using System;
using Common.Properties;
using Common.Converter.ValueLines;
using Common.Logging;

namespace Common.Converter.Collections {
	/// <summary>
	/// Summary description for ValueLinePropertyDescriptorCollection.
	/// </summary>
	public class ValueLinePropertyDescriptorCollection : PropertyDescriptorCollectionBaseClass {
	
		public ValueLinePropertyDescriptorCollection(ValueLine line) : base(line.GetPropertyDescriptors()) {
		    
		}
	}
}
