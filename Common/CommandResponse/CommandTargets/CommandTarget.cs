/*
 * Abstract root for command targets; it adds nothing to BaseClass.
 */
using Common.BaseClasses;

namespace Common.CommandResponse.CommandTargets
{
	public abstract class CommandTarget : BaseClass
	{
		protected CommandTarget()
		{
		}
	}
}
