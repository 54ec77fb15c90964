namespace GalnoVex
{
	/// <summary>
	/// Orders the player lists' sort buttons cycle through.
	/// </summary>
	public enum GameInstallSortEnum
	{
		Name,
		Level,
		Bonus,
		Online
	}
}
