// Stand-in for the queries of the TelteRex service, which is not here: it answers from the access
// points that ServiceNotifier last read from the scan file.
using System.Collections;

using TelteRexBridge;

namespace Comm
{
	/// <summary>
	/// What the window asks of the service.
	/// </summary>
	public class ServiceQuery
	{
		/// <summary>
		/// The access points of the last read, in file order; replaced whole by each read.
		/// </summary>
		internal static ArrayList	m_APs				= new ArrayList();

		/// <summary>
		/// 
		/// </summary>
		internal static string		m_ConnectedSSID		= "";


		/// <summary>
		/// 
		/// </summary>
		/// <param name="_Updater"></param>
		public static void ReadConnectList(IWiFiListUpdater _Updater)
		{
			ReadList(_Updater, false);
		}

		/// <summary>
		/// 
		/// </summary>
		/// <param name="_Updater"></param>
		public static void ReadLockedList(IWiFiListUpdater _Updater)
		{
			ReadList(_Updater, true);
		}

		/// <summary>
		/// The SSID of the connected access point, or "" when none is.
		/// </summary>
		public static string ConnectedSSID
		{
			get{return m_ConnectedSSID;}
		}

		/// <summary>
		/// 
		/// </summary>
		/// <param name="_Updater"></param>
		/// <param name="_Locked"></param>
		private static void ReadList(IWiFiListUpdater _Updater, bool _Locked)
		{
			foreach(APInfo AP in m_APs)
			{
				if(AP.Locked == _Locked)
				{
					_Updater.UpdateList(AP);
				}
			}
		}
	}
}
