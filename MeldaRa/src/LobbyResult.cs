/*
 * Names lobby request results, numbered implicitly from Success at 0 up to REQUEST_GAME_READY at
 * 19.
 */
namespace MeldaRa
{
    /// <summary>
    /// Success is 0; MatchFound is also a non-error result.
    /// </summary>
    public enum LobbyResult
    {
        Success,
        Error,
        NotEnoughTickets,
        LobbyFull,
        AlreadyInLobby,
        LobbyNotFound,
        MatchAlreadyRequested,
        MatchNotFound,
		/// <summary>
		/// MatchFound is 8, so a check that compares only with Success at 0 treats it as a failure.
		/// </summary>
		MatchFound,
		Unknown,
		NotEnoughGems,
		DailyGoldGachaExhausted,
		DailyGemGachaExhausted,
		TransmutationCountExhausted,
		DailyAdGachaExhausted,
		InventoryFull,
		DeletionOfEntitiesRequested,
		REQUEST_CANCELLED,
		REQUEST_CANCEL_FAILED,
		REQUEST_GAME_READY
    }
}
