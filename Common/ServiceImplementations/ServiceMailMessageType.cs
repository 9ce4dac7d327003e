namespace Common.ServiceImplementations
{
	/// <summary>Provides an enumeration of the types of service mail messages</summary>
	public enum ServiceMailMessageType
	{
		/// <summary>unknown message type</summary>
		Unknown,
		/// <summary>an e-mail message</summary>
		EMail,
		/// <summary>a tech support message</summary>
		TechSupport,
		/// <summary>a feedback message</summary>
		Feedback,
		/// <summary>a debug message</summary>
		Debug,
		/// <summary>a log message</summary>
		Log
	}
}
