/*
 * Control contract that joins the visual-mode and dump interfaces and adds a color set query.
 */
using Common.Logging;
using Common.Util;
using CommonWin.ColorSets;

namespace CommonWin.Util {
	public interface IControlBase : IVisualModeUser, IDumpInterface {
		ColorSetType GetColorSetType();
   }
}
