namespace GalnoVex
{
	/// <summary>
	/// Which team a battle display shows.
	/// </summary>
	public enum TeamDisplayType
	{
		PlayerTeam,
		OpponentTeam
	}
}
