using System;
using System.Windows.Forms;
using DorneTro.Resources;

using System.Collections;
using Util;

using Comm;
using TelteRexBridge;

namespace DorneTro
{
	/// <summary>
	/// 
	/// </summary>
	public sealed class APList : IObjCreator, IEnumerable, IWiFiListUpdater
	{
		/// <summary>
		/// 
		/// </summary>
		private SmartList		m_APList;

		/// <summary>
		/// 
		/// </summary>
		public enum SortType : byte
		{
			/// <summary>
			/// 
			/// </summary>
			SortByType,

			/// <summary>
			/// 
			/// </summary>
			SortByName,

			/// <summary>
			/// 
			/// </summary>
			SortByQuality
		}

		/// <summary>
		/// 
		/// </summary>
		private APListComparer	m_APListComparer;

		/// <summary>
		/// 
		/// </summary>
		private SortType		m_ScanResSortType;

		/// <summary>
		/// 
		/// </summary>
		private bool			m_SortDown;

		/// <summary>
		/// 
		/// </summary>
		private bool			m_ShowOnlyStrong;

		/// <summary>
		/// 
		/// </summary>
		private const byte		APListSize		= 100;

		/// <summary>
		/// 
		/// </summary>
		public const int		InvalidPos = -1;


		/// <summary>
		/// 
		/// </summary>
		public APList() 
		 {
			 //---
			 m_APList		= new SmartList(APListSize, this);
			 // The default order is by signal strength, with m_SortDown false, so the comparer
			 // flips the result.
			 m_ScanResSortType	= SortType.SortByQuality;
			 m_APListComparer	= new APListComparer(m_ScanResSortType, true);
		 }

		/// <summary>
		/// 
		/// </summary>
		/// <returns></returns>
		public IEnumerator GetEnumerator() 
		 {
			 return m_APList.GetEnumerator();
		 }

		/// <summary>
		/// 
		/// </summary>
		/// <param name="_ShowOnlyStrong"></param>
		/// <param name="_ShowOnlyFree"></param>
		public void Populate(bool _ShowOnlyStrong, bool _ShowOnlyFree)
		{
			//---
			m_APList.MarkInvalid();
			// Entries not refreshed during this pass stay marked invalid and are removed below.
			m_ShowOnlyStrong				= _ShowOnlyStrong;

			//---
			ServiceQuery.ReadConnectList(this);

			//--- Free spots only?
			if(_ShowOnlyFree == false)
			{
				// When only free spots are wanted, locked entries are never read, so they stay
				// invalid and get removed.
				ServiceQuery.ReadLockedList(this);
			}

			//---
			m_APList.RemoveInvalid();
			// Sorting runs after removal, so dropped entries never take part in the comparison.
			Sort();
		}

		/// <summary>
		/// 
		/// </summary>
		public void ClearList()
		{
		}

		/// <summary>
		/// 
		/// </summary>
		/// <returns></returns>
		public Util.BaseObj CreateNew()
		{
			return (new GUIAPInfo());
		}

		/// <summary>
		/// 
		/// </summary>
		/// <param name="AP"></param>
		public void UpdateList(APInfo AP)
		{
			if(AP.Seen == true)
			{
				// Access points not seen in the current scan are skipped, and so are weak ones
				// when only strong ones are wanted.
				if(	m_ShowOnlyStrong == false ||
					(m_ShowOnlyStrong == true && AP.IsStrong() == true))
				{
					Update(AP);
				}
			}
		}

		/// <summary>
		/// 
		/// </summary>
		public GUIAPInfo this[int _Index]
		{
			get
			{
				GUIAPInfo APInfo = null;

				// Only the upper bound is checked; an index at or past Count gives null.
				if(_Index < m_APList.Count)
				{
					APInfo = m_APList[_Index] as GUIAPInfo;
				}

				return APInfo;
			}
		}

