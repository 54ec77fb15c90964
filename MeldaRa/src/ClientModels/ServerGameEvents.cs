/*
 * Holds one public delegate field for each kind of game notification, so code can attach handlers
 * and raise a notification by invoking that field. Each field starts as an empty anonymous method,
 * which lets callers invoke it without a null check even when nothing has subscribed. The fields
 * are plain delegates rather than events, so any holder of the instance can invoke, replace or
 * clear them. Plain assignment instead of += drops handlers already attached, and assigning null
 * brings back a NullReferenceException on invoke.
 */
using System.Collections.Generic;

namespace MeldaRa.ClientModels {
  public sealed class ServerGameEvents {
    public delegate void OnTutorialEvent(int phase);

    /// <summary>
    /// The empty default keeps OnTutorial(phase) callable with no subscribers, and every field
    /// below follows the same pattern.
    /// </summary>
    public OnTutorialEvent OnTutorial = delegate(int b) { };

    public delegate void OnCardPlayed(int playerId, ClientCard card);

    public OnCardPlayed onCardPlayed = delegate(int b, ClientCard c) { };

    public delegate void OnActionContextEnd();

    public OnActionContextEnd onActionContextEnd = delegate() { };

    public delegate void OnError(GameResponse.Result errorResult);

    public OnError onError = delegate(GameResponse.Result b) { };

    public delegate void OnGameCreated();

    public OnGameCreated onGameCreated = delegate() { };

    public delegate void OnBoardsCreated(List<ClientBoard> clientBoards);

    public OnBoardsCreated onBoardsCreated = delegate(List<ClientBoard> b) { };

    public delegate void OnGameStart();

    public OnGameStart onGameStart = delegate() { };

    public delegate void OnGameJoin(double GameStartTime, GameState gameState);

    public OnGameJoin onJoin = delegate(double b, GameState c) { };

    public delegate void OnTileSwapError(GameResponse.Result result);

    public OnTileSwapError onTileSwapError = delegate(GameResponse.Result b) { };

    public delegate void OnTileSwap();

    public OnTileSwap onTileSwap = delegate() { };

    public delegate void OnTurnOver(int playerId);

    public OnTurnOver onTurnOver = delegate(int b) { };

    public delegate void OnGameEnd(GameEndResponse gameEndResponse);

    public OnGameEnd onGameEnd = delegate(GameEndResponse b) { };

    public delegate void OnShuffle(List<ClientBoard> clientBoards);

    public OnShuffle onShuffle = delegate(List<ClientBoard> b) { };

    public delegate void OnTileUpdates(TileUpdates tileUpdates);

    public OnTileUpdates onTileUpdates = delegate (TileUpdates b) { };

    public delegate void OnExecutiveCardPlayed(int playerId, ClientCard card);

    public OnExecutiveCardPlayed onExecutiveCardPlayed = delegate (int b, ClientCard c) { };

    public delegate void OnExecutiveCardError();

    public OnExecutiveCardError onExecutiveCardError = delegate () { };

    public delegate void OnPlayerStateChange(int playerId, PlayerGameState playerGameState, string shortId);

    public OnPlayerStateChange onPlayerStateChange = delegate (int b, PlayerGameState c, string d) { };

    public delegate void OnSwapLockFailed();

    public OnSwapLockFailed onSwapLockFailed = delegate () { };

    public delegate void OnSwapLockSuccess();

    public OnSwapLockSuccess onSwapLockSuccess = delegate () { };

    public delegate void OnGameUpdated(int gameId);

    public OnGameUpdated onGameUpdated = delegate (int b) { };

    /// <summary>
    /// From here on each field is declared before its delegate type. C# resolves member types
    /// regardless of declaration order, so these pairs behave the same as the ones above.
    /// </summary>
    public OnMonsterAbilityUsed onMonsterAbilityUsed = delegate (int b, string c) { };
    
    public delegate void OnMonsterAbilityUsed(int monsterId, string abilityId);

    public OnDeckUpdated onDeckUpdated = delegate (int b, DeckData c) { };

     public delegate void OnDeckUpdated(int gameEntityId, DeckData deckData);

     public OnDeckShuffled onDeckShuffled = delegate (int b) { };
     
     public delegate void OnDeckShuffled(int gameEntityId);

    public OnWaveUpdated onWaveUpdated = delegate() { };

    public delegate void OnWaveUpdated();

    public OnStatsUpdated onStatsUpdated = delegate() { };

    public delegate void OnStatsUpdated();

    public OnBuffAdded onBuffAdded = delegate (ClientBuff b) { };

    public delegate void OnBuffAdded(ClientBuff buff);

    public OnBuffRemoved onBuffRemoved = delegate (ClientBuff b) { };

    public delegate void OnBuffRemoved(ClientBuff buff);

    public OnDamageResult onDamageResult = delegate (DamageResult b) { };

    public delegate void OnDamageResult(DamageResult damageResult);

    /// <summary>
    /// Unlike most pairs here, the delegate type has an Event suffix and the field carries the On
    /// prefix, so look these up by field name.
    /// </summary>
    public ChainBonusUpdateEvent OnChainBonusUpdate = delegate(ChainBonusUpdate b) { };
    
    public delegate void ChainBonusUpdateEvent(ChainBonusUpdate chainBonusUpdate);

    /// <summary>
    /// Handlers receive only the player id, with no detail about which tiles matched.
    /// </summary>
    public TileMatchedEvent OnTileMatched = delegate(int b) { };

    public delegate void TileMatchedEvent(int playerId);
  }
}
