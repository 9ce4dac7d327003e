/*
 * Gives subclasses a common root with class-name helpers, a family of Dump overloads, thin
 * wrappers over HelperClassBase and PropertyHelper, and overridable Trap hooks that do nothing
 * here. The parameterless Dump passes through the indentation and prefix overloads until it
 * reaches the BaseClass overload, which hands the object to LoggingHelper.DumpObject. The other
 * typed overloads forward to LoggingHelper.Dump, so subclasses can dump their fields with the same
 * indenter and prefix. Which typed overload runs is fixed at compile time by the static type of
 * the argument.
 */
using System.Data.SqlClient;
using System.Xml;

using Common.Collections;
using Common.Readers;
using Common.Logging;
using Common.Util;

namespace Common.BaseClasses
{
	public abstract class BaseClass : IDumpInterface
	{

		protected BaseClass()
		{
		}

		#region class names
		public virtual string ClassName()
		{
			return this.GetType().ToString();
		}

		public virtual string ShortClassName()
		{
			// Yields the type name after the last dot, so Common.Readers.ReaderBase gives
			// ReaderBase.
			return HelperClassBase.ShortClassName( this );
		}

		public virtual string ShortClassName( object obj )
		{
			return HelperClassBase.ShortClassName( obj );
		}
		#endregion

		#region dump methods

		public virtual string Dump()
		{
			return Dump( new Indentation() );
		}

		public virtual string Dump( Indentation indent )
		{
			return Dump( indent, "" );
		}

		public virtual string Dump( Indentation indent, string prefix )
		{
			// Because this has the static type BaseClass, overload resolution picks the BaseClass
			// overload below rather than the object or IDumpInterface ones, so a plain Dump() ends
			// in LoggingHelper.DumpObject.
			return Dump( indent, this, prefix );
		}

		public virtual string Dump( Indentation indenter, BaseClass obj, string prefix )
		{
			return LoggingHelper.DumpObject( indenter, obj, prefix );
		}

		public virtual string Dump( Indentation indenter, bool obj, string prefix )
		{
			return LoggingHelper.Dump( indenter, obj, prefix );
		}

		public virtual string Dump( Indentation indenter, string obj, string prefix )
		{
			return LoggingHelper.Dump( indenter, obj, prefix );
		}

		public virtual string Dump( Indentation indenter, BaseCollectionBase obj, string prefix )
		{
			return LoggingHelper.Dump( indenter, obj, prefix );
		}

		public virtual string Dump( Indentation indenter, object obj, string prefix )
		{
			return LoggingHelper.Dump( indenter, obj, prefix );
		}

		public virtual string Dump( Indentation indenter, IDumpInterface obj, string prefix )
		{
			return LoggingHelper.Dump( indenter, obj, prefix );
		}

		public virtual string Dump( Indentation indenter, object[] objs, string prefix )
		{
			return LoggingHelper.Dump( indenter, objs, prefix );
		}

		public virtual string Dump( Indentation indenter, BaseClass[] objs, string prefix )
		{
			return LoggingHelper.Dump( indenter, objs, prefix );
		}

		public virtual string Dump( Indentation indenter, XmlDocument xml, string prefix )
		{
			return LoggingHelper.Dump( indenter, xml, prefix );
		}
		#endregion

		#region helper method wrappers
		
		public string NewString( string oldString )
		{
			return HelperClassBase.NewString( oldString );
		}

		protected bool EmptyString( string s )
		{
			return HelperClassBase.EmptyString( s );
		}
		
		protected bool EmptyObject( object obj )
		{
			return HelperClassBase.EmptyObject( obj );
		}
		
		protected bool EmptyArray( object[] objs )
		{
			return HelperClassBase.EmptyArray( objs );
		}

		/// <summary>
		/// Reads the public properties of the runtime type through reflection, skipping indexers,
		/// and returns null when there are none.
		/// </summary>
		public NameValuePair[] GetProperties()
		{
			return PropertyHelper.GetPropertiesFrom( this );
		}

		public string[] GetPropertyNames()
		{
			return PropertyHelper.GetPropertyNamesFrom( this );
		}

		#endregion

		#region validation methods

		// OVERRIDE
		protected virtual void Trap( bool onCondition, string message, string detailMessage )
		{
		}

		// OVERRIDE
		protected virtual void Trap( bool onCondition, string message )
		{
		}

		// OVERRIDE
		protected virtual void Trap( bool onCondition )
		{
		}
		#endregion

		protected string GetToStringFrom( object obj )
		{
			return HelperClassBase.GetToStringFrom( obj );
		}

		/// <summary>
		/// Copied from HelperClassBase.NL when the type is initialised, so it holds the platform
		/// line break.
		/// </summary>
		protected static string NL = HelperClassBase.NL;
	}
}
