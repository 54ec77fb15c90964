/*
 * Message-type codes, each given an explicit number, so a member's value stays the same even if
 * members are added or reordered. The sequence has gaps; for example nothing uses 3 to 5, 11 to 13
 * or 45 to 48. Request and response members mostly sit in adjacent pairs with the response one
 * higher, such as GameRequest 9 and GameResponse 10.
 */
using System;

namespace MeldaRa
{
    /// <summary>
    /// Because every number is explicit, changing one alters the meaning of any value already
    /// written out under it.
    /// </summary>
    [Serializable]
    public enum BmMessageType
    {
        None = 0,
        AuthenticationRequest = 1,
        AuthenticationResponse = 2,
        GameInstallRequest = 6,
        GameInstallResponse = 7,
        Account = 8,
        GameRequest = 9,
        GameResponse = 10,
        BuffUpdate = 14,
        StatsUpdate = 15,
        WaveUpdate = 16,
        GameUpdate = 17,
        TileUpdates = 19,
        TurnUpdates = 22,
        PlayerStateChange = 24,
        GameTimeUpdate = 25,
        /// <summary>
        /// QuestResponse takes the lower number here, which reverses the request-then-response
        /// order the other pairs follow.
        /// </summary>
        QuestResponse = 26,
        QuestRequest = 27,
        GameEndResponse = 28,
        GameActionContext = 30,
        ErrorResponse = 31,
        PlayerDataRequest = 32,
        PlayerDataResponse = 33,
        PlayerMessage = 34,
        PlayerMessageResponse = 35,
        GuildRequest = 36,
        GuildResponse = 37,
        TradeRequest = 38,
        TradeResponse = 39,
        GameEvent = 40,
        CreateGameRequest = 41,
        CreateGameResponse = 42,
        JoinGameRequest = 43,
        JoinGameResponse = 44,
        CardRequest        = 49,
        CardResponse       = 50,
        LobbyRequest       = 54,
        LobbyResponse      = 55,
        ChainBonusUpdate   = 56,
        CheatRequest       = 57,

        MonsterAbilityUsed = 58,
        PlayerItemUpdate   = 59,

        ChatHistory        = 60,
        ChatHistoryRequest = 61,

        EntityRequest      = 62,
        EntityResponse     = 63,
        ActionContextEnd = 64,
        BoardUpdate = 65,
    }
}
