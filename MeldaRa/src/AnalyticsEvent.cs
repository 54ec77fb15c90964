/*
 * Plain enum of analytics event kinds with implicit values counting up from zero, so
 * AccountCreated is 0 and NewPlayerMissions is 19.
 */
namespace MeldaRa
{
    public enum AnalyticsEvent
    {
        AccountCreated,
        AccountCreationFailed,
        LoginSuccess,
        LoginFailed,
        GameStarted,
        GameFinished,
        LobbyCreated,
        LobbyJoined,
        LevelUp,
        PlayerJoinedGame,
        Test,
        IapTransaction,
        GamePlayed,
        CurrencyUsed,
        DeckUpdate,
        PlayerGameDetail,
        PerfTiming,
        ClientError,
        ClientTracking,
        NewPlayerMissions,
    }
}
