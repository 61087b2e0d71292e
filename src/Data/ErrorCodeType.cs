namespace BELVEVEX.Data
{
	/// <summary>
	/// Result codes of the Beauty service; Form1 and the dialogs treat Code 0 as success.
	/// </summary>
	public enum ErrorCodeType
	{
		SUCCESS = 0
	}
}
