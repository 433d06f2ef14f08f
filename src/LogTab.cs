using System;
using System.Windows.Forms;

using TelteRexBridge;
using Util;
using DorneTro.Resources;

namespace DorneTro
{
	/// <summary>
	/// 
	/// </summary>
	public class LogTab
	{
		/// <summary>
		/// 
		/// </summary>
		private ListBox m_ListBoxLog;

		/// <summary>
		/// 
		/// </summary>
		private Button m_ButtonPause;

		/// <summary>
		/// 
		/// </summary>
		private Logger m_Logger;

		/// <summary>
		/// 
		/// </summary>
		private bool m_PlayLog;

		/// <summary>
		/// 
		/// </summary>
		private int m_TabIndex;

		/// <summary>
		/// 
		/// </summary>
		/// <param name="_PauseButton"></param>
		/// <param name="_LogListBox"></param>
		/// <param name="_TabIndex"></param>
		public LogTab(Button _PauseButton, ListBox _LogListBox, int _TabIndex)
		{
			//---
			m_ButtonPause		= _PauseButton;
			m_ListBoxLog		= _LogListBox;
			m_TabIndex			= _TabIndex;

			//---
			m_Logger			= new Logger(m_ListBoxLog.Items);
			// The log starts in play mode, following new lines as they arrive.
			m_PlayLog			= true;
		}

		/// <summary>
		/// 
		/// </summary>
		public void FormLoading()
		{
			Log.Open(false, null);
		}

		/// <summary>
		/// 
		/// </summary>
		public void FormClosing()
		{
			Log.Close();
		}

		/// <summary>
		/// 
		/// </summary>
		/// <param name="_LogStr"></param>
		public void Add(string _LogStr)
		{
			m_Logger.Add(_LogStr);
			
			if(m_PlayLog == true)
			{
				// While playing, each new line is selected so the list box scrolls to it; when
				// paused, the view stays where the user left it.
				SelectLastLine();
			}
				
			// Focus is only taken when the log tab is the one showing, so other tabs keep their
			// focus.
			if(GUIObj.Tab.SelectedIndex == m_TabIndex)
			{
				m_ListBoxLog.Focus();
			}
		}

		/// <summary>
		/// 
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		public void OnPauseLog(object sender, EventArgs e)
		{
			//---
			m_PlayLog = !m_PlayLog;
			if(m_PlayLog == true)
			{
				m_ButtonPause.Text	= Strings.PauseLog;
				// On resuming, the view jumps to the newest line at once.
				SelectLastLine();
			}
			else
			{
				m_ButtonPause.Text	= Strings.PlayLog;
			}
		}

		/// <summary>
		/// 
		/// </summary>
		private void SelectLastLine()
		{
			// When the list is empty this sets -1, which clears the selection.
			m_ListBoxLog.SelectedIndex = m_ListBoxLog.Items.Count - 1;
		}

		/// <summary>
		/// 
		/// </summary>
		public void Clear()
		{
			m_ListBoxLog.Items.Clear();
		}
	}
}
