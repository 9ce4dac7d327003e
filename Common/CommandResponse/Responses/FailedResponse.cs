/*
 * A Response built with no arguments, passing a false flag and the text "Failed" to its base
 * constructor.
 */
namespace Common.CommandResponse.Responses {
    public class FailedResponse : Response {
        public FailedResponse() : base(false, "Failed") { }
    }
}
