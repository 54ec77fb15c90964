namespace GalnoVex
{
	/// <summary>
	/// How strongly the camera move to a board is played: Weak as a chain bonus starts, Strong in
	/// the second PvP turn phase.
	/// </summary>
	public enum BoardDisplayTransitionType
	{
		Normal,
		Weak,
		Strong
	}
}
