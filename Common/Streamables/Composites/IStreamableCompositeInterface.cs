using Common.Streamables.Simple;

namespace Common.Streamables.Composites
{
	/// <summary>
	/// Specialization of a Streamable Interface the specifies a parent relationship with objects
	/// that are composites of other objects.
	/// </summary>
	public interface IStreamableCompositeInterface : IStreamableInterface
	{
		/// <summary>
		/// Retrieves the object that points to this instance as a composite child
		/// </summary>
		IStreamableCompositeInterface GetParent();
	}
}
