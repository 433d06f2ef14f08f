using System;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using Xunit;

using Comm;
using DorneTro;

namespace DorneTro.Tests
{
	/// <summary>
	/// Scan files for the service stand-in, and waits on what it tells.
	/// </summary>
	static class Scan
	{
		/// <summary>
		/// 
		/// </summary>
		public static readonly string FileName = Path.Combine(Path.GetTempPath(), "dornetro-test-scan.txt");


		/// <summary>
		/// Writes the scan file that the service reads.
		/// </summary>
		/// <param name="_Lines"></param>
		public static void Write(params string[] _Lines)
		{
			Environment.SetEnvironmentVariable("TELTEREX_SCAN", FileName);
			File.WriteAllLines(FileName, _Lines);
		}

		/// <summary>
		/// Writes the scan file, starts the service and waits until it has read it.
		/// </summary>
		/// <param name="_Lines"></param>
		public static void Load(params string[] _Lines)
		{
			ManualResetEvent Read	= new ManualResetEvent(false);
			Action OnRead			= delegate { Read.Set(); };

			Write(_Lines);
			ServiceNotifier.ScanUpdated += OnRead;
			ServiceNotifier.Start();
			Assert.True(Read.WaitOne(5000));
			ServiceNotifier.ScanUpdated -= OnRead;
		}

		/// <summary>
		/// Opens the main window as Main does, on a scan file.
		/// </summary>
		/// <param name="_Lines"></param>
		/// <returns></returns>
		public static DorneTroForm Open(params string[] _Lines)
		{
			Write(_Lines);
			DorneTroForm Form = new DorneTroForm();
			Form.Show();
			return Form;
		}

		/// <summary>
		/// Runs the window's messages until _Actual gives _Expected, for ten seconds at most.
		/// </summary>
		/// <param name="_Expected"></param>
		/// <param name="_Actual"></param>
		public static void Pump(string _Expected, Func<string> _Actual)
		{
			DateTime End = DateTime.Now.AddSeconds(10);
			while(_Actual() != _Expected && DateTime.Now < End)
			{
				Application.DoEvents();
				Thread.Sleep(10);
			}
			Assert.Equal(_Expected, _Actual());
		}
	}
}
