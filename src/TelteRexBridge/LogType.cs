namespace TelteRexBridge
{
	/// <summary>
	/// The kinds of log line the service sends.
	/// </summary>
	public enum LogType
	{
		/// <summary>
		/// 
		/// </summary>
		Info,

		/// <summary>
		/// 
		/// </summary>
		Error
	}
}
