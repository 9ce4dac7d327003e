namespace Common.Descriptors
{
	/// <summary>
	/// Provides a string representation of an object.
	/// </summary>
	public interface IDescriptor
	{
		/// <summary>
		/// Provides the string representation of an object.
		/// </summary>
		/// <returns></returns>
		string GetStringRepresentation();

		/// <summary>
		/// Indicates how to set the object properties based upon the given representation
		/// </summary>
		/// <param name="representation"></param>
		void SetStringRepresentation(string representation);
	}
}
