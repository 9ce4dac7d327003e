/*
 * Abstract subtype of Command for command-handler commands, with no members of its own.
 */
namespace Common.CommandResponse.Commands {
    public abstract class CommandHandlerCommand : Command {
        protected CommandHandlerCommand() : base() { }
    }
}
