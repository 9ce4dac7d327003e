namespace Common.CommandResponse.Responses
{
	/// <summary>
	/// This provides a valid response to a command that didn't provide any response.
	/// </summary>
	public class NoResponse : Response
	{
		/// <summary>
		/// Initializes a new instance of the NoResponse class
		/// </summary>
		public NoResponse() : base(false, "No Response")
		{
		}
	}
}
