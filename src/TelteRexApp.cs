/*
 * Runs DorneTroForm on the message loop, passes any exception that escapes it to
 * Globals.CrashReport, and ends the process afterwards.
 */
using System;
using System.Windows.Forms;
using Util;
using System.Diagnostics;

namespace DorneTro
{
	/// <summary>
	/// 
	/// </summary>
	static class TelteRexApp
	{
		/// <summary>
		/// 
		/// </summary>
		public static DorneTroForm	m_DorneTroForm;

		/// <summary>
		/// 
		/// </summary>
		[MTAThread]
		private static void Main(string[] args)
		{
			MsgBox.ModuleName	= "DorneTro";

			try
			{
				Application.Run(new DorneTroForm());
			}
			catch(Exception e)
			{
				Globals.CrashReport(e, "DorneTro");
			}
			finally
			{
				//--- Last resort!
				Process.GetCurrentProcess().Dispose();
				Process.GetCurrentProcess().Close();
				// Kill is in the finally block, so the process ends after a normal close and after
				// a crash report.
				Process.GetCurrentProcess().Kill();
			}
		}
	}
}
