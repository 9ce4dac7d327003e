using System;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Activation;
using Common.Util;
using Common.Logging.LogWriters;
using Common.Logging.LogFormatters;
using Common.Logging.Logs;
using Common.Exceptions;
using Common.BaseClasses;

namespace Common.Factories.Implementations
{
	/// <summary>
	/// Summary description for TypeNameObjectFactory.
	/// </summary>
	public class TypeNameObjectFactory : FactoryBase
	{
		public TypeNameObjectFactory()
		{
		}

        /// <summary>
        /// Retrieve the type from the registered type name. If you subclass this and have a type factory
        /// then you can override this to return your factory type.
        /// </summary>
        /// <param name="typeName"></param>
        /// <returns></returns>
        protected virtual Type GetTypeFromName( string typeName )
		{
			// Type.GetType returns null for a name it cannot resolve. A name that is not
			// assembly-qualified is only looked up in the calling assembly and mscorlib.
			return Type.GetType( typeName );
		}

        /// <summary>
        /// Retrieve an object of this factory give a known name
        /// </summary>
        /// <param name="typeName">typeName name to use</param>
        /// <param name="constructorParameters">array of parameters to the objects constructor</param>
        /// <returns>object or null</returns>
		public virtual object Construct( string typeName, object[] constructorParameters )
		{
			object result = null;

			Dbg.Log( EmptyObject( typeName ), this, "Construct", "No type name provided" );
			if ( !EmptyObject( typeName ) )
			{
				// Goes through the virtual GetTypeFromName, so a subclass can change how names
				// resolve without touching Construct.
				result = Construct( GetTypeFromName( typeName ), constructorParameters );
			}

			return result;
		}
        /// <summary>
        /// Retrieve an object of this factory give a known name
        /// </summary>
        /// <param name="typeName">typeName name to use</param>
        /// <returns>object or null</returns>
		public object Construct( string typeName )
		{
			object result = null;

			Dbg.Log( EmptyObject( typeName ), this, "Construct", "No type name provided" );
			if ( !EmptyObject( typeName ) )
			{
				// This overload is not virtual and calls Construct(Type, object[]) directly, so
				// overriding Construct(string, object[]) does not affect it.
				result = Construct( GetTypeFromName( typeName ), null );
			}

			return result;
		}
		public override string Dump( Indentation indenter, string prefix )
		{
			string result = base.Dump( indenter, prefix );
			indenter.Indent();
			indenter.UnIndent();

			return result;
		}

        /// <summary>
        /// Construct an array of objects of each of the types named in the array of names provided
        /// </summary>
        /// <param name="typeNames">array of type names to build</param>
        /// <returns>array of built objects</returns>
		public object[] GetConstructedObjects( string[] typeNames )
		{
			return GetConstructedObjects( typeNames, null );
		}

        /// <summary>
        /// Retrieve an object of this factory given a known name
        /// </summary>
        /// <param name="typeNames">name to use</param>
        /// <param name="constructorParameters">array of parameters to the objects constructor</param>
        /// <returns>object or null</returns>
		public object[] GetConstructedObjects( string[] typeNames, object[] constructorParameters )
		{
			// Null for null or empty input. Otherwise the array matches typeNames in length and
			// position, with null slots where a name is null.
			object[] result = null;
			
			Dbg.Log( typeNames, this, "GetConstructedObjects", "No type names provided" );
			if ( typeNames != null )
			{
				int nTypeNames = typeNames.Length;
				if ( nTypeNames > 0 )
				{
					result = new object[nTypeNames];
					for ( int i = 0; i < nTypeNames; i++ )
					{
						string newTypeName = typeNames[i];
						Dbg.Log( newTypeName, this, "GetConstructedObjects", "No type name at " + i );
						if ( newTypeName != null )
						{
							// The same constructorParameters array is handed to every
							// construction.
							result[i] = Construct( newTypeName, constructorParameters );
						}
					}
				}
			}

			return result;
		}
    }
}
