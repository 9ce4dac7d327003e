/*
 * Shared constants for the Windows layer: the designer property category, a default exit question,
 * six indicator layout gaps of 10 each, and a periodic-refresh switch.
 */
namespace CommonWin.Definitions
{
	/// <summary>
	/// Definitions for CommonWin
	/// </summary>
	
	public class WinDefinitions
	{
		#region Constants

		/// <summary>
		/// Used as the CategoryAttribute for extended control properties, such as
		/// TreeBase.shortCutKey.
		/// </summary>
		public const string PROPERTY_GROUP_NAME = "Extended Properties";
		public const string DEFAULT_EXIT_APP_QUESTION = "Are you SURE you want to exit this application?";
		public const int INDICATOR_DEFAULT_TOP_GAP = 10;
		public const int INDICATOR_DEFAULT_BOTTOM_GAP = 10;
		public const int INDICATOR_DEFAULT_LEFT_GAP = 10;
		public const int INDICATOR_DEFAULT_RIGHT_GAP = 10;
		public const int INDICATOR_DEFAULT_TITLE_TO_IMAGE_GAP = 10;
		public const int INDICATOR_DEFAULT_IMAGE_TO_SUBSCRIPT_GAP = 10;
		public const bool ALLOW_PERIODIC_REFRESHES = true;

		#endregion //Constants
	}
}
