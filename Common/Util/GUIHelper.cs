	
/*
 * Declares an empty helper class that only inherits from HelperClassBase.
 */
namespace Common.Util {
	public class GUIHelper : HelperClassBase { }
}
