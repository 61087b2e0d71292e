namespace BELVEVEX
{
	using BELVEVEX.MRYServer;

	/// <summary>
	/// Lets the dialogs that Form1 opens put a created or changed record into Form1's lists.
	/// </summary>
	public interface IUpdate
	{
		bool Add(LoginInfo info);
		bool Update(LoginInfo info);
		bool Add(ConsumInfo info);
		bool Update(ConsumInfo info);
		bool Add(ClientInfo info);
		bool Update(ClientInfo info);
	}
}
