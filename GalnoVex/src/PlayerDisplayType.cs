namespace GalnoVex
{
	/// <summary>
	/// Kind of slot a PlayerDisplay is; the code reads no value of it.
	/// </summary>
	public enum PlayerDisplayType
	{
	}
}
