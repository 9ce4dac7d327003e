namespace Common.Positioners
{
	/// <summary>
	/// Provides an interface to setting the position of a window, class, or void of a Visual WillPositioner
	/// </summary>
	public interface IPositioner
	{
		/// <summary>
		/// Sets the position of this thing
		/// </summary>
		/// <param name="requestedX">the requested camera X position</param>
		/// <param name="requestedY">the requested camera Y position</param>
		/// <param name="maxAvailableX">the maximum x bounds in which we can position</param>
		/// <param name="maxAvailableY">the maximum y bounds in which we can position</param>
		void SetPosition(int requestedX, int requestedY, int maxAvailableX, int maxAvailableY);

		/// <summary>
		/// Provides the current position of this object
		/// </summary>
		/// <param name="currentMinX">the current minimum X pos</param>
		/// <param name="currentMinY">the current minimum Y pos</param>
		/// <param name="currentMaxX">the current maximum X pos</param>
		/// <param name="currentMaxY">the current maximum Y pos</param>
		void GetCurrentPosition(out int currentMinX, out int currentMinY, out int currentMaxX, out int currentMaxY);
	}
}
