/*
 * Holds an ordered list of Value objects and, beside it, a list of names matched to the values by
 * position. Names can be fewer than values, and a value at an index with no name entry has no
 * name. Add(name, value), SetNameAt and the remove methods keep the two lists aligned by index,
 * and GetValue looks a name up to find its position in the value list. Copying from another
 * collection or a ValueLine builds a new Value from each source value. After SetAllNamesFrom is
 * given a source without names, the names list is null and the name methods log an error.
 */
using System;
using System.Collections;
using System.Collections.Specialized ;
using Common.Util;
using Common.BaseClasses;
using Common.Logging.Logs ;
using Common.Converter.Values ;
using Common.Converter.ValueLines;

namespace Common.Converter.Collections {
	public class ValueCollection : BaseCollectionBase {
		/// <summary>
		/// Name for the value at the same index. It may be shorter than the value list, and it is
		/// set to null only by the SetAllNamesFrom methods.
		/// </summary>
		StringCollection m_names=new StringCollection();
		public ValueCollection() : base() {
		}
		
		/// <summary>
		/// Each element is stored through its ToString text, and a null element is passed on as a
		/// null string.
		/// </summary>
		public ValueCollection(IList collection) : base() {
			Dbg.Log(collection, this, "Constructor", "No IList provided" ) ;
			if ( collection != null ) {
				int count = collection.Count ;
				for ( int i = 0 ; i < count ; i ++ ) {
					string val = null ;
					object obj = (object) collection[i];
					if ( obj != null ) {
						val = obj.ToString() ;
					}
					Add(val) ;
				}
			}
		}
		
		/// <summary>
		/// Values are copied with AddCollection. Names are copied only when the source has some,
		/// and otherwise the empty list from the field initializer stays in place.
		/// </summary>
		public ValueCollection(ValueCollection collection) {
			if ( collection != null ) {
				this.AddCollection(collection) ;
				StringCollection names=collection.m_names ;
				int count=names.Count ;
				if ( count > 0 ) {
					m_names=new StringCollection() ;
					for ( int i = 0 ; i < count ; i++) {
						m_names.Add(names[i]) ;
					}
				}
			}
		}
		
		public ValueCollection Clone() {
			return new ValueCollection(this) ;
		}
		
		/// <summary>
		/// Each non-null source value is rebuilt with the Value copy constructor before it is
		/// appended, and null entries are skipped. Existing values and all names are left as they
		/// are.
		/// </summary>
		public void AddCollection(ValueCollection collection) {
			if ( collection != null ) {
				int count = collection.Count ;
				for ( int i = 0 ; i < count ; i ++ ) {
					Value ch = (Value) collection[i] ;
					if ( ch != null ) {
						Value newCh = new Value(ch) ;
						this.Add(newCh) ;
					}
				}
			}
		}
		
		public void
			AddValueLine(ValueLine collection) {
			if ( collection != null ) {
				ValueCollection newCollection=collection.GetValues() ;
				this.AddCollection(newCollection);
			}
		}
		
		/// <summary>
		/// Only the values are replaced. The names keep their positions, so they may no longer
		/// match the new values.
		/// </summary>
		public void SetCollection(ValueCollection collection) {
			Clear() ;
			this.AddCollection(collection) ;
		}
		
		/// <summary>
		/// A null argument is stored as an empty Value, so the list never holds null through this
		/// path.
		/// </summary>
		public void Add(Value val) {
			if ( val == null ) {
				val = new Value() ;
			}
			List.Add(val ) ;
		}
		
		public void Add(string val) {
			Add( new Value(val) ) ;
		}
		
		/// <summary>
		/// The value is appended first, so its index is Count-1 and the name goes to that slot.
		/// When name is null, nothing is added at all.
		/// </summary>
		public void Add(string name, Value val) {
			Dbg.Log(name, this, "Add(String, Value)", "No name provided" ) ;
			if ( name != null ) {
				if ( val == null ) {
					val = new Value() ;
				}
				Add(val) ;
				int pos=this.Count ;
				SetNameAt(name, pos-1) ;
			}
		}
		
		public void Add(string name, string val) {
			Add( name, new Value(val) ) ;
		}
		
		/// <summary>
		/// The name at the same index is removed only if the names list reaches that far, which
		/// keeps later names aligned with their values.
		/// </summary>
		public override void RemoveAt(int index) {
			base.RemoveAt(index) ;
			if ( m_names != null && index < m_names.Count ) {
				m_names.RemoveAt(index) ;
			}
		}

