/*
 * A Response built with true and the text "Successful", with nothing of its own.
 */
using Common.BaseClasses;
using Common.Util;
using Common.Logging;

namespace Common.CommandResponse.Responses
{
	public class SuccessfulResponse : Response
	{
		public SuccessfulResponse()
			: base(true, "Successful")
		{
		}
	}
}
