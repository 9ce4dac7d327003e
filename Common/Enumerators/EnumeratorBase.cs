/*
 * Wraps one IEnumerator, built from either an IEnumerable or an object array, and forwards
 * Current, MoveNext and Reset to it. When no source was given, the wrapper acts as an empty
 * sequence: MoveNext returns false, Current returns null and Reset does nothing.
 */
using System.Collections;
using Common.Util;
using Common.Logging.Logs ;
using Common.BaseClasses ;

namespace Common.Enumerators {
	/// <summary>
	/// Summary description for EnumeratorBase.
	/// </summary>
	public class EnumeratorBase :BaseClass, 
	IEnumerator {
		/// <summary>
		/// Stays null when a constructor got null or the protected constructor was used, so every
		/// member checks it before forwarding.
		/// </summary>
		IEnumerator m_enumerator;
		
		protected EnumeratorBase() : base() {}
		public EnumeratorBase(System.Collections.IEnumerable collection) : base() {
			Dbg.Log(collection, this, "Constructor", "No collection provided" ) ;
			if ( collection != null ) {
				m_enumerator = collection.GetEnumerator() ;
			}
		}
		public EnumeratorBase(object[] collection) : base() {
			Dbg.Log(collection, this, "Constructor", "No list of objects provided" ) ;
			if ( collection != null ) {
				// The elements are copied into a new ArrayList, so replacing slots of the array
				// after construction does not change what is enumerated; an empty array gives an
				// enumerator over zero items.
				ArrayList list = new ArrayList();
				int count = collection.Length ;
				for ( int i = 0 ; i < count ; i ++ ) {
					object obj=collection[i] ;
					list.Add(obj) ;
				}
				m_enumerator = list.GetEnumerator() ;
			}
		}
		
		public override string Dump(Indentation indenter, string prefix) {
			string msg=base.Dump(indenter, prefix);
			indenter.Indent();
			msg += LoggingHelper.Dump(indenter, m_enumerator, "Enumerator");
			indenter.UnIndent();
			return msg ;
		}

		public object Current {
			get {
				object ret=null ;
				Dbg.Log(m_enumerator, this, "Current", "No enumerator available" ) ;
				if ( m_enumerator != null ) {
					return m_enumerator.Current;
				}
				return ret ;
			}
		}

		public bool MoveNext() {
			bool answer=false ;
			Dbg.Log(m_enumerator, this, "MoveNext", "No enumerator found" ) ;
			if ( m_enumerator != null ) {
				answer = m_enumerator.MoveNext();
			}
			return answer ;
		}

		public void Reset() {
			Dbg.Log(m_enumerator, this, "Reset", "No enumerator found" ) ;
			if ( m_enumerator != null ) {
				m_enumerator.Reset();
			}
		}
	}
}