		/// <summary>
		/// A position outside 0..Count-1 is ignored without an error, and that includes the -1
		/// passed in by Remove(object) when the object is not found.
		/// </summary>
		public void Remove(int position) {
			if ( position >= 0 && position < Count ) {
				List.RemoveAt(position) ;
				if ( m_names != null ) {
					if ( position < m_names.Count ) {
						m_names.RemoveAt(position) ;
					}
				}
			}
		}

		public void InsertAt(Value val, string name, int position) {
			Dbg.Log(val, this, "InsertAt", "No value provided" ) ;
			if ( val != null ) {
				Dbg.Log(name, this, "InsertAt", "No name provided" ) ;
				if ( val != null ) {
					try {
						List.Insert(position, val) ;
						if ( m_names != null ) {
							m_names.Insert(position, name) ;
						}
					} catch ( Exception e ) {
						Dbg.LogExceptionError(this, "InsertAt", e) ;
					}
				}
			}
		}
		
		public void InsertAt(string val, string name, int position) {
			Dbg.Log(val, this, "InsertAt", "No value provided" ) ;
			if ( val != null ) {
				Dbg.Log(name, this, "InsertAt", "No name provided" ) ;
				if ( val != null ) {
					InsertAt(new Value(val), name, position) ;
				}
			}
		}
		
		/// <summary>
		/// When position is past the end, the list is padded with empty Values. For example, with
		/// Count 2 and position 4, empty Values are added at 2, 3 and 4, and then index 4 is
		/// replaced.
		/// </summary>
		public void SetValueAt(Value val, int position) {
			if ( val == null ) {
				val=new Value();
			}
			while ( position >= Count ) {
				Add(new Value()) ;
			}
			InnerList[position] = val;
		}
		public void SetStringAt(string val, int position) {
			Value v=(Value) new Value(val);
			SetValueAt(v, position) ;
		}
		
		public override string Dump(Indentation indenter, string prefix) {
			string msg=base.Dump(indenter, prefix);
			indenter.Indent();
			msg += this.Dump(indenter, m_names, "Names");
			indenter.UnIndent();
			return msg ;
		}

		/// <summary>
		/// Missing name slots are filled with "" up to pos. For example, with one name and pos 3,
		/// "" is added at 1, 2 and 3, and then index 3 is set.
		/// </summary>
		public virtual void SetNameAt(string name, int pos) {
			if ( m_names != null ) {
				while ( pos >= m_names.Count ) {
					m_names.Add("") ;
				}
				m_names[pos] = name ;
			} else {
				SetMissingNamesError("SetNameAt") ;
			}
		}
		
		/// <summary>
		/// Names are set at their array index, and null entries leave the existing name at that
		/// index unchanged.
		/// </summary>
		public void SetNames(string[] names) {
			Dbg.Log(names, this, "SetNames", "No names provided" ) ;
			if ( names != null ) {
				int count = names.Length ;
				for ( int i = 0 ; i < count ; i++ ) {
					String name=names[i] ;
					if ( name != null ) {
						SetNameAt(name, i) ;
					}
				}
			}
		}
		
		/// <summary>
		/// Replaces the names with a new empty list, which also brings back name handling after a
		/// SetAllNamesFrom call left the list null.
		/// </summary>
		public void ClearNames() {
			m_names=new StringCollection();
		}

		/// <summary>
		/// Appends the name at the end of the names list, which is not necessarily the index of the
		/// last value.
		/// </summary>
		public virtual void AddName(string name) {
			if ( m_names != null ) {
				int pos=m_names.Count ;
				SetNameAt(name, pos) ;
			} else {
				SetMissingNamesError("AddName");
			}
		}
		
		/// <summary>
		/// Returns null when pos is past the last name.
		/// </summary>
		public virtual string GetNameAt(int pos) {
			string ret=null ;
			if ( m_names != null ) {
				if ( pos < m_names.Count ) {
					ret=m_names[pos] ;
				}
			} else {
				SetMissingNamesError("GetNameAt");
			}
			return ret ;
		}
		
		public Value GetValue(string name) {
			Value ret=null ;
			Dbg.Log(name, this, "GetValue", "No name provided" ) ;
			if ( name != null ) {
				int pos=GetNamePosition(name) ;
				if ( pos >= 0 ) {
					ret = (Value) this[pos];
				}
			}
			return ret ;
		}

