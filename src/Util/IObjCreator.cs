namespace Util
{
	/// <summary>
	/// Makes the objects of a SmartList.
	/// </summary>
	public interface IObjCreator
	{
		/// <summary>
		/// 
		/// </summary>
		/// <returns></returns>
		BaseObj CreateNew();
	}
}
