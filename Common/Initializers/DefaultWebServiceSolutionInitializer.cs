/*
 * Web-service solution initializer preset with five initializers that add the default debug,
 * error, normal, trace and warning logs. They are handed to the base class in that order.
 */
using Common.Util;
using Common.Initializers.Logging;

namespace Common.Initializers
{
	/// <summary>
	/// Summary description for DefaultWebServiceSolutionInitializer.
	/// </summary>
	public class DefaultWebServiceSolutionInitializer : WebServiceSolutionInitializer
	{
		public DefaultWebServiceSolutionInitializer() : base(
			new IInitializer[]
			{
				new AddDefaultDebugLogInitializer(),
				new AddDefaultErrorLogInitializer(),
				new AddDefaultNormalLogInitializer(),
				new AddDefaultTraceLogInitializer(),
				new AddDefaultWarningLogInitializer()
			})
		{
		}
	}
}
