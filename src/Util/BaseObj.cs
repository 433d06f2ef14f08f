namespace Util
{
	/// <summary>
	/// Base of the objects a SmartList keeps.
	/// </summary>
	public abstract class BaseObj
	{
		/// <summary>
		/// Set by SmartList.GetNew and by an update, cleared by SmartList.MarkInvalid.
		/// </summary>
		public bool		m_Valid;

		/// <summary>
		/// 
		/// </summary>
		/// <param name="_SSID"></param>
		/// <returns></returns>
		public abstract bool EqualsBySsid(string _SSID);
	}
}
