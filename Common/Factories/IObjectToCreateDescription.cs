using System;

namespace Common.Factories
{
	/// <summary>
	/// Provides an interface for all classes that describe how to create another object,
	/// but instead of creating another object of the same type as this object, the new object
	/// it knows how to create could be just about anything.
	/// </summary>
	public interface IObjectToCreateDescription
	{
		/// <summary>
		/// Provides the type of item to create when a factory uses this
		/// instance as a description of what to create and how to create it.
		/// </summary>
		/// <returns>the type of object this object describes how to create</returns>
		Type GetTypeToCreate();

		/// <summary>
		/// Provides the parameters to use when the associated factory 
		/// utilizes the constructor of the object described by this class.
		/// </summary>
		/// <returns>an array of objects to pass on to the constructor when creating this object</returns>
		object[] GetConstructorParameters();
	}
}
