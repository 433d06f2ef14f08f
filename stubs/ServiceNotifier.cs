// Stand-in for the TelteRex service, which scans Wi-Fi on the device and is not here: it reads the
// scan file named by TELTEREX_SCAN (default scan.txt), one access point a line,
// SSID;MAC;RSSI;FLAGS;AGE, again whenever the file changes, and tells the window on its own thread.
using System;
using System.Collections;
using System.IO;
using System.Threading;

using TelteRexBridge;

namespace Comm
{
	/// <summary>
	/// What the window tells the service, and what the service tells the window.
	/// </summary>
	public class ServiceNotifier
	{
		/// <summary>
		/// 
		/// </summary>
		public static event Action						ScanUpdated		= delegate {};

		/// <summary>
		/// 
		/// </summary>
		public static event Action						CacheUpdated	= delegate {};

		/// <summary>
		/// 
		/// </summary>
		public static event Action<string, LogType>		LogReceived		= delegate {};

		/// <summary>
		/// Wakes the service's thread before its second is up.
		/// </summary>
		private static AutoResetEvent	m_Wake		= new AutoResetEvent(false);

		/// <summary>
		/// 
		/// </summary>
		private static Thread			m_Thread;

		/// <summary>
		/// Set by Start: read the file even if it has not changed.
		/// </summary>
		private static volatile bool	m_Read;

		/// <summary>
		/// 
		/// </summary>
		private static volatile bool	m_ClearCache;


		/// <summary>
		/// Reads the scan file on the service's thread, and from then on whenever it changes.
		/// </summary>
		public static void Start()
		{
			m_Read	= true;
			if(m_Thread == null)
			{
				m_Thread				= new Thread(new ThreadStart(Run));
				m_Thread.IsBackground	= true;
				m_Thread.Start();
			}
			m_Wake.Set();
		}

		/// <summary>
		/// Forgets every access point until the next read of the scan file.
		/// </summary>
		public static void ClearCache()
		{
			m_ClearCache	= true;
			m_Wake.Set();
		}

		/// <summary>
		/// 
		/// </summary>
		private static void Run()
		{
			DateTime LastWrite = DateTime.MinValue;

			while(true)
			{
				string FileName	= Environment.GetEnvironmentVariable("TELTEREX_SCAN");
				if(FileName == null)
				{
					FileName	= "scan.txt";
				}

				if(m_ClearCache == true)
				{
					m_ClearCache				= false;
					ServiceQuery.m_APs			= new ArrayList();
					ServiceQuery.m_ConnectedSSID	= "";
					Updated("Cache cleared");
				}

				DateTime Written = File.GetLastWriteTime(FileName);
				if(m_Read == true || Written != LastWrite)
				{
					m_Read		= false;
					LastWrite	= Written;
					Read(FileName);
				}

				m_Wake.WaitOne(1000, false);
			}
		}

		/// <summary>
		/// 
		/// </summary>
		/// <param name="_FileName"></param>
		private static void Read(string _FileName)
		{
			ArrayList APs		= new ArrayList();
			string Connected	= "";

			if(File.Exists(_FileName) == false)
			{
				LogReceived("Scan file " + _FileName + " not found", LogType.Error);
			}
			else
			{
				string[] Lines = File.ReadAllLines(_FileName);
				for(int i = 0; i < Lines.Length; i++)
				{
					string Line		= Lines[i].Trim();
					string[] Fields	= Line.Split(';');
					int Rssi, Age;

					if(Line.Length == 0 || Line.StartsWith("#") == true)
					{
						continue;
					}
					if(Fields.Length != 5 || int.TryParse(Fields[2], out Rssi) == false ||
						int.TryParse(Fields[4], out Age) == false)
					{
						LogReceived("Line " + (i + 1) + " of " + _FileName + " does not parse", LogType.Error);
						continue;
					}

					APInfo AP				= new APInfo();
					AP.Name					= Fields[0];
					AP.MacAddrStr			= Fields[1];
					AP.Rssi					= Rssi;
					AP.Age					= Age;
					AP.Seen					= (Age == 0);
					AP.Locked				= Fields[3].IndexOf('L') >= 0;
					AP.HasPassword			= Fields[3].IndexOf('P') >= 0;
					AP.Verified				= Fields[3].IndexOf('V') >= 0;
					AP.IsCP					= Fields[3].IndexOf('C') >= 0;
					AP.Hidden				= Fields[3].IndexOf('H') >= 0;
					AP.IsCached				= Fields[3].IndexOf('K') >= 0;
					AP.ConAttempted			= Fields[3].IndexOf('A') >= 0;
					AP.SecondConAttempted	= Fields[3].IndexOf('S') >= 0;
					if(Fields[3].IndexOf('N') >= 0)
					{
						Connected			= AP.Name;
					}
					APs.Add(AP);
				}
			}

			ServiceQuery.m_APs				= APs;
			ServiceQuery.m_ConnectedSSID	= Connected;
			Updated("Read " + APs.Count + " access points from " + _FileName);
		}

		/// <summary>
		/// Sends an Info log line, then tells that the scan and the cache were updated.
		/// </summary>
		/// <param name="_Log"></param>
		private static void Updated(string _Log)
		{
			LogReceived(_Log, LogType.Info);
			ScanUpdated();
			CacheUpdated();
		}
	}
}