		/// <summary>
		/// 
		/// </summary>
		/// <param name="_AP"></param>
		private void Update(APInfo _AP)
		{
			// Matching is by SSID only, so two access points with the same name share one entry.
			GUIAPInfo APInfo = Find(_AP.Name);
			if(APInfo != null)
			{
				//---
				APInfo.Update(_AP);
			}
			else
			{
				Add(_AP);
			}
		}

		/// <summary>
		/// 
		/// </summary>
		/// <param name="AP"></param>
		private void Add(APInfo AP)
		{
			// SmartList gives out a recycled or new GUIAPInfo, which must be refilled completely
			// from AP.
			GUIAPInfo APInfo	= m_APList.GetNew() as GUIAPInfo;
			APInfo.Update(AP);
		}

		/// <summary>
		/// 
		/// </summary>
		/// <returns></returns>
		public bool IsEmpty()
		{
			return m_APList.Count == 0;
		}

		/// <summary>
		/// 
		/// </summary>
		/// <param name="_SSID"></param>
		/// <returns></returns>
		public GUIAPInfo Find(string _SSID)
		{
			return (m_APList.FindBySsid(_SSID) as GUIAPInfo);
		}

		/// <summary>
		/// 
		/// </summary>
		/// <param name="_Name"></param>
		/// <returns></returns>
		public int GetAPPos(string _Name)
		{
			return m_APList.FindPosBySsid(_Name);
		}

		/// <summary>
		/// 
		/// </summary>
		/// <returns></returns>
		public int GetConAPPos()
		{
			int ConAPPos	= InvalidPos;
			// Returns InvalidPos (-1) when no entry matches the connected SSID.
			string SSID		= ServiceQuery.ConnectedSSID;
			int i			= 0;

			foreach(GUIAPInfo AP in m_APList)
			{
				if(AP.EqualsBySsid(SSID) == true)
				{
					ConAPPos	= i;
					break;
				}
				i++;
			}
			
			return ConAPPos;
		}

		/// <summary>
		/// 
		/// </summary>
		public static byte MaxAPListSize
		{
			get{return APListSize;}
		}

		/// <summary>
		/// 
		/// </summary>
		/// <param name="_SortType"></param>
		/// <param name="_SortDown"></param>
		public void SetSortType(SortType _SortType, bool _SortDown)
		{
			// The new setting only takes effect at the next Populate, which is where Sort runs.
			m_ScanResSortType	= _SortType;
			m_SortDown			= _SortDown;
		}

		/// <summary>
		/// 
		/// </summary>
		private void Sort()
		{
            m_APListComparer.SetSortParams(m_ScanResSortType, m_SortDown);
            m_APList.Sort(m_APListComparer);
		}

		/// <summary>
		/// 
		/// </summary>
		class APListComparer : IComparer
		{		
			/// <summary>
			/// 
			/// </summary>
			private SortType	m_ScanResSortType;

			/// <summary>
			/// 
			/// </summary>
			private bool		m_SortDown;


			/// <summary>
			/// Constructor
			/// </summary>
			/// <param name="_SortType"></param>
			/// <param name="_SortDown"></param>
			public APListComparer(SortType _SortType, bool _SortDown) 
			{
				SetSortParams(_SortType, _SortDown);
			}

			/// <summary>
			/// 
			/// </summary>
			/// <param name="_SortType"></param>
			/// <param name="_SortDown"></param>
			public void SetSortParams(SortType _SortType, bool _SortDown)
			{
				m_ScanResSortType	= _SortType;
				m_SortDown			= _SortDown;
			}

