using Common.CommandResponse.Responses;
using Common.CommandResponse.CommandTargets;
using Common.CommandResponse.Commands;

namespace Common.CommandResponse.CommandHandlers
{
	/// <summary>
	/// This is the basis for all object that are listeners for commands and are
	/// registered into the CommandClearingHouse.
	/// </summary>
	public interface ICommandHandler
	{
		/// <summary> Provides send functionality </summary>
		/// <param name="command">The command to send</param>
		/// <param name="target">The target of the command</param>
		/// <returns>The response of the command or null</returns>
		Response Send(Command command, CommandTarget target);
	}

	/// <summary>
	/// This is the basis for all of the targets of Send commands.
	/// </summary>
	public interface ICommandHandlerTarget : ICommandHandler
	{
		/// <summary> Provides send functionality directly to the underlying object </summary>
		/// <param name="command">The command to send</param>
		/// <returns>The response of the command or null</returns>
		Response Send(CommandHandlerCommand command);
	}
}
