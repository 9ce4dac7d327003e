using System.Drawing;

namespace Common.Util
{
	/// <summary>
	/// Helper class to wrap <see cref="Color"/> class
	/// </summary>
	public class ColorHelper : HelperClassBase
	{
		/// <summary>
		/// Method to create a new <see cref="Color"/> based on a provided <see cref="KnownColor"/>
		/// </summary>
		/// <param name="clr">THe provided <see cref="KnownColor"/></param>
		/// <returns>The new color</returns>
		public static Color FromKnownColor(KnownColor clr)
		{
			// Predefined colours also keep their known-colour identity, which affects Color
			// equality.
			return Color.FromKnownColor( clr );
		}

		/// <summary>
		/// Method to create a new <see cref="Color"/> based on a <see cref="Color"/> name
		/// </summary>
		/// <param name="name">THe provided <see cref="Color"/> name</param>
		/// <returns>The new color</returns>
		public static Color FromName(string name)
		{
			// An unrecognised name does not throw. It returns a Color with that name and all ARGB
			// components zero.
			return Color.FromName( name );
		}

		/// <summary>
		/// Method to create a new <see cref="Color"/> based on a RGB aspects
		/// </summary>
		/// <param name="red">THe provided RGB red value</param>
		/// <param name="green">THe provided RGB green value</param>
		/// <param name="blue">THe provided RGB blue value</param>
		/// <returns>The new color</returns>
		public static Color FromARgb(int red, int green, int blue)
		{
			// Alpha is always 255. Each component must be 0 to 255, or Color.FromArgb throws
			// ArgumentException.
			return Color.FromArgb( red, green, blue );
		}
	}
}
