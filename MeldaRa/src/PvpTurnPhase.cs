/*
 * PvP phases numbered 0 to 8; None is the default, and One and Two equal 1 and 2.
 */
using MeldaRa;

namespace MeldaRa {
	public enum PvpTurnPhase {
		None,
		One,
		Two,
		Idle,
		Select,
		Swap,
		REVEALING,
		SELECTION,
		FightBegan
	}
}
