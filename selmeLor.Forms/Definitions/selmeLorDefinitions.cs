/*
 * Holds an empty class whose only member is a parameterless constructor, so it currently supplies
 * no definitions or behaviour to its callers.
 */
using System.Windows.Forms;

using Common.Definitions;
using Common.Logging;
using Common.Util;

using CommonWin.Definitions;
using CommonWin.Forms;
using CommonWin.Util;

namespace selmeLor.Definitions
{
	/// <summary>
	/// Summary description for selmeLorDefinitions.
	/// </summary>
	public class selmeLorDefinitions
	{
        #region Project Specific GUI Definitions

        public selmeLorDefinitions()
        {
        }

        #endregion
    }
}
