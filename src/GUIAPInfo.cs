using System.Windows.Forms;
using DorneTro.Resources;

using Comm;
using Util;

using TelteRexBridge;
using System.Resources;

namespace DorneTro
{
	/// <summary>
	/// Summary description for GUIAPInfo.
	/// </summary>
	public sealed class GUIAPInfo : APInfo
	{
		/// <summary>
		/// 
		/// </summary>
		public string	m_Quality;


		/// <summary>
		/// 
		/// </summary>
		internal GUIAPInfo()
		{
		}

		/// <summary>
		/// 
		/// </summary>
		/// <param name="_APInfo"></param>
		public GUIAPInfo(APInfo _APInfo)
			: base()
		{
			Update(_APInfo);
		}

		/// <summary>
		/// 
		/// </summary>
		/// <param name="_APInfo"></param>
		public new void Update(APInfo _APInfo)
		{
			base.Update(_APInfo);
			// The quality text is worked out again on every update.
			m_Quality			= StrengthToString(_APInfo.StrengthType);
		}

		/// <summary>
		/// 
		/// </summary>
		/// <param name="st"></param>
		/// <returns></returns>
		private string StrengthToString(StrengthType st)
		{
			//--- Default to poor
			string StrengthStr = Strings.Poor;

			switch (st)
			{
				// Good and VeryGood share one label; any value not listed keeps the "Poor"
				// default.
				case StrengthType.Poor:
					StrengthStr	= Strings.Poor;
					break;

				case StrengthType.Low:
					StrengthStr	= Strings.Low;
					break;

				case StrengthType.Good:
				case StrengthType.VeryGood:
					StrengthStr	= Strings.Good;
					break;

				case StrengthType.Strong:
					StrengthStr	= Strings.Strong;
					break;
			}

			return StrengthStr;
		}
	}
}
