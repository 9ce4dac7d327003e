/*
 * Abstract root for command objects; it adds only a protected constructor to BaseClass.
 */
namespace Common.CommandResponse.Commands {
    using Common.BaseClasses;

    public abstract class Command : BaseClass {
        protected Command() : base() { }
    }
}
