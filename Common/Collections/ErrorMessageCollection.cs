#region Namespaces

using System;

using Common;
using Common.Util;
using Common.Logging;
using Common.Logging.LogWriters;

#endregion

namespace Common.Collections
{
	/// <summary>
	/// Strongly-typed collection of strings
	/// </summary>
	public class ErrorMessageCollection : Common.BaseClasses.BaseCollectionBase
	{
		#region Constructors

		public ErrorMessageCollection() : base()
		{
		}

		#endregion

		#region Methods

		#region Add methods

		public void Add( string msg )
		{
			List.Add( msg );
		}

		public void Add( Exception ex)
		{
			List.Add( ExceptionHelper.GetUsefulDescription( ex ) );
		}

		/// <summary>
		/// Go find the actual type of the object and call the
		/// long form of this method to actually store the
		/// message.
		/// </summary>
		/// <param name="callingObject">object whose type will provide the calling object name</param>
		/// <param name="callingMethod">the name of the calling method (including any adornments such as '()')</param>
		/// <param name="msg">the error message</param>
		public void Add( object callingObject,
						string callingMethod,
						string msg)
		{
			// Reduces callingObject to the short name of its class, then stores the message like
			// the string overload.
			this.Add( HelperClassBase.ShortClassName( callingObject ),
					  callingMethod,
					  msg );
		}

		/// <summary>
		/// Go find the actual exception message and call the
		/// long form of this method to actually store the
		/// message.
		/// </summary>
		/// <param name="callingObject">the name of the calling object</param>
		/// <param name="callingMethod">the name of the calling method (including any adornments such as '()')</param>
		/// <param name="ex">the error message is extracted from this exception</param>
		public void Add( string callingObject,
			string callingMethod,
			Exception ex )
		{
			string userDesc = ExceptionHelper.GetUsefulDescription( ex );
			this.List.Add( this.GetFullString( callingObject,
				callingMethod,
				userDesc ) );
		}

		/// <summary>
		/// Add a message indicating that an error occurred
		/// </summary>
		/// <param name="callingObject">the name of the calling object</param>
		/// <param name="callingMethod">the name of the calling method (including any adornments such as '()')</param>
		/// <param name="msg">the error message</param>
		public void Add( string callingObject,
			string callingMethod,
			string msg )
		{
			this.List.Add( this.GetFullString( callingObject,
				callingMethod,
				msg ) );
		}

		public void Insert( int index,
						string callingObject,
						string callingMethod,
						string msg )
		{
			this.List.Insert( index,
							  this.GetFullString( callingObject,
												  callingMethod,
												  msg ) );
		}

		public void Insert( int index,
						object callingObject,
						string callingMethod,
						string msg )
		{
			// Same reduction to the short class name as the object Add, placed at index instead of
			// at the end.
			this.Insert( index,
						 HelperClassBase.ShortClassName( callingObject ),
						 callingMethod,
						 msg );
		}
		#endregion

		/// <summary>
		/// Builds "Object.Method(): msg", with "&lt;Unknown&gt;" for a null object or method name.
		/// "()" is always appended, so ("Parser", "Load", "bad") gives "Parser.Load(): bad", and a
		/// method passed as "Load()" shows as "Load()()". A null msg leaves nothing after "(): ".
		/// </summary>
		protected string GetFullString( string callingObject,
			string callingMethod,
			string msg )
		{
			string fullString = "";

			if ( callingObject != null )
			{
				fullString += callingObject;
			}
			else
			{
				fullString += "<Unknown>";
			}

			fullString += ".";

			if ( callingMethod != null )
			{
				fullString += callingMethod;
			}
			else
			{
				fullString += "<Unknown>";
			}

			fullString += "(): " + msg;

			return fullString;
		}

		/// <summary>
		/// Joins every non-null entry, each followed by NL, so the last line also ends in NL. An
		/// empty collection returns "".
		/// </summary>
		public string GetErrors()
		{
			string allErrors = "";
			int count = this.Count;

			for ( int j = 0; j < count; j++ )
			{
				string error = this[ j ];
				Logs.Dbg.Log( error,
								 this,
								 "GetErrors",
								 "No error string at " + j );
				if ( error != null )
				{
					allErrors += error + Common.BaseClasses.BaseCollectionBase.NL;
				}
			}
			return allErrors;
		}

		/// <summary>
		/// Indent and UnIndent must stay paired so the entries nest under the base output and later
		/// dumps keep their level.
		/// </summary>
		public override string Dump( Common.BaseClasses.Indentation indenter,
						 string prefix )
		{
			string returnValue = base.Dump( indenter, prefix );
			
			indenter.Indent();

			returnValue += LoggingHelper.Dump( indenter,
				this.InnerList,
				"Errors" );

			indenter.UnIndent();

			return returnValue;
		}

		#region Indexer

		/// <summary>
		/// Read-only. The cast holds for entries added through this class, because every Add and
		/// Insert here stores a string.
		/// </summary>
		public string this[ int index ]
		{
			get
			{
				return ( string ) List[ index ];
			}
		}

		#endregion

		#endregion
	}
}