			/// <summary>
			/// 
			/// </summary>
			/// <param name="x"></param>
			/// <param name="y"></param>
			/// <returns></returns>
			public int Compare(object x, object y)
			{
				// The same object always compares equal before any field is read.
				if(ReferenceEquals(x, y) == true)
				{
					return 0;
				}

				GUIAPInfo APInfo1	= x as GUIAPInfo;
				GUIAPInfo APInfo2	= y as GUIAPInfo;
				
				int Result = 0;
				int RssiCompResult = 0;

				//--- Check Rssi
				if(APInfo1.Rssi < APInfo2.Rssi)
				{
					RssiCompResult = -1;
				}
				else if (APInfo1.Rssi > APInfo2.Rssi)
				{
					RssiCompResult = 1;
				}

				// The raw results below are flipped at the end when m_SortDown is false.
				switch (m_ScanResSortType)
				{
						// Most complex sorting method 'sort by type'
					case SortType.SortByType:
					{
						//--- Check secured networks first
						if((APInfo1.HasPassword == true) && (APInfo2.HasPassword == true))
						{
							Result = RssiCompResult;
						}
							//--- APInfo1 has a security, but APInfo2 is Open
						else if((APInfo1.HasPassword == true) && (APInfo2.HasPassword == false))
						{
							Result = 1; // APInfo1 after APInfo2
						}
							//--- APInfo2 has a security, but APInfo1 is Open
						else if((APInfo1.HasPassword == false) && (APInfo2.HasPassword == true))
						{
							Result = -1; // APInfo1 before APInfo2
						}
							//--- Both hotspots with internet
						else if((APInfo1.Verified == true) && (APInfo2.Verified == true))
						{
							// Rssi
							Result = RssiCompResult;
						}
							//--- APInfo1 a hotspot with internet, but APInfo2 doesn't
						else if((APInfo1.Verified == true) && (APInfo2.Verified == false))
						{
							Result = 1; // APInfo1 after APInfo2
						}
							//--- APInfo2 a hotspot with internet, but APInfo1 doesn't
						else if((APInfo1.Verified == false) && (APInfo2.Verified == true))
						{
							Result = -1; // APInfo1 before APInfo2
						}
							//--- Both not hotspots and not verified and not locked, sort by Rssi
						else if((APInfo1.Verified == false) && (APInfo2.Verified == false) && 
							(APInfo1.IsCP == false) && (APInfo2.IsCP == false) &&
							(APInfo1.Locked == false) && (APInfo2.Locked == false))
						{
							// Rssi
							Result = RssiCompResult;
						}
							//--- Both hotspots, sort by Rssi
						else if((APInfo1.IsCP == true) && (APInfo2.IsCP == true))
						{
							// Rssi
							Result = RssiCompResult;
						}

							//--- APInfo1 hotspot, APInfo2 unlocked - hotspot on top
						else if((APInfo1.IsCP == true) && (APInfo2.IsCP == false))
						{
							if(APInfo2.Locked == false)
							{
								Result = -1; // APInfo1 before APInfo2
							}
							else
							{
								Result = 1; // APInfo1 after APInfo2
							}
						}
							//--- APInfo2 hotspot, APInfo1 unlocked - hotspot on top
						else if((APInfo1.IsCP == false) && (APInfo2.IsCP == true))
						{
							if(APInfo1.Locked == false)
							{
								Result = 1; // APInfo1 after APInfo2
							}
							else
							{
								Result = -1; // APInfo1 before APInfo2
							}
						}
							
						//--- Both locked, sort by Rssi
						else if(APInfo1.Locked == true && APInfo2.Locked == true)
						{
							// Rssi
							Result = RssiCompResult;
						}
							//--- APInfo1 locked, but APInfo2 isn't
						else if(APInfo1.Locked == true && APInfo2.Locked == false)
						{
							Result = -1; // APInfo1 before APInfo2
						}
							//---APInfo2 locked, but APInfo1 isn't
						else if(APInfo1.Locked == false && APInfo2.Locked == true)
						{
								Result = 1; // APInfo1 after APInfo2
						}
						break;
					}
						// Compare strings
					case SortType.SortByName:
						// An ordinal-independent compare for the current culture; only the sign
						// of the result counts, and it is flipped below.
						Result = APInfo1.Name.CompareTo(APInfo2.Name);
						break;
						// Compare numeric quality
					case SortType.SortByQuality:
						Result = RssiCompResult;
						break;
				}

				// The sign is swapped, whatever the magnitude, and 0 stays 0.
				if(m_SortDown == false)
				{
					Result = -Result;
				}
					
				return Result;
			}
		}
	}
}
