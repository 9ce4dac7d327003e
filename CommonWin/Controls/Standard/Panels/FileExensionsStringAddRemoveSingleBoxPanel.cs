using Common.Util;
using Common.Logging;


namespace CommonWin.Controls.Standard.Panels
{
	/// <summary>
	/// Add/remove panel for file extensions, stripping leading dots from new entries.
	/// </summary>
	public class FileExensionsStringAddRemoveSingleBoxPanel : StringAddRemoveSingleBoxPanel
	{
		/// <summary>
		/// Constructor
		/// </summary>
		public FileExensionsStringAddRemoveSingleBoxPanel()
		{
		}
		/// <summary>
		/// Make sure no single or multiple dots are at the front of the string
		/// </summary>
		/// <param name="valueInControl"></param>
		/// <returns></returns>
		protected override string GetActualValueToAdd(string valueInControl)
		{
			// Null or empty input comes back unchanged; the loop below runs only on non-empty
			// text.
			string retVal = valueInControl;

			if (!HelperClassBase.EmptyString(valueInControl))
			{
				// Strips every leading dot, so "..txt" becomes "txt" and "..." becomes an empty
				// string.
				while((retVal.Length > 0)&&(retVal[0]=='.'))
				{
					retVal = retVal.Substring(1);
				}
			}

			return retVal;
		}
	}
}
