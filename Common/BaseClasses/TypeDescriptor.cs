using System;
using Common.Descriptors;
using Common.Logging;

namespace Common.BaseClasses
{
	/// <summary>
	/// Version info describing an particular type
	/// </summary>
	public class TypeDescriptor : DescriptorBase
	{
		/// <summary>
		/// Constant used to identify the version type property
		/// </summary>
		private const string TYPE_OF_OBJECT = "TypeOfObject";

		/// <summary>
		/// Constructor providing a type
		/// </summary>
		/// <param name="typeOfObject">The type this instance is describing</param>
		public TypeDescriptor(Type typeOfObject)
		{
			// A null type is logged here and then skipped below, so TypeOfObject is left unset
			// rather than throwing.
			Logs.Dbg.Log( typeOfObject, this, "Constructor", "No object type provided" );
			if ( typeOfObject != null )
			{
				// Type.ToString gives the namespace-qualified name, e.g. "System.String".
				this.TypeOfObject = typeOfObject.ToString();
			}
		}

		/// <summary>
		/// Constructor providing a string representation of this type descriptor
		/// </summary>
		/// <param name="stringRepresentation">A string version info describing a type</param>
		public TypeDescriptor(string stringRepresentation) : base( stringRepresentation )
		{
		}

		/// <summary>
		/// Get/Set the <see cref="TypeOfObject"/>
		/// </summary>
		public string TypeOfObject
		{
			get
			{
				// The value is kept in the base's keyed values under TYPE_OF_OBJECT, not in a
				// field. Changing that constant changes the key that is read and written.
				return this.GetValue( TYPE_OF_OBJECT );
			}

			set
			{
				this.SetValue( TYPE_OF_OBJECT, value );
			}
		}

		/// <summary>
		/// Sets the <see cref="TypeOfObject"/>
		/// </summary>
		/// <param name="typeOfObject">The object type <see cref="String"/> to set to</param>
		protected void SetType(string typeOfObject)
		{
			Logs.Dbg.Log( this.EmptyObject( typeOfObject ), this, "SetType", "No object type provided" );
			// Unlike the Type overload, this one assigns even an empty or null value after
			// logging.
			this.TypeOfObject = typeOfObject;
		}

		/// <summary>
		/// Sets the <see cref="TypeOfObject"/>
		/// </summary>
		/// <param name="typeOfObject">The object type to set to</param>
		protected void SetType(Type typeOfObject)
		{
			Logs.Dbg.Log( this.EmptyObject( typeOfObject ), this, "SetType", "No object type provided" );
			// A null Type is ignored, and any earlier value is kept.
			if ( typeOfObject != null )
			{
				this.SetType( typeOfObject.ToString() );
			}
		}

		/// <summary>
		/// Gets the <see cref="TypeOfObject"/> in this <see cref="TypeDescriptor"/> instance
		/// </summary>
		/// <returns>The type of the <see cref="Object"/> in this type descriptor</returns>
		protected string GetTypeOfObject()
		{
			return this.TypeOfObject;
		}
	}
}
