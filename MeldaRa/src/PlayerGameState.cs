/*
 * Player state values numbered 0 to 14, with Ai as zero and therefore the default.
 */
using MeldaRa;

namespace MeldaRa {
	public enum PlayerGameState {
		Ai,
		Connected,
		Disconnected,
		Quit,
		MatchmakingIdle,
		ReadyToStart,
		InGameIdle,
		PlayerWon,
		Connecting,
		Loading,
		Ready,
		Left,
		Join,
		Abandoned,
		Playing
	}
}
