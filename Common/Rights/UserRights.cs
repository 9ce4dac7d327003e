using System;
using System.Collections;
using Common.BaseClasses;
using Common.Logging;
using Common.Util;

namespace Common.Rights
{
	/// <summary>
	/// <b>UserRights</b> provides a base class implementation of a 
	/// list of rights. It provides a simple check to ensure a user 
	/// has a right, or can get  a list of all of them. In addition, 
	/// rights can be added, removed or replaced, and a user can be 
	/// checked for having a set of rights (all of them).
	/// 
	/// The rights check is based on a simple comparison of the trimmed 
	/// string representations of the rights.
	/// </summary>
	[Serializable]
	public class UserRights : BaseClass
	{
		/// <summary>
		/// The <see cref="Hashtable"/> containing the user's rights. The 
		/// rights are hash table key values, and the hash table values 
		/// are simply set to <see langword="null"/> - as a placeholder.
		///
		/// This data structure holds all of the rights for the particular 
		/// user represented by this instance of <see cref="UserRights"/>.
		/// </summary>
		private Hashtable m_rights = new Hashtable();

		/// <summary>
		/// Whether the user for this object is authenticated, or still 
		/// pending authentication.
		/// </summary>
		private bool m_authenticated = false;

		/// <summary>
		/// The user's name as defined by the operating system. This is 
		/// set up when the object is constructed, and remains with the 
		/// object unless explicitly changed.
		/// </summary>
		private string m_userName;

		/// <summary>
		/// class default constructor.
		/// </summary>
		public UserRights() : this(Common.Util.EnvironmentHelper.UserName())
		{
		}

		/// <summary>
		/// class explicit-sets the user name.
		/// </summary>
		/// <param name="userName">the user's name, or <see langword="null"/> if it is not
		/// known.
		/// </param>
		public UserRights(string userName)
		{
			// The constructor routes through SetUserName so construction and later renames follow
			// the same path.
			this.SetUserName( userName );
		}

		/// <summary>
		/// This method sets the user's name to the new value in a safe way.
		/// </summary>
		/// <param name="userName">the user's name.</param>
		protected void SetUserName(string userName) 
		{
			Logs.Dbg.Log( userName, this, "SetUserName", "No user name provided" );
			m_userName = this.NewString( userName );
		}

		/// <summary>
		/// This method returns  the user's name to the caller as a new string
		/// that this class owns (meaning the value can be changed  by the 
		/// caller).
		/// </summary>
		/// <returns>a copy of the user's name, which can be nulled.
		/// </returns>
		public string UserName() { return this.NewString( m_userName ); }

		/// <summary>
		/// This class explicit-sets the user to be authenticated.
		/// </summary>
		protected void SetAuthenticated() { m_authenticated = true; }

		/// <summary>
		/// This method returns  a boolean flag stating whether the user 
		/// has been authenticated or not.
		/// </summary>
		/// <returns>true, if the user is authenticated, or false otherwise.
		/// </returns> 
		public bool Authenticated() { return m_authenticated; }

		///<summary>
		/// This method adds the rights to the user's list of rights.
		/// No warnings or errors are issued if the rights are   
		/// already provided to the user - the request is ignored. 
		/// </summary>
		///<param name="rights"> the rights to issue the user.</param>
		public void Add( params object[] rights ) 
		{
			Logs.Dbg.Log( rights, this, "Add", "No rights provided" );
			if ( null != rights ) 
			{
				foreach( object right in rights ) 
				{	
					// Removing before adding avoids the exception Hashtable.Add throws on a
					// duplicate key, so a right already held is silently kept once. Hashtable also
					// rejects a null key, so elements must not be null.
					m_rights.Remove( right );
					m_rights.Add( right, null );
				}
			}
		}

		///<summary>
		/// This method adds a user's rights to the user's list of rights. No 
		/// warnings or errors are issued if the rights are already provided 
		/// as outputs from the system.  
		/// The request is ignored.
		/// </summary>
		/// <param name="rights"> the rights to be issued as output rights.</param>
		public void Add( UserRights rights )
		{
			Logs.Dbg.Log( rights, this, "Add", "No rights provided" );
			if ( null != rights ) 
			{
				object[] rightsArray = rights.GetRights();
				if ( null != rightsArray ) 
				{
					// The other object's rights go through the same duplicate-tolerant path as
					// single rights.
					this.Add( rightsArray );
				}
			}
		}

