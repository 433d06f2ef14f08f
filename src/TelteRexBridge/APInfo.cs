namespace TelteRexBridge
{
	/// <summary>
	/// An access point with what the service knows of it.
	/// </summary>
	public class APInfo : AccessPoint
	{
		/// <summary>
		/// 
		/// </summary>
		private bool	m_Seen;

		/// <summary>
		/// 
		/// </summary>
		private string	m_MacAddrStr;

		/// <summary>
		/// 
		/// </summary>
		private bool	m_IsCached;

		/// <summary>
		/// 
		/// </summary>
		private bool	m_ConAttempted;

		/// <summary>
		/// 
		/// </summary>
		private bool	m_SecondConAttempted;

		/// <summary>
		/// 
		/// </summary>
		private int		m_Age;

		/// <summary>
		/// 
		/// </summary>
		private bool	m_IsCP;

		/// <summary>
		/// 
		/// </summary>
		private bool	m_Verified;

		/// <summary>
		/// 
		/// </summary>
		private bool	m_HasPassword;


		/// <summary>
		/// Seen in the current scan.
		/// </summary>
		public bool Seen
		{
			get{return m_Seen;}
			set{m_Seen = value;}
		}

		/// <summary>
		/// 
		/// </summary>
		public string MacAddrStr
		{
			get{return m_MacAddrStr;}
			set{m_MacAddrStr = value;}
		}

		/// <summary>
		/// 
		/// </summary>
		public bool IsCached
		{
			get{return m_IsCached;}
			set{m_IsCached = value;}
		}

		/// <summary>
		/// 
		/// </summary>
		public bool ConAttempted
		{
			get{return m_ConAttempted;}
			set{m_ConAttempted = value;}
		}

		/// <summary>
		/// 
		/// </summary>
		public bool SecondConAttempted
		{
			get{return m_SecondConAttempted;}
			set{m_SecondConAttempted = value;}
		}

		/// <summary>
		/// 
		/// </summary>
		public int Age
		{
			get{return m_Age;}
			set{m_Age = value;}
		}

		/// <summary>
		/// A captive portal.
		/// </summary>
		public bool IsCP
		{
			get{return m_IsCP;}
			set{m_IsCP = value;}
		}

		/// <summary>
		/// The internet was reached through it.
		/// </summary>
		public bool Verified
		{
			get{return m_Verified;}
			set{m_Verified = value;}
		}

		/// <summary>
		/// 
		/// </summary>
		public bool HasPassword
		{
			get{return m_HasPassword;}
			set{m_HasPassword = value;}
		}

		/// <summary>
		/// Copies every field of _AP and marks this object valid.
		/// </summary>
		/// <param name="_AP"></param>
		public void Update(APInfo _AP)
		{
			Name				= _AP.Name;
			Rssi				= _AP.Rssi;
			Locked				= _AP.Locked;
			Hidden				= _AP.Hidden;
			m_Seen				= _AP.m_Seen;
			m_MacAddrStr		= _AP.m_MacAddrStr;
			m_IsCached			= _AP.m_IsCached;
			m_ConAttempted		= _AP.m_ConAttempted;
			m_SecondConAttempted	= _AP.m_SecondConAttempted;
			m_Age				= _AP.m_Age;
			m_IsCP				= _AP.m_IsCP;
			m_Verified			= _AP.m_Verified;
			m_HasPassword		= _AP.m_HasPassword;
			m_Valid				= true;
		}

		/// <summary>
		/// 
		/// </summary>
		/// <param name="_SSID"></param>
		/// <returns></returns>
		public override bool EqualsBySsid(string _SSID)
		{
			return Name == _SSID;
		}
	}
}