		public bool Contains(object val) {
			return List.Contains(val);
		}
		public int IndexOf(object val) {
			return List.IndexOf(val) ;
		}
		/// <summary>
		/// A string is wrapped in a new Value. A name "" is inserted only when index lies inside
		/// the names list, so the names after it shift along with their values.
		/// </summary>
		public void Insert(int index, object val) {
			if ( val is string || val is Value ) {
				List.Insert(index, (val is string) ? new Value((string)val) : val) ;
				if ( m_names != null && index < m_names.Count ) {
					m_names.Insert(index, "") ;
				}
			} else {
				Dbg.Log( this,  "Insert", 
						"Value to insert is of the wrong type (" + (val == null ? "null" : val.GetType().ToString()) + ")") ;
			}
		}
		public void Remove(object val) {
			Remove(List.IndexOf(val));
		}
		public void CopyTo(Array array, int index) {
			List.CopyTo(array, index) ;
		}
		
		public string GetValueString(string name) {
			string ret=null;
			Dbg.Log(name, this, "GetValueString", "No name provided" ) ;
			if ( name != null ) {
				Value val=GetValue(name) ;
				if ( val != null ) {
					ret = val.AsString() ;
				}
			}
			return ret;
		}
		
		/// <summary>
		/// A linear scan that returns the first index whose name compares equal with
		/// string.CompareTo. It returns -1 when the name is absent, when name is null or when the
		/// names list is null.
		/// </summary>
		public int GetNamePosition(string name) {
			int pos=-1;
			Dbg.Log(name, this, "GetNamePosition", "No name provided" ) ;
			if ( name != null && m_names != null ) {
				int count = m_names.Count ;
				for ( int i = 0 ; i < count ; i ++ ) {
					string curName=m_names[i] ;
					if ( curName != null && curName.CompareTo(name) == 0 ) {
						pos = i ;
						break ;
					}
				}
			}
			return pos ;
		}
		
		public virtual int GetNameCount() {
			int count=0 ;
			if ( m_names != null ) {
				count = m_names.Count ;
			}
			return count ;
		}
		
		/// <summary>
		/// Returns the live names list itself, so any change made through it changes this
		/// collection.
		/// </summary>
		public virtual StringCollection GetNames() {
			return m_names ;
		}
		
		protected void SetMissingNamesError(string method) {
			Err.Log(this, method, "Missing name array ") ;
		}
		
		/// <summary>
		/// Only the values are compared, position by position. Two entries match when they are the
		/// same reference or when both are non-null and Value.Equals is true, and the names are not
		/// compared.
		/// </summary>
		public bool Equals(ValueCollection otherItem) {
			bool answer=false ;
			Dbg.Log(otherItem, this, "Equals", "No item to compare to" ) ;
			if ( otherItem != null ) {
				int count1=this.Count ; 
				int count2=otherItem.Count ;
				if ( count1 == count2 ) {
					answer=true ;
					for ( int i = 0 ; i < count1 ; i++ ) {
						Value cv1=(Value) this[i] ;
						Value cv2=(Value) otherItem[i] ;
						if ( (object) cv1 != (object) cv2 && ( cv1 == null || cv2 == null || !cv1.Equals(cv2) ) ) {
							answer=false ;
							break ;
						}
					}
				}
			}
			return answer ;
		}
		
		public void SetAllValuesFrom(ValueCollection collection) {
			List.Clear() ;
			AddCollection(collection) ;
		}
		
		/// <summary>
		/// The list is rebuilt from the source's names. When the source or its names are null,
		/// m_names stays null.
		/// </summary>
		public void SetAllNamesFrom(ValueCollection collection) {
			m_names = null ;
			if ( collection != null && collection.GetNames() != null ) {
				m_names = new StringCollection() ;
				foreach ( string name in collection.GetNames() ) {
					m_names.Add(name) ;
				}
			}
		}
		
		/// <summary>
		/// The names are set before the values. Clearing the values uses List.Clear and does not go
		/// through the RemoveAt override here, so the names just copied are kept.
		/// </summary>
		public void SetAllNamesAndValuesFrom(ValueCollection collection) {
			this.SetAllNamesFrom(collection) ;
			this.SetAllValuesFrom(collection) ;
		}
		
		/// <summary>
		/// The values are replaced with copies of the line's values, and the names are left
		/// unchanged.
		/// </summary>
		public void SetAllValuesFrom(ValueLine line) {
			List.Clear() ;
			AddValueLine(line) ;
		}
		
		public void SetAllNamesFrom(ValueLine line) {
			m_names = null ;
			if ( line != null && line.GetNames() != null ) {
				m_names = new StringCollection() ;
				foreach ( string name in line.GetNames() ) {
					m_names.Add(name) ;
				}
			}
		}
		
		public void SetAllNamesAndValuesFrom(ValueLine collection) {
			this.SetAllNamesFrom(collection) ;
			this.SetAllValuesFrom(collection) ;
		}
	}
}