		///<summary>
		/// This method removes the specific rights from the user's list of rights.
		/// No errors are issued if the rights were  not already provided to the user.
		/// </summary>
		/// <param name="rights"> a list of rights to remove.</param>
		public void Remove( params object[] rights ) 
		{
			Logs.Dbg.Log( rights, this, "Remove", "No rights provided" );
			if ( null != rights ) 
			{
				foreach( object right in rights ) 
				{
					m_rights.Remove( right );
				}
			}
		}

		///<summary>
		/// This method removes the specific rights from the user's list of rights.
		/// No errors are issued if the rights were not already provided as outputs from the system.
		/// </summary>
		/// <param name="rights"> the user rights to remove.</param>
		public void Remove( UserRights rights )
		{
			Logs.Dbg.Log( rights, this, "Remove", "No rights provided" );
			if ( null != rights ) 
			{
				object[] rightsArray = rights.GetRights();
				if ( null != rightsArray ) 
				{
					// Rights of the other object that this one lacks are ignored, as with single
					// removals.
					this.Remove( rightsArray );
				}
			}
		}

		///<summary>
		/// This method returns true if the output rights has the specified right.
		/// </summary>
		///<param name="right">the output right the client wants to determine if they 
		/// have or not, and can be anything  - but must be easily 
		/// determinable to be the same, such as a <see cref="String"/>.
		///</param>
		///<returns>true if the right is present, or false otherwise.
		///</returns>
		public virtual bool HasRight( object right )
		{
			bool retVal = false;
			Logs.Dbg.Log( right, this, "HasRight", "No right provided for comparison");
			if ( null != right ) 
			{
				// Matching uses the trimmed text of each right, not key equality, so " admin "
				// matches "admin" and the integer 5 matches the string "5".
				string rightString = right.ToString();
				if ( null != rightString ) 
				{
					rightString = rightString.Trim();
				}
				// The keys are copied into an array and scanned one by one, because a text match
				// cannot use the hash lookup.
				object[] rightsArray = HashtableHelper.GetKeys( m_rights );
				if ( null != rightsArray ) 
				{
					for ( int size = rightsArray.Length, ctr = 0; 
						ctr < size; 
						ctr++  ) 
					{
						object thisRight = rightsArray[ctr];
						Logs.Dbg.Log( thisRight, this, "HasRight", "No right at " + ctr );
						if ( null != thisRight ) 
						{
							string thisRightString = thisRight.ToString();
							if ( null != thisRightString ) 
							{
								thisRightString = thisRightString.Trim();
							}
							// String.CompareTo uses a culture-aware, case-sensitive comparison, so
							// "Admin" does not match "admin".
							if ( 0 == rightString.CompareTo( thisRightString ) ) 
							{
								retVal = true;
								// The first match is enough; the remaining keys are not checked.
								break;  // exit loop, we have the right!
							}
						}
					}
				}
			}
			return retVal;
		}

		///<summary>
		/// This method returns true or false, based on whether 
		/// this output right object has all of the same rights composing 
		/// the provided set of rights.
		///</summary>
		///<param name="rights"> the output rights to compare to rights we have.</param>
		///<returns>true if due to the rights, or false otherwise.
		///based on whether this output rights object has all of the same rights 
		///composing the provided set of rights.
		///</returns>
		public bool HasRights( object[] rights )
		{
			// if no rights are given, it is true we do have them, 
			// if no rights are set:
			bool retVal = true;
			Logs.Dbg.Log( rights, this, "HasRights", "No rights provided for comparison");
			if ( null != rights ) 
			{
				// A null or empty array leaves retVal true, so asking for no rights always
				// succeeds.
				for ( int size = rights.Length, ctr = 0; ctr < size; ctr++ ) 
				{
					object right = rights[ctr];
					Logs.Dbg.Log( right, this, "HasRights", "No right at " + ctr );
					// Null elements are skipped rather than counted as missing, so { null } also
					// yields true.
					if ( null != right ) 
					{
						// retVal is overwritten on every right, and the break on the first miss
						// keeps false from being replaced by a later true.
						retVal = this.HasRight( right );
						if ( !retVal ) 
						{
							break;
						}
					}
				}
			}
			return retVal;
		}

