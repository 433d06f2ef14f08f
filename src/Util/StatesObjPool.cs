using System.Collections;

namespace Util
{
	/// <summary>
	/// A pool that hands out the same objects again after FreeAll.
	/// </summary>
	public class StatesObjPool
	{
		/// <summary>
		/// 
		/// </summary>
		private ArrayList		m_Objs;

		/// <summary>
		/// Number of objects handed out since the last FreeAll; they stand first in m_Objs.
		/// </summary>
		private int				m_Used;

		/// <summary>
		/// 
		/// </summary>
		private IObjCreatorEx	m_Creator;


		/// <summary>
		/// 
		/// </summary>
		/// <param name="_Size"></param>
		/// <param name="_Creator"></param>
		public StatesObjPool(int _Size, IObjCreatorEx _Creator)
		{
			m_Objs			= new ArrayList(_Size);
			m_Creator		= _Creator;
		}

		/// <summary>
		/// 
		/// </summary>
		/// <returns></returns>
		public object GetNew()
		{
			if(m_Used == m_Objs.Count)
			{
				m_Objs.Add(m_Creator.CreateNew());
			}
			return m_Objs[m_Used++];
		}

		/// <summary>
		/// 
		/// </summary>
		public void FreeAll()
		{
			m_Used = 0;
		}
	}
}
