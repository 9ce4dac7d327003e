/*
 * Copies the names of installed printers from PrinterSettings.InstalledPrinters into a new
 * StringCollection, in their listed order. With no printers installed, the collection is empty.
 */
using System.Collections.Specialized;
using System.Drawing.Printing;

namespace Common.Util
{
	/// <summary>
	/// Summary description for PrinterHelper.
	/// </summary>
	public class PrinterHelper : HelperClassBase
	{
		public static StringCollection GetPrinterList()
		{
			StringCollection	ret		= new StringCollection();
			
			for(int i = 0; i < PrinterSettings.InstalledPrinters.Count; ++i)
			{
				ret.Add(PrinterSettings.InstalledPrinters[i]);
			}
			
			return(ret);
		}
	}
}
