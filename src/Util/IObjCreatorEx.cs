namespace Util
{
	/// <summary>
	/// Makes the objects of a StatesObjPool.
	/// </summary>
	public interface IObjCreatorEx
	{
		/// <summary>
		/// 
		/// </summary>
		/// <returns></returns>
		object CreateNew();
	}
}
