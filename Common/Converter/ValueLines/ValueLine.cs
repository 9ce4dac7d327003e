/*
 * Holds one row of named values in a ValueCollection and exposes it as a list, as a typed list for
 * data binding, and through accessors by position and by name. Name-based calls resolve the name
 * to a position through the collection and then use the position-based path. Setting by position
 * pads the row with empty Values so that any index can be written. GetPropertyDescriptors turns
 * each position into a ValuePropertyDescriptor, and ValueLinePropertyDescriptorCollection wraps
 * these for binding.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Collections.Specialized;
using Common.BaseClasses;
using Common.Util;
using Common.Converter.Collections;
using Common.Converter.Values;
using Common.Logging;

namespace Common.Converter.ValueLines {
	/// <summary>
	/// Summary description for ValueLine.
	/// </summary>
	[TypeConverter(typeof(ValueLineTypeConverter))]
	public class ValueLine : BaseClass, ITypedList, IList, ICollection, IEnumerable {
		/// <summary>
		/// Holds both the values and their names; its positions are the column indexes the
		/// accessors use.
		/// </summary>
		private ValueCollection				m_values = new ValueCollection();

		public ValueLine() {
		}

		/// <summary>
		/// Copies through SetValueLine; valueLine must not be null because its field is read
		/// directly.
		/// </summary>
		public ValueLine(ValueLine valueLine) {
			SetValueLine(valueLine);
		}
		
		public ValueLine(IList collection) {
			m_values = new ValueCollection(collection);
		}
		public ValueLine Clone() {
			return new ValueLine(this);
		}



		/// <summary>
		/// A null value leaves the line empty rather than adding an empty Value.
		/// </summary>
		public ValueLine(Value theValue) {
			Logs.Dbg.Log(theValue, this, "Constructor", "No value");
			if (theValue != null) {
				Add(theValue);
			}
		}

		public ValueLine(DateTime dateTime) {
			SetDateTimeValueLine(dateTime);
		}
		
		/// <summary>
		/// Builds a two-column line with the short date at 0 and the short time at 1, then takes
		/// its values. Each SetValueAt on the empty temporary line pads by one, so the result has
		/// exactly two values.
		/// </summary>
		protected void SetDateTimeValueLine(DateTime dateTime) {
			string dateString = dateTime.ToShortDateString();
			if (dateString != null) {
				string timeString = dateTime.ToShortTimeString();
				if (timeString != null) {
					ValueLine dateTimeLine = new ValueLine();
					dateTimeLine.SetValueAt(new Value(dateString),0);
					dateTimeLine.SetValueAt(new Value(timeString),1);
					SetValueLine(dateTimeLine);
				}
			}
		}

		protected void SetValues(ValueCollection values) {
			m_values = new ValueCollection(values);
		}
			
		public void SetNameAt(string name, int position) {
			Logs.Dbg.Log(name, this, "SetNameAt", "No name provided");
			if (name != null) {
				if (m_values == null) {
					m_values = new ValueCollection();
				}
				m_values.SetNameAt(name, position);
			}
		}
		
		
		public void SetNames(string[] names) {
			Logs.Dbg.Log(names, this, "SetNames", "No names provided");
			if (names != null) {
				if (m_values == null) {
					m_values = new ValueCollection();
				}
				m_values.SetNames(names);
			}
		}

		public string GetNameAt(int position) {
			string	retVal = null;
			if (m_values != null) {
				retVal = m_values.GetNameAt(position);
			}
			return retVal;
		}
		public Value GetValue(string name) {
			Value retVal = null;
			Logs.Dbg.Log(name, this, "GetValue", "No name provided");
			if (name != null) {
				if (m_values != null) {
					retVal = m_values.GetValue(name);
				}
			}
			return retVal;
		}
		
		public string GetValueString(string name) {
			string retVal = null;
			Logs.Dbg.Log(name, this, "GetValueString", "No name provided");
			if (name != null) {
				if (m_values != null) {
					retVal = m_values.GetValueString(name);
				}
			}
			return retVal;
		}

		public int GetNamePosition(string name) {
			int retVal = -1;
			Logs.Dbg.Log(name, this, "GetNamePosition", "No name provided");
			if (name != null) {
				if (m_values != null) {
					retVal = m_values.GetNamePosition(name);
				}
			}
			return retVal;
		}

		protected void ClearValues() {
			Clear();
		}
		
		

		/// <summary>
		/// Replaces this line's collection with a new ValueCollection built from the other's, so
		/// the two lines no longer share a collection object.
		/// </summary>
		public void SetValueLine(ValueLine valueLine) {
			m_values = new ValueCollection(valueLine.m_values);
		}
				
		
		/// <summary>
		/// Pads with empty Values until position exists, then stores a new Value built from val
		/// rather than val itself. Example: with 2 values and position 4, the loop runs for i =
		/// 0..2 and adds 3 Values, so Count becomes 5 and index 4 is valid. Nothing happens when
		/// the collection is null.
		/// </summary>
		public void SetValueAt(Value val, int position) {
			if (m_values != null) {
				int	numValues = m_values.Count;
				if (position >= numValues) {
					for (int i = 0; i <= (position - numValues); i++) {
						m_values.Add(new Value());
					}
				}
				m_values.SetValueAt(new Value(val), position);
			}
		}
		public void SetStringAt(string val, int position) {
			SetValueAt(new Value(val), position);
		}
		public void SetIntAt(int val, int position) {
			SetValueAt(new Value(val), position);
		}
		


		/// <summary>
		/// A name that doesn't resolve gives position -1 and leaves the line unchanged; no column
		/// is created for it.
		/// </summary>
		public void SetValueAt(Value val, string name) {
			int position = GetNamePosition(name);
			Logs.Dbg.Log((position < 0), this, "SetValueAt", "No position for field named "+name);
			if (position >= 0) {
				SetValueAt(val, position);
			}
		}
		
		public void SetStringAt(string val, string name) {
			SetValueAt(new Value(val), name);
		}
		
		public void SetIntAt(int val, string name) {
			SetValueAt(new Value(val), name);
		}
		public void RemoveAt(int position){
			m_values.RemoveAt(position);
		}

		public override string Dump(Indentation indent, string prefix) {
			string retVal = base.Dump(indent, prefix);
			indent.Indent();
				retVal += Dump(indent, m_values, "Values");
			indent.UnIndent();
			return retVal;
		}
	
		public Value GetValueAt(int pos) {
			Value	retVal = null;
			if (m_values != null) {
				retVal = (Value)m_values[pos];
			}
			return retVal;
		}
		public string GetStringAt(int pos) {
			string retVal = null;
			Value val = GetValueAt(pos);
			if (val != null) {
				retVal = val.AsString();
			}
			return retVal;
		}
		/// <summary>
		/// Returns -1 when no Value is found at pos, which can't be told apart from a stored -1.
		/// </summary>
		public int  GetIntAt(int pos) {
			int retVal = -1;
			Value val = GetValueAt(pos);
			if (val != null) {
				retVal = val.AsInt();
			}
			return retVal;
		}

		/// <summary>
		/// Only a null value is skipped; the name is passed on even when it is null.
		/// </summary>
		public void InsertAt(Value val, string name, int position) {
			Logs.Dbg.Log(val, this, "InsertAt", "No value provided");
			if (val != null) {
				Logs.Dbg.Log(name, this, "InsertAt", "No name provided");
				if (val != null) {
					m_values.InsertAt(val, name, position);
				}
			}
		}

		public ValueCollection GetValues() { return m_values; }

		public StringCollection GetNames() {
			StringCollection retVal = null;
			if (m_values != null) {
				retVal = m_values.GetNames();
			}
			return retVal;
		}
		public void ClearNames() {
			if (m_values != null) {
				m_values.ClearNames();
			}
		}
		
		/// <summary>
		/// Produces its text by wrapping this line in a CommaSeparatedValueLine and asking that
		/// line for its string.
		/// </summary>
		public virtual string GetString() {
			string  theRetVal = null;
			CommaSeparatedValueLine csvLine = new CommaSeparatedValueLine(this);
			theRetVal = csvLine.GetString();
			return theRetVal;
		}
		
		public virtual string[] GetValueStringArray() {
			string[]	theRetVal = new string[Count];
			for(int i = Count, j = 0; j < i; j++) {
				theRetVal[j] = GetStringAt(j);
			}
			return theRetVal;
		}

		/// <summary>
		/// True when both lines share the same collection, or when the collections compare equal;
		/// otherItem must not be null. This overload does not override object.Equals.
		/// </summary>
		public bool Equals(ValueLine otherItem) {
			return m_values == otherItem.m_values || ( m_values != null && m_values.Equals(otherItem.m_values) );
		}

#region Added to support new email classes
		public void SetAllValuesFrom(ValueCollection collection) { SetValues(collection); }
		public void SetAllNamesFrom(ValueCollection collection) {
			if (m_values == null) {
				m_values = new ValueCollection();
			}
			if (collection != null) {
				m_values.SetAllNamesFrom(collection);
			} else {
				m_values.SetAllNamesFrom((ValueCollection)null);
			}
		}
		/// <summary>
		/// Sets names first. SetAllValuesFrom then replaces m_values with a new collection built
		/// from the argument, so the result holds whatever that constructor carries over.
		/// </summary>
		public void SetAllNamesAndValuesFrom(ValueCollection collection) {
			SetAllNamesFrom(collection);
			SetAllValuesFrom(collection);
		}
		/// <summary>
		/// Unlike the ValueCollection overload, this works on the existing collection instead of
		/// replacing it.
		/// </summary>
		public void SetAllValuesFrom(ValueLine line) {
			if (m_values == null) {
				m_values = new ValueCollection();
			}
			if (line != null) {
				m_values.SetAllValuesFrom(line.GetValues());
			} else {
				m_values.SetAllValuesFrom((ValueLine)null);
			}
		}
		public void SetAllNamesFrom(ValueLine line) {
			if (m_values == null) {
				m_values = new ValueCollection();
			}
			if (line != null) {
				m_values.SetAllNamesFrom(line);
			} else {
				m_values.SetAllNamesFrom((ValueLine)null);
			}
		}
		public void SetAllNamesAndValuesFrom(ValueLine collection) {
			SetAllNamesFrom(collection);
			SetAllValuesFrom(collection);
		}

		/// <summary>
		/// A position counts as empty when its string form is null or "".
		/// </summary>
		public bool ValueIsEmpty(int position) {
			bool	retVal = true;
			string val = GetStringAt(position);
			if ((val != null) && (val.CompareTo("") != 0)) {
				retVal = false; 
			}
			return retVal;
		}

		/// <summary>
		/// Stops at the first non-empty position; a line with no values counts as all empty.
		/// </summary>
		public bool AllValuesAreEmpty() {
			bool	retVal = true;
			for (int i = Count, j = 0; j < i; j++) {
				if (!ValueIsEmpty(j)) {
					retVal = false;
					break;
				}
			}
			return retVal;
		}
#endregion		
		
		// Begin Collection Interface Implementation

		public int Add(object val) {
			// null becomes an empty Value and a string is wrapped in one, while a Value is added
			// as the same object. Any other type is logged and not added, yet the method still
			// returns Count - 1, for example 2 for a line of 3 values.
			if (val == null) {
				m_values.Add(new Value());
			} else if (val is string) {
				m_values.Add(new Value((string)val));
			} else if (val is Value) {
				m_values.Add((Value)val);
			} else {
				Logs.Dbg.Log(this, "Add", "Value to be added is of the wrong type ("+HelperClassBase.ShortClassName(val)+")");
			}
			return (m_values.Count - 1);
		}
		
		public void Clear() {
			m_values.Clear();
		}
		
		public bool Contains(object val) {
			 return m_values.Contains(val);
		}

		public int IndexOf(object val) {
			return m_values.IndexOf(val);
		}
		
		/// <summary>
		/// Unlike Add, a string is inserted as the raw string, not wrapped in a Value.
		/// </summary>
		public void Insert(int index, object val) {
			if ((val is string) || (val is Value)) {
				m_values.Insert(index, val);
			} else {
				Logs.Dbg.Log(this, "Insert", "The value to insert is of the wrong type (" + val.GetType().ToString() + ")");
			}
		}

		public void Remove(object val) {
			m_values.Remove(val);
		}

		public void CopyTo(Array array, int index) {
			m_values.CopyTo(array, index);
		}

		public IEnumerator GetEnumerator() {
			return m_values.GetEnumerator();
		}

		// Implement ITypedList interface

		public PropertyDescriptor[] GetPropertyDescriptors() {
			// Builds one descriptor per position and uses the index as text ("0", "1", ...) for a
			// position with no name. Any position holding no Value gets an empty one written into
			// it, so calling this changes the line.
			PropertyDescriptor[]	retVal = new PropertyDescriptor[this.Count];
			for (int i = 0; i < this.Count; i++) {
				string name = GetNameAt(i);
				if (name == null) {
					name = i.ToString();
				}
				Value val = GetValueAt(i);
				if (val == null) {
					val = new Value();
					SetValueAt(val, i);
				}
				retVal[i] = new ValuePropertyDescriptor(name, val);
			}
			return retVal;
		}

		public PropertyDescriptorCollection
			GetItemProperties(PropertyDescriptor[] listAccessors) {
			// listAccessors is ignored; a new collection is built from the line's current columns
			// on each call.
			return new ValueLinePropertyDescriptorCollection(this);
		}

		public string GetListName(PropertyDescriptor[] listAccessors) { return null; }

		/// <summary>
		/// True only when the count matches exactly.
		/// </summary>
		public bool ValidateNumberOfFields(int shouldHaveCount) {
			return (Count == shouldHaveCount);
		}
		
		public bool IsFixedSize {
			get {
				return m_values.IsFixedSize;
			}
		}
		public bool IsReadOnly {
			get {
				return false;
			}
		}
		
		// By index, sets to object and by name, does it too (Value is an object) !
		
		public object this[int index] {
			get {
				return m_values[index];
			}
			// Stores the object as given, without the type handling that Add applies.
			set {
				m_values[index] = value;
			}
		}
		public object this[string name] { 
			get { 
				return GetValue(name);
			}
			// Stores the text from value.ToString(), so value must not be null; an unknown name
			// changes nothing.
			set {
				SetValueAt(new Value(value.ToString()), name);
			}
		}

		public int Count {
			get {
				return m_values.Count;
			}
		}

		public bool IsSynchronized {
			get {
				return m_values.IsSynchronized;
			}
		}

		public object SyncRoot {
			get {
				return m_values.SyncRoot;
			}
		}
	}
}
