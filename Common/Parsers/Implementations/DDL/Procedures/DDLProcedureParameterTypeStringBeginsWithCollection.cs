namespace Common.Parsers.Implementations.DDL.Procedures {
	/// <summary>
	/// Contains a collection of type string from String-TypeOfParameter pairs used 
	/// internally by the procedure parameter parser to detect a parameter type -- note
	/// that this object overrides the Common.Collections.StringBeginsWithCollectionBase
	/// to ensure that specific objects are inserted into the collection, allowing for a 
	/// strongly-typed collection to appear.
	/// </summary>
	public class DDLProcedureParameterTypeStringBeginsWithCollection : Common.Collections.StringBeginsWithCollectionBase {
		
		/// <summary>
		/// Implements the default collection to start with
		/// </summary>
		private static Common.Collections.NameValuePair[] INITIAL_VALUES = 
			new Common.Collections.NameValuePair[] { 
				new Common.Collections.NameValuePair("IN OUT", DDLParameterBase.TypeOfParameter.INOUT),
				new Common.Collections.NameValuePair("INOUT", DDLParameterBase.TypeOfParameter.INOUT),
				new Common.Collections.NameValuePair("IN", DDLParameterBase.TypeOfParameter.IN),
				new Common.Collections.NameValuePair("OUT", DDLParameterBase.TypeOfParameter.OUT)
			};
		
		/// <summary>
		/// Empty constructor that initializes the default built-in
		/// values to use as the beginnings of this collection - overrides
		/// the default parent constructor
		/// </summary>
		public DDLProcedureParameterTypeStringBeginsWithCollection() 
		: base() {
			// Keep this order. The indexer stops at the first entry that matches, so the longer
			// "IN OUT" and "INOUT" must come before "IN", or "IN" would claim both.
			Add(INITIAL_VALUES);
		}
		
		/// <summary>
		/// Constructor which initializes this collection with the
		/// default values supplied, as well as the array of name/value
		/// pairs passed in
		/// </summary>
		/// <param name="objs">Name/value pair objects to insert into this collection</param>
		protected DDLProcedureParameterTypeStringBeginsWithCollection(Common.Collections.NameValuePair[] objs) {
			// Built-ins go in first, so extra entries come after them and are only reached when no
			// built-in matches.
			Add(INITIAL_VALUES);
			// This path does no duplicate-name check. A name already present is stored again but
			// never reached, because the earlier entry wins.
			Add(objs);
		}
		
		
		/// <summary>
		/// Overrides the base this[] indexer to provide for a special
		/// this[] indexer that returns a type (as opposed to a NameValuePair)
		/// for any string that begins with a value contained within the
		/// collection.  NOTE (!!!) That this overrides a class of a different
		/// TYPE, therefore the C# compiler will complain unless we stamp the 
		/// constructor with the NEW keyword
		/// </summary>
		public new virtual DDLParameterBase.TypeOfParameter this[string stringToMap] {
			get { 
				// Stays UNKNOWN for a null string or when no entry matches.
				DDLParameterBase.TypeOfParameter retVal = DDLParameterBase.TypeOfParameter.UNKNOWN;
				
				Common.Logging.Logs.Dbg.Log(stringToMap, this, "this[string]", "No string to map provided");
				// The input is upper-cased and trimmed before matching. Leading blanks or lower
				// case in the parameter text still map.
				if (stringToMap != null) { stringToMap = stringToMap.ToUpper().Trim();
					
					// Figure out the type
					int totalMap = Count;
					for (int i = 0; i < totalMap; ++i) {
						// This resolves to the base class's integer indexer, not the string
						// indexer hidden here.
						Common.Collections.NameValuePair curPair = (Common.Collections.NameValuePair)this[i];
						Common.Logging.Logs.Dbg.Log(curPair, this, "this[string]", "No item at " + i + " in the collection");
						if (curPair != null) {
							string curMapString = curPair.Name;
							// Break so that the first match wins, which is what makes the
							// insertion order matter.
							if (Common.Util.StringHelper.BeginningMatches(stringToMap, curMapString)) { retVal = (DDLParameterBase.TypeOfParameter)curPair.Val; break; }
						} // End if we have a string to match
					} // End attempting to find the type
				} // End if we have a string to map
				
				return retVal;
			} // End getter
		} // End String Indexer
			
		/// <summary>
		/// Overloaded Add() function that accepts a string that should begin with a given
		/// procedure parameter type for any string passed to the this[] indexer which matches.
		/// NOTE that the parent class already contains an Add() function that accepts 
		/// a string which does exactly the same thing - with the addition that the
		/// private member m_caseSensitive will be take into account.  The Add() function
		/// that is overridden here ignores the private member
		/// </summary>
		/// <param name="beginsWithString">String to begin with</param>
		/// <param name="val">DDLParameterBase.TypeOfParameter enumeration associated with the begins with string</param>
		public virtual void Add(string beginsWithString, DDLParameterBase.TypeOfParameter val) {
			// An existing name keeps its first value; the repeat is logged and dropped.
			if (!Contains(beginsWithString)) {
				Add(new Common.Collections.NameValuePair(beginsWithString, val));
			} else {
				Common.Logging.Logs.Dbg.Log(this, "Add", "'" + beginsWithString + "' already exists in the collection - request ignored");
			}
		} // End Add()
		
		/// <summary>
		/// Add()s the passed in name/value pair as long as it is non-NULL and is also
		/// the type expected (Common.Collections.NameValuePair)
		/// </summary>
		/// <param name="obj">Common.Collections.NameValuePair to add</param>
		protected void Add(Common.Collections.NameValuePair obj) {
			// Only pairs whose value is a TypeOfParameter are stored, so the cast in the indexer
			// holds. The pair itself must be non-null; the array overload skips nulls first.
			if (Common.Logging.Logs.Dbg.VerifiedClassTypeAndNonNull(this, "Add", typeof(DDLParameterBase.TypeOfParameter), obj.Val, true)) {
				List.Add(obj);
			}
		} // End Add(Common.Collections.NameValuePair)
		
		/// <summary>
		/// Add()s the passed in name/value pair array.
		/// </summary>
		/// <param name="objs">Common.Collections.NameValuePair array to add</param>
		protected void Add(Common.Collections.NameValuePair[] objs) {
			Common.Logging.Logs.Dbg.Log(objs, this, "Add", "No name/value pairs provided");
			if (objs != null) {
				int startPos = 0;
				int numPairs = objs.Length;
				// Null slots are skipped, so a partly filled array still adds the rest.
				for (int i = startPos; i < numPairs; ++i) {
					Common.Collections.NameValuePair curPair = (Common.Collections.NameValuePair)objs[i];
					Common.Logging.Logs.Dbg.Log(curPair, this, "Add", "No name/value pair at " + i);
					if (curPair != null) {
						Add(curPair);
					} // End if we have a pair
				} // End walking through the array of pairs
			} // End if we have any pairs to add
		} // End Add()
	} // End DDLProcedureParameterTypeStringBeginsWithCollection
} // End Common.Parsers.Implementations.DDL.Procedures