		///<summary>
		/// This method returns true or false,  based on whether this 
		/// output rights object has all of the same rights composing the 
		/// provided set of rights.
		///</summary>
		///<param name="rights"> the user rights to compare to rights we have.</param>
		///<returns>true if due to the rights, or false otherwise.
		///based on whether this output rights object has all of the same 
		///rights composing the provided set of rights.
		///</returns>
		public bool HasRights( UserRights rights )
		{
			// if no rights are given, it is true we do have them, if no 
			// rights are set
			bool retVal = true;
			Logs.Dbg.Log( rights, this, "HasRights", "No rights provided" );
			if ( null != rights ) 
			{
				object[] arrayRights = rights.GetRights();
				if ( null != arrayRights ) 
				{
					// A null result from GetRights keeps the default of true, the same as passing
					// no rights.
					retVal = this.HasRights( arrayRights );
				}
			}
			return retVal;
		}

		///<summary>
		/// This method returns all of the rights an output right object  has.
		///</summary>
		///<returns> a list of rights the current output has (at the time this 
		/// method is called), that is owned by the caller (can be nulled).
		///</returns>
		public virtual object[] GetRights()
		{
			return HashtableHelper.GetKeys( m_rights );
		}

		/// <summary>
		/// This method returns a string representation of this object, for 
		/// trapping purposes (although it is not limited to this purpose).
		/// </summary>
		/// <param name="indenter">a special class used to track the indentation 
		/// used in the loggin report.
		/// </param>
		/// <param name="prefix">a string to pre-fix all indentation with.
		/// </param>
		/// <returns>the dump of the object, or <see langword="null"/> 
		/// if there is no information to dump. The string
		/// can contain <see cref="System.Environment.NewLine"/>, 
		/// also the <paramref name="prefix"/> the user provided, and
		/// <see cref="Indentation.BY"/> for each hierarchical indent 
		/// level the object  wants to hold.
		/// </returns>
		public override String Dump(Indentation indenter, string prefix)
		{
			// The base dump comes first, and Indent and UnIndent stay paired so later dumps return
			// to the caller's level.
			string retVal = base.Dump(indenter, prefix);
			indenter.Indent();
			retVal += LoggingHelper.Dump( indenter, this.UserName(), "User Name" );
			retVal += LoggingHelper.Dump( indenter, this.Authenticated(), "Authenticated" );
			retVal += LoggingHelper.Dump( indenter, this.GetRights(), "Rights" );
			indenter.UnIndent();

			return retVal;
		}

		///<summary>
		/// This method sets the output rights for a user. No further rights 
		/// the user had for this object are allowed to continue after they 
		/// are set again  like this. All of the old rights are completely replaced 
		/// by the new rights.
		///</summary>
		///<param name="rights"> the rights.</param>
		public virtual void Set(object[] rights)
		{
			// set always clears out anything existing, and then puts them in:
			m_rights.Clear();
			// After the clear, a null array leaves the user with no rights at all.
			this.Add( rights );
		}

		///<summary>
		/// This method sets the output rights for a user. No further rights the user 
		/// had for this object are allowed to continue after they are set again  
		/// like this. All of the old rights are completely replaced by the new rights.
		///</summary>
		///<param name="rights"> the rights.</param>
		public virtual void Set(AvailableRight[] rights)
		{
			// set always clears out anything existing, and then puts them in:
			m_rights.Clear();

			// A null array leaves the rights empty, not unchanged, because the clear has already
			// happened.
			if( null != rights )
			{
				foreach(AvailableRight right in rights)
				{
					// Only each entry's ActualRight is stored, so HasRight compares against that
					// value's text and not against the AvailableRight wrapper.
					this.Add(right.ActualRight);
				}
			}
		}
	}
}
