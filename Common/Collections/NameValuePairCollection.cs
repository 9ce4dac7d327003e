using System;

namespace Common.Collections
{
	/// <summary>
	/// A very simple collection class to hold Name/Value pairs of objects.
	/// </summary>
	public class NameValuePairCollection : Common.BaseClasses.BaseCollectionBase
	{
		// NameValuePair can be accessed like an array

		/// <summary>
		/// Return an object from the collection
		/// </summary>
		public object this [ string name ]
		{
			get 
			{
				// Null when no item has this name; only the first match found by IndexOf is
				// returned.
				NameValuePairBase retVal = null;
				int index = IndexOf ( name );
				if ( index >= 0 )
				{
					retVal = (NameValuePairBase) this [ index ];
				} // end if

				return retVal;
			} // end get

			set
			{
				// Only NameValuePairBase values are stored. The name only picks the slot, so
				// this["a"] = a pair named "b" replaces item "a" with "b".
				if ( value is NameValuePairBase )
				{
					int index = IndexOf ( name );
					if ( index >= 0 )
					{
						// Replaces the first item with this name; with no match the pair is
						// appended.
						List [ index ] = value;
					} // end if
					else
						Add ( (NameValuePairBase) value );
				} // end if
				else
					Common.Logging.Logs.Dbg.Log ( this, "this[name]", "Can't set an object of type " + Common.Util.HelperClassBase.ShortClassName ( value ) + ", it must be a NameValuePairBase" );
			} // end set
		} // end property 

		public NameValuePairCollection()
		{
			// ctor
		} // end ctor

		public NameValuePairCollection ( NameValuePairBase [] items )
		{
			Add ( items );
		} // end ctor

		/// <summary>
		/// Gets the location in the collection from the name
		/// </summary>
		/// <param name="name"></param>
		/// <returns></returns>
		public int IndexOf ( string name )
		{
			// Returns the first exact match; later items with the same name are never found. A
			// null name gives -1.
			int retVal = -1;

			Common.Logging.Logs.Dbg.Log ( name, this, "IndexOf", "No name provided" );

			if ( name != null )
			{
				int count = Count;
				for ( int i = 0; i < count; i++ )
				{
					NameValuePairBase item = (NameValuePairBase) this [ i ];

					Common.Logging.Logs.Dbg.Log ( item, this, "IndexOf", "No item at " + i );

					if ( item != null )
					{
						// string.CompareTo is culture-sensitive and case-sensitive, so "Key" and
						// "key" differ; a null item Name never matches.
						if ( name.CompareTo ( item.Name ) == 0 )
						{
							retVal = i;
							break;
						} // end if
					} // end if
				} // end for
			} // end if

			return retVal;
		} // end IndexOf()

		/// <summary>
		/// Add an object to the collection
		/// </summary>
		/// <param name="obj"></param>
		public void Add ( NameValuePairBase obj )
		{
			List.Add ( obj );
		} // end Add()

		/// <summary>
		/// Add a name/value pair directly to the collection
		/// </summary>
		/// <param name="name"></param>
		/// <param name="val"></param>
		public void Add ( string name, object val )
		{
			// Names that EmptyObject rejects are dropped, not added.
			Common.Logging.Logs.Dbg.Log ( EmptyObject ( name ), this, "Add", "No name provided" );

			if ( ! EmptyObject ( name ) )
			{
				// Duplicate names are not checked; a second pair with the same name is added but
				// only the first is reachable by name.
				List.Add ( new NameValuePair ( name, val ) );
			} // end if
		} // end Add()

		/// <summary>
		/// Add an array of objects to the collection
		/// </summary>
		/// <param name="objs"></param>
		public void Add ( NameValuePairBase [] objs )
		{
			// A null array and null entries are skipped; the rest are added in array order.
			if ( objs != null )
			{
				int count = objs.Length;
				for ( int i = 0; i < count; i++ )
				{
					NameValuePairBase item = objs [ i ];

					Common.Logging.Logs.Dbg.Log ( item, this, "Add", "No object at " + i );

					if ( item != null )
					{
						Add ( item );
					} // end if
				} // end for
			} // end if
		} // end Add()

		/// <summary>
		/// Get the postion int he collection of an object
		/// </summary>
		/// <param name="obj"></param>
		/// <returns></returns>
		public int IndexOf ( NameValuePairBase obj )
		{
			return List.IndexOf ( obj );
		} // end IndexOf()

		/// <summary>
		/// Insert an object into the collection
		/// </summary>
		/// <param name="index"></param>
		/// <param name="obj"></param>
		public void Insert ( int index, NameValuePairBase obj )
		{
			List.Insert ( index, obj );
		} // end Insert()

		/// <summary>
		/// Remove an object from the collection
		/// </summary>
		/// <param name="obj"></param>
		public void Remove ( NameValuePairBase obj )
		{
			List.Remove ( obj );
		} // end Remove()

		/// <summary>
		/// Check to see if the collection contains an object
		/// </summary>
		/// <param name="obj"></param>
		/// <returns></returns>
		public bool Contains ( NameValuePairBase obj )
		{
			return List.Contains ( obj );
		} // end Contains()

		/// <summary>
		/// Convert the collection to an array of objects
		/// </summary>
		/// <returns></returns>
		public NameValuePairBase [] ToArray ()
		{
			// The array is sized from List.Count and filled from index 0.
			NameValuePairBase [] retVal = new NameValuePairBase [ List.Count ];
			List.CopyTo ( retVal, 0 );
			return retVal;
		} // end ToArray()

		/// <summary>
		/// Dump this object to a string
		/// </summary>
		/// <returns></returns>
		public override string Dump ( Common.BaseClasses.Indentation indenter, string prefix )
		{
			string retVal = base.Dump ( indenter, prefix );

			indenter.Indent ();

			indenter.UnIndent ();

			return retVal;
		} // end Dump()


		/// <summary>
		/// Null both for a missing or empty name and for a pair whose value is null.
		/// </summary>
		public object GetValue ( string name )
		{
			object retVal = null;
			
			if ( ! EmptyObject ( name ) )
			{
				NameValuePairBase item = (NameValuePairBase) this [ name ];
				if ( item != null )
					retVal = item.Item2;

			} // end if

			return retVal;
		} // end GetValue()


	} // end class NameValuePairCollection
} // end namespace
