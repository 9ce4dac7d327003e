using System;
using Common.Logging;
using Common.BaseClasses;
using Common.Converter;
using Common.Util;
using CommonData.Definitions;

namespace CommonData.BaseClasses
{
	/// <summary>
	/// A strongly-typed collection of ParameterSet objects.
	/// </summary>
	public class ParameterSetCollection : BaseCollectionBase
	{
		#region Constructors

		/// <summary>
		/// Intialises an reference to empty
		/// </summary>
		public ParameterSetCollection()
		{
		}

		/// <summary>
		/// Initializes a new instance of the ParameterSetCollection class that contains all the elements in the specified collection
		/// </summary>
		/// <param name="parameters"> A collection of ParameterSet objects with which to initialize the collection.</param>
		public ParameterSetCollection(ParameterSet[] parameters) : base(parameters, typeof(ParameterSet))
		{
		}

		#endregion

		#region Public accessor functions

		/// <summary>
		/// locates a particular name
		/// </summary>
		/// <param name="name"> the name to locate</param>
		/// <returns> the index</returns>
		public virtual ParameterSet this[string name]
		{
			// Scans the whole list without stopping at a match, so with duplicate names the last
			// matching set wins. It returns null when nothing matches or name is null.
			// String.CompareTo compares using the current culture and is case-sensitive.
			get
			{
				/// suppose not there
				ParameterSet s = null;
		
				/// want count
				int count = List.Count;
		
				/// loop thru count
				for (int i = 0; i < count; ++ i)
				{
					/// get set
					ParameterSet set = (ParameterSet) List[i];

					Logs.Dbg.Log(set, this, "this[name]", "No ParameterSet at " + i);

					// Null entries are stepped over, so they never match a name.
					if (set!=null)
					{
						/// get set name
						String informationSetName = set.Name;

						/// if no name
						Logs.Dbg.Log(informationSetName, this, "this[name]" , "ParameterSet at " + i  + " has no name");
		
						/// if no name
						if ((null!=informationSetName)&&(0==informationSetName.CompareTo(name)))
						{	
							/// found
							s = set;
						}
					}
				}
		
				/// return 
				return s;
			}
		}

		#endregion

		#region Public functions

		/// <summary>
		/// adds a value set to the tail
		/// </summary>
		/// <param name="obj"> the new item</param>
		public void Add(ParameterSet obj)
		{
			// No name check is made, so two sets with the same name can both be held; the name
			// indexer then returns the later one.
			List.Add(obj);
		}

		/// <summary>
		/// Searches for and returns the zero-based index of the ParameterSet object specified using the standard Equals() method
		/// </summary>
		/// <param name="obj">The ParameterSet to search for.</param>
		/// <returns>The zero-based index of the ParameterSet in the list.</returns>
		public int IndexOf(ParameterSet obj)
		{
			// Matches by Equals, not by name; gives -1 when the set is absent.
			return List.IndexOf(obj);
		}

		/// <summary>
		/// Inserts a value set into the list at a specific position.
		/// </summary>
		/// <param name="index">The position to insert the element into.</param>
		/// <param name="obj">The element to insert into the list.</param>
		public void Insert(int index, ParameterSet obj)
		{
			// An index equal to Count appends at the tail.
			List.Insert(index, obj);
		}

		/// <summary>
		/// Removes a set, using the Equals() method to detect the correct one
		/// </summary>
		/// <param name="obj">The element to remove from the list.</param>
		public void Remove(ParameterSet obj)
		{
			// Only the first Equals match is taken out; an absent set leaves the list unchanged.
			List.Remove(obj);
		}

		/// <summary>
		/// Removes a set by its name
		/// </summary>
		/// <param name="parameterName"> the name of the parameter to remove</param>
		public void Remove(string parameterName)
		{			
			/// want parameter name
			Logs.Dbg.Log(parameterName, this, "Remove", "No parameter name specified");

			/// if the name
			if(parameterName!=null)
			{
				/// get the set
				ParameterSet parameterSet = this[parameterName];

				/// if we found
				if (null!=parameterSet)
				{
					/// remove it
					Remove(parameterSet);
				}
			}				
		}

		/// <summary>
		/// Determines if the list contains a specific element.
		/// </summary>
		/// <param name="obj">The element to locate in the list.</param>
		/// <returns>true of the element is in the collection, false otherwise.</returns>
		public bool Contains(ParameterSet obj)
		{
			// Matches by Equals, not by name.
			return List.Contains(obj);
		}

		/// <summary>
		/// Builds a capacity-sized array of all values
		/// </summary>
		/// <returns> the array</returns>
		public ParameterSet[] AsArray()
		{
			/// initialise result
			ParameterSet[] parameterSetArray = null;

			/// see how many
			int count = List.Count;
		
			/// if any
			if (count>0)
			{
				/// loop thru count
				for (int i = 0; i < count; ++ i)
				{
					/// add to end
					parameterSetArray = (ParameterSet[])ArrayHelper.Append(parameterSetArray, List[i], typeof(ParameterSet));					
				}
			}

			/// return size
			return parameterSetArray;
		}

		#endregion
	}
}
