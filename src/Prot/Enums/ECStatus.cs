namespace Prot.Enums
{
	/// <summary>
	/// Result of a login to the server, the type of SrvLoginResInvoker's parameter; nothing in this
	/// program raises that delegate, so it has no values.
	/// </summary>
	public enum ECStatus
	{
	}
}
