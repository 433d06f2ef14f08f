using System.Collections;

namespace Util
{
	/// <summary>
	/// A list of BaseObj that keeps the objects it drops for reuse.
	/// </summary>
	public class SmartList : IEnumerable
	{
		/// <summary>
		/// 
		/// </summary>
		private ArrayList		m_List;

		/// <summary>
		/// Objects dropped by RemoveInvalid, handed out again by GetNew.
		/// </summary>
		private Stack			m_Free;

		/// <summary>
		/// 
		/// </summary>
		private IObjCreator		m_Creator;


		/// <summary>
		/// 
		/// </summary>
		/// <param name="_Size"></param>
		/// <param name="_Creator"></param>
		public SmartList(int _Size, IObjCreator _Creator)
		{
			m_List			= new ArrayList(_Size);
			m_Free			= new Stack();
			m_Creator		= _Creator;
		}

		/// <summary>
		/// 
		/// </summary>
		/// <returns></returns>
		public BaseObj GetNew()
		{
			BaseObj Obj = null;

			if(m_Free.Count > 0)
			{
				Obj = m_Free.Pop() as BaseObj;
			}
			else
			{
				Obj = m_Creator.CreateNew();
			}

			Obj.m_Valid		= true;
			m_List.Add(Obj);
			return Obj;
		}

		/// <summary>
		/// 
		/// </summary>
		public void MarkInvalid()
		{
			foreach(BaseObj Obj in m_List)
			{
				Obj.m_Valid = false;
			}
		}

		/// <summary>
		/// 
		/// </summary>
		public void RemoveInvalid()
		{
			for(int i = m_List.Count - 1; i >= 0; i--)
			{
				BaseObj Obj = m_List[i] as BaseObj;
				if(Obj.m_Valid == false)
				{
					m_List.RemoveAt(i);
					m_Free.Push(Obj);
				}
			}
		}

		/// <summary>
		/// 
		/// </summary>
		public int Count
		{
			get{return m_List.Count;}
		}

		/// <summary>
		/// 
		/// </summary>
		public BaseObj this[int _Index]
		{
			get{return m_List[_Index] as BaseObj;}
		}

		/// <summary>
		/// 
		/// </summary>
		/// <returns></returns>
		public IEnumerator GetEnumerator()
		{
			return m_List.GetEnumerator();
		}

		/// <summary>
		/// 
		/// </summary>
		/// <param name="_Comparer"></param>
		public void Sort(IComparer _Comparer)
		{
			m_List.Sort(_Comparer);
		}

		/// <summary>
		/// 
		/// </summary>
		/// <param name="_SSID"></param>
		/// <returns></returns>
		public BaseObj FindBySsid(string _SSID)
		{
			int Pos = FindPosBySsid(_SSID);
			return (Pos == -1) ? null : m_List[Pos] as BaseObj;
		}

		/// <summary>
		/// 
		/// </summary>
		/// <param name="_SSID"></param>
		/// <returns></returns>
		public int FindPosBySsid(string _SSID)
		{
			for(int i = 0; i < m_List.Count; i++)
			{
				if((m_List[i] as BaseObj).EqualsBySsid(_SSID) == true)
				{
					return i;
				}
			}
			return -1;
		}
	}
}
