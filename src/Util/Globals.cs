using System;
using System.IO;

namespace Util
{
	/// <summary>
	/// 
	/// </summary>
	public class Globals
	{
		/// <summary>
		/// Writes the exception to Module.crash.txt beside the program and tells the user.
		/// </summary>
		/// <param name="_Exception"></param>
		/// <param name="_Module"></param>
		public static void CrashReport(Exception _Exception, string _Module)
		{
			string FileName	= Path.Combine(AppDomain.CurrentDomain.BaseDirectory, _Module + ".crash.txt");

			using(StreamWriter Writer = new StreamWriter(FileName, true))
			{
				Writer.WriteLine(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + " " + _Module);
				Writer.WriteLine(_Exception.ToString());
			}

			MsgBox.Show(_Module + " has stopped: " + _Exception.Message + "\nSee " + FileName);
		}
	}
}
