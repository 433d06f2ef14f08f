using System.Collections;
using System.Text;

using TelteRexBridge;
using Util;

namespace DorneTro
{
	/// <summary>
	/// Summary description for Logger.
	/// </summary>
	public class Logger
	{
		/// <summary>
		/// 
		/// </summary>
		private IList m_Logs;

		/// <summary>
		/// 
		/// </summary>
		private StringBuilder m_LogStr;


		/// <summary>
		/// 
		/// </summary>
		/// <param name="_LogList"></param>
		public Logger(IList _LogList)
		{
			Init(_LogList);
		}

		/// <summary>
		/// 
		/// </summary>
		/// <param name="_LogList"></param>
		internal void Init(IList _LogList)
		{
			//---
			m_LogStr		= new StringBuilder(150);
			m_Logs			= _LogList;
		}

		/// <summary>
		/// 
		/// </summary>
		/// <param name="_LogStr"></param>
		internal void Add(string _LogStr)
		{
			// One builder is reused for each entry to avoid allocating a new one every time; a
			// separate string is still made for the list.
			m_LogStr.Remove(0, m_LogStr.Length);
			m_LogStr.Append(_LogStr);
			m_Logs.Add(m_LogStr.ToString());
			
			//--- Prevent overflow!
			if(m_Logs.Count > 1000)
			{
				// Past 1000 entries the whole list is wiped, not trimmed, so the log starts again
				// from empty.
				Clear();
			}

		}

		/// <summary>
		/// 
		/// </summary>
		internal void Clear()
		{
			m_Logs.Clear();
		}
	}
}
