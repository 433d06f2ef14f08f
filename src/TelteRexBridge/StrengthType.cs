namespace TelteRexBridge
{
	/// <summary>
	/// Signal strength of an access point, weakest first.
	/// </summary>
	public enum StrengthType
	{
		/// <summary>
		/// 
		/// </summary>
		Poor,

		/// <summary>
		/// 
		/// </summary>
		Low,

		/// <summary>
		/// 
		/// </summary>
		Good,

		/// <summary>
		/// 
		/// </summary>
		VeryGood,

		/// <summary>
		/// 
		/// </summary>
		Strong
	}
}
