namespace Common.Logging.Logs
{
	/// <summary>Provides an enumeration of the severities of logged data</summary>
	public enum Severity
	{
		/// <summary>the lowest severity</summary>
		LOWEST,
		/// <summary>a normal severity</summary>
		NORMAL,
		/// <summary>a severe severity</summary>
		SEVERE,
		/// <summary>the highest severity</summary>
		HIGHEST
	}
}
