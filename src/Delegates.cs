using TelteRexBridge;
using Comm;
using Util;
using Prot;

namespace DorneTro
{
	/// <summary>
	///	Defines UI delegates.
	/// </summary>
	/// <param name="_Status"></param>
	delegate void SrvLoginResInvoker(Prot.Enums.ECStatus _Status);

	/// <summary>
	/// 
	/// </summary>
	/// <param name="NumUsrsOnSpot"></param>
	delegate void SrvTopologyResInvoker(short NumUsrsOnSpot);

	/// <summary>
	/// 
	/// </summary>
	/// <param name="_Success"></param>
	delegate void ClientRegResInvoker(bool _Success);

	/// <summary>
	/// 
	/// </summary>
	delegate void ScanUpdatedInvoker();

	/// <summary>
	/// 
	/// </summary>
	delegate void CacheUpdatedInvoker();

	/// <summary>
	/// 
	/// </summary>
	/// <param name="_Log"></param>
	/// <param name="_LogType"></param>
	delegate void DisplayLogInvoker(string _Log, LogType _LogType);
}
