using System.Windows.Forms;

using Comm;
using DorneTro.Resources;

namespace DorneTro
{
	/// <summary>
	/// Summary description for GUIObj.
	/// </summary>
	class GUIObj
	{
		/// <summary>
		/// 
		/// </summary>
		private static TabControl m_Tab;

		/// <summary>
		/// 
		/// </summary>
		public static void Init()
		{
			// Must run after the form is created; until then Tab returns null, and LogTab.Add
			// would fail on it.
			m_Tab				= TelteRexApp.m_DorneTroForm.TabControl;
		}

		/// <summary>
		/// 
		/// </summary>
		public static TabControl	Tab		{ get{return m_Tab;} }
	}
}
