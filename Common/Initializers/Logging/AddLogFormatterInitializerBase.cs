using System.Windows.Forms;
using Common.Logging;
using Common.Logging.LogFormatters;
using Common.Logging.Logs;
using Common.Util;
using Common.Logging.LogWriters;
namespace Common.Initializers.Logging
{
	/// <summary>
	/// Summary description for AddLogFormatterInitializerBase.
	/// </summary>
	public abstract class AddLogFormatterInitializerBase : LogInitializerBase
	{
		//--------------------------------------------------------------------

		// Constructors
		// ------------
		public AddLogFormatterInitializerBase(LogBase log):base(log)
		{
		}
	}
}
