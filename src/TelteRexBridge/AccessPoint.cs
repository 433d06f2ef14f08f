using Util;

namespace TelteRexBridge
{
	/// <summary>
	/// An access point as the service reports it.
	/// </summary>
	public abstract class AccessPoint : BaseObj
	{
		/// <summary>
		/// 
		/// </summary>
		private string	m_Name;

		/// <summary>
		/// 
		/// </summary>
		private int		m_Rssi;

		/// <summary>
		/// 
		/// </summary>
		private bool	m_Locked;

		/// <summary>
		/// 
		/// </summary>
		private bool	m_Hidden;


		/// <summary>
		/// The SSID.
		/// </summary>
		public string Name
		{
			get{return m_Name;}
			set{m_Name = value;}
		}

		/// <summary>
		/// Signal strength in dBm.
		/// </summary>
		public int Rssi
		{
			get{return m_Rssi;}
			set{m_Rssi = value;}
		}

		/// <summary>
		/// 
		/// </summary>
		public bool Locked
		{
			get{return m_Locked;}
			set{m_Locked = value;}
		}

		/// <summary>
		/// 
		/// </summary>
		public bool Hidden
		{
			get{return m_Hidden;}
			set{m_Hidden = value;}
		}

		/// <summary>
		/// 
		/// </summary>
		public StrengthType StrengthType
		{
			get
			{
				if(m_Rssi >= -50)
				{
					return StrengthType.Strong;
				}
				else if(m_Rssi >= -60)
				{
					return StrengthType.VeryGood;
				}
				else if(m_Rssi >= -70)
				{
					return StrengthType.Good;
				}
				else if(m_Rssi >= -80)
				{
					return StrengthType.Low;
				}
				return StrengthType.Poor;
			}
		}

		/// <summary>
		/// Good or better.
		/// </summary>
		/// <returns></returns>
		public bool IsStrong()
		{
			return StrengthType >= StrengthType.Good;
		}
	}
}
