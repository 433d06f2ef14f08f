using System.Windows.Forms;

namespace Util
{
	/// <summary>
	/// Message boxes captioned with the module's name.
	/// </summary>
	public class MsgBox
	{
		/// <summary>
		/// 
		/// </summary>
		private static string m_ModuleName;


		/// <summary>
		/// 
		/// </summary>
		public static string ModuleName
		{
			get{return m_ModuleName;}
			set{m_ModuleName = value;}
		}

		/// <summary>
		/// 
		/// </summary>
		/// <param name="_Text"></param>
		public static void Show(string _Text)
		{
			MessageBox.Show(_Text, m_ModuleName);
		}
	}
}
