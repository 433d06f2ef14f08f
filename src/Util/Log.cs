using System;
using System.IO;

namespace Util
{
	/// <summary>
	/// The program's log file.
	/// </summary>
	public class Log
	{
		/// <summary>
		/// Null while the log is closed.
		/// </summary>
		private static StreamWriter m_Writer;


		/// <summary>
		/// 
		/// </summary>
		/// <param name="_Append"></param>
		/// <param name="_FileName">Null for ModuleName.log beside the program.</param>
		public static void Open(bool _Append, string _FileName)
		{
			if(_FileName == null)
			{
				_FileName	= Path.Combine(AppDomain.CurrentDomain.BaseDirectory, MsgBox.ModuleName + ".log");
			}

			Close();
			m_Writer			= new StreamWriter(_FileName, _Append);
			m_Writer.AutoFlush	= true;
		}

		/// <summary>
		/// 
		/// </summary>
		/// <param name="_LogStr"></param>
		public static void Write(string _LogStr)
		{
			if(m_Writer != null)
			{
				m_Writer.WriteLine(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + " " + _LogStr);
			}
		}

		/// <summary>
		/// 
		/// </summary>
		public static void Close()
		{
			if(m_Writer != null)
			{
				m_Writer.Close();
				m_Writer = null;
			}
		}
	}
}
