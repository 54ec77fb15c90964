/*
 * Holds three turn enums: TurnAction with two values, TurnStateTrigger with 37 triggers numbered 0
 * to 36, and TurnType with Player, Monster and Ai at 0 to 2.
 */
namespace MeldaRa {
    /// <summary>
    /// Schedule is 0 and therefore the default, and Run is 1.
    /// </summary>
    public enum TurnAction {
        Schedule,
        Run
    }

    /// <summary>
    /// None is 0, so an unset trigger reads as None; the other 36 run from StartTurn (1) to NewSwap
    /// (36).
    /// </summary>
    public enum TurnStateTrigger {
        None,
        StartTurn,
        EndTurn,
        StartPreGame,
        StartMonsterWindow,
        EndMonsterActions,
        StartPlayerEffectWindow,
        StartSwapWindow,
        BonusMove,
        ExecMove,
        Move,
        GameStart,
        /// <summary>
        /// TurnStart (11) and StartTurn (1) are separate members with different values.
        /// </summary>
        TurnStart,
        PickPocket,
        CardSelectionStart,
        CardSelectionEnd,
        TileSelectionStart,
        TileSelectionEnd,
        TileMatched,
        AttackAnimationStart,
        AttackAnimationComplete,
        TurnComplete,
        StartPlayerTurn,
        EndPlayerTurn,
        StartMonsterTurn,
        EndMonsterTurn,
        TurnOver,
        BoardUpdating,
        ReadyClickTimedout,
        MoveClickTimedout,
        ChainBonusActivated,
        ChainBonusResultNotice,
        WaitingForMatchResults,
        ReadyClick,
        ReadyClickSuccess,
        NewMove,
        NewSwap
    }

	/// <summary>
	/// Ai is 2 here but 0 in PlayerGameState, because each enum is numbered on its own.
	/// </summary>
	public enum TurnType {
		Player,
		Monster,
		Ai
	}
}
