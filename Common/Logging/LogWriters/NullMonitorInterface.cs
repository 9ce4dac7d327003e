/*
 * Implements the monitor interface with methods that do nothing, so written log data is discarded
 * and clearing has no effect.
 */
#region Namespaces

using Common;
using Common.BaseClasses;
using Common.Logging;
using Common.Logging.LogDataObjects;

#endregion

namespace Common.Logging.LogWriters
{
	public class NullMonitorInterface : BaseClass,
		IMonitorInterface
	{
		#region Constructors

		public NullMonitorInterface()
		{
		}

		#endregion

		#region Methods

		#region IMonitorInterface Members
		public void Write( LogData data )
		{
		}

		public void ClearLoggedData()
		{
		}

		#endregion

		#endregion
	}
}
