namespace TelteRexBridge
{
	/// <summary>
	/// Takes the access points the service reads out.
	/// </summary>
	public interface IWiFiListUpdater
	{
		/// <summary>
		/// 
		/// </summary>
		/// <param name="_AP"></param>
		void UpdateList(APInfo _AP);

		/// <summary>
		/// 
		/// </summary>
		void ClearList();
	}
}
