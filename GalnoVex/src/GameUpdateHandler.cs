/*
 * Applies server game messages to the client-side game model held in ClientContext: player
 * details, turns, hit points, waves, buffs and the tiles on each board. Update is the single entry
 * point. It picks one branch by message part and throws for a message with none of the handled
 * parts. GameManager calls it for successful GameResponse messages and for the in-game update
 * subscriptions. Every branch reads the model through GetClientGame, so ClientContext.ClientGame
 * must be set before the first update arrives. Most changes are followed by a ServerGameEvents
 * callback, raised once the model has changed.
 */
using System.Collections.Generic;
using System.Linq;
using MeldaRa;
using MeldaRa.ClientModels;
using UnityEngine;

namespace GalnoVex
{
    public sealed class GameUpdateHandler
    {
        public GameUpdateHandler(ClientContext clientContext)
        {
            ClientContext = clientContext;
            ServerGameEvents = ClientContext.ServerGameEvents;
        }

        private ClientContext ClientContext { get; set; }

        private ServerGameEvents ServerGameEvents { get; set; }

        private ClientGame GetClientGame()
        {
            return ClientContext.ClientGame;
        }

        /// <summary>
        /// Finds the local player by matching the current install's short id against the game's
        /// players.
        /// </summary>
        private ClientPlayer Player()
        {
            return GetClientGame().GetPlayerByShortId(GameInstalls.Current.ShortId);
        }

        /// <summary>
        /// When true, OnClientGameCreated logs the account id and the whole client game as JSON.
        /// </summary>
        private bool LogEncounter = false;

        public void OnClientGameCreated()
        {
            if (LogEncounter)
            {
                Debug.Log("AccountID " + GameInstalls.Current.Id);

                Debug.Log(JsonUtility.ToJson(GetClientGame()));
            }
        }

        /// <summary>
        /// Among GameResponse types, only Tiles, ShuffleTiles and Shuffle change the model; other
        /// types return with no effect. A message with none of the listed parts throws.
        /// </summary>
        public void Update(BmMessage bmMessage)
        {
            if (bmMessage.HasMessage(BmMessageType.PlayerStateChange))
            {
                UpdatePlayerState(bmMessage.PlayerStateChange);
            }
            else if (bmMessage.HasMessage(BmMessageType.TurnUpdates))
            {
                HandleTurnUpdates(bmMessage.TurnUpdates);
            }
            else if (bmMessage.HasMessage(BmMessageType.StatsUpdate))
            {
                StatsUpdate(bmMessage.StatsUpdate);
            }
            else if (bmMessage.HasMessage(BmMessageType.WaveUpdate))
            {
                WaveUpdate(bmMessage.WaveUpdate);
            }
            else if (bmMessage.HasMessage(BmMessageType.BuffUpdate))
            {
                BuffUpdate(bmMessage.BuffUpdate);
            }
            else if (bmMessage.HasMessage(BmMessageType.GameResponse))
            {
                GameResponse gameResponse = bmMessage.GameResponse;

                if (gameResponse.responseType == GameResponse.ResponseType.Tiles)
                {
                    HandleTileUpdates(gameResponse.TileUpdates);
                }
                else if (gameResponse.responseType == GameResponse.ResponseType.ShuffleTiles)
                {
                    // A full reshuffle replaces every board with clones, so the model shares no
                    // board objects with the response.
                    GetClientGame().ClientBoards = gameResponse.ClientBoards.Select(cb => cb.Clone()).ToList();
                }
                else if (gameResponse.responseType == GameResponse.ResponseType.Shuffle)
                {
                    // Uses only the first board in the response. It removes any existing board
                    // with the same Id and appends the clone at the end. Example: boards [A, B]
                    // and a shuffle of A leave [B, A'].
                    ClientBoard board = gameResponse.ClientBoards.First().Clone();
                    GetClientGame().ClientBoards.RemoveAll(cb => cb.Id == board.Id);
                    GetClientGame().ClientBoards.Add(board);
                }
            }
            else
            {
                throw new System.ArgumentException("Invalid message type " + bmMessage.GetType().ToString());
            }
        }

        /// <summary>
        /// Only the Join state copies portrait, nickname and short id onto the player. Every state
        /// raises the event.
        /// </summary>
        private void UpdatePlayerState(PlayerStateChange playerStateChange)
        {
            ClientPlayer player = GetClientGame().GetPlayerById(playerStateChange.PlayerId);

            if (playerStateChange.PlayerGameState == PlayerGameState.Join)
            {
                player.ConnectedPlayerPortraitId = playerStateChange.ConnectedPlayerPortraitId;
                player.ConnectedPlayerNickname = playerStateChange.ConnectedPlayerNickname;
                player.ShortId = playerStateChange.ShortId;
            }

            ServerGameEvents.onPlayerStateChange(playerStateChange.PlayerId, playerStateChange.PlayerGameState, playerStateChange.ShortId);
        }

        /// <summary>
        /// Turn updates are passed to TurnStateHandler one at a time, in list order.
        /// </summary>
        private void HandleTurnUpdates(TurnUpdates updates)
        {
            foreach (TurnUpdate turnUpdate in updates.Updates)
            {
                ClientContext.TurnStateHandler.Update(turnUpdate);
            }
        }

        /// <summary>
        /// Tile updates are applied in list order, so later entries see the effects of earlier
        /// ones, such as an Add followed by a Move of the same id.
        /// </summary>
        private void HandleTileUpdates(TileUpdates updates)
        {
            ClientBoard board = GetClientGame().GetBoardById(updates.BoardId);

            // An unknown board id stops the whole batch before any tile changes.
            if (board == null)
            {
                throw new System.ApplicationException("Board not found " + updates.BoardId);
            }

            foreach (TileUpdate update in updates.Updates)
            {
                ClientTile tile = null;

                // Every action except Add looks the tile up first. A missing tile is only logged
                // at this point.
                if (update.action != TileUpdate.Action.Add)
                {
                    tile = board.GetById(update.TileId);

                    if (tile == null)
                    {
                        Debug.LogError(update.action + " Tile not found " + update.TileId);
                    }
                }

                switch (update.action)
                {
                    case TileUpdate.Action.Move:
                        tile = board.GetById(update.TileId);
                        tile.coords = update.To;
                        break;

                    case TileUpdate.Action.Add:
                        tile = new ClientTile();
                        tile.bmType = update.BmType;
                        tile.tileType = update.TileType;
                        tile.Id = update.TileId;
                        tile.coords = update.To;
                        // New tiles start with owner -1, the value SetAsBasicTile treats as having
                        // no owner.
                        tile.OwnerId = -1;
                        board.Tiles.Add(tile);

                        break;

                    case TileUpdate.Action.Remove:
                        tile = board.GetById(update.TileId);
                        board.Tiles.Remove(tile);
                        break;

                    case TileUpdate.Action.ChangeBmType:
                        tile = board.GetById(update.TileId);
                        tile.bmType = update.BmType;
                        tile.OwnerId = update.OwnerId;
                        tile.coords = update.To;
                        break;

                    case TileUpdate.Action.SetAsBasicTile:
                        tile = board.GetById(update.TileId);
                        tile.tileType = update.TileType;
                        tile.coords = update.To;

                        // Only warns; the owner from the update is applied anyway.
                        if (update.TileType == TileType.Basic && update.OwnerId != -1)
                        {
                            Debug.LogWarning("Basic tile should not have owner");
                        }

                        tile.OwnerId = update.OwnerId;
                        break;

                    case TileUpdate.Action.SetAsSpecialTile:
                        tile = board.GetById(update.TileId);
                        tile.tileType = update.TileType;
                        tile.OwnerId = update.OwnerId;
                        tile.coords = update.To;
                        tile.ActivateAt = update.ActivateAt;

                        // BmType is compared here, not assigned. On a mismatch the error is logged
                        // and the tile keeps its existing type.
                        if (tile.bmType != update.BmType)
                        {
                            Debug.LogError("Invalid BmType in SetAsSpecialTile " + tile.bmType + " != " + update.BmType);
                        }

                        break;

                    case TileUpdate.Action.SetBlind:
                        tile = board.GetById(update.TileId);
                        tile.Blinded = update.Blinded;
                        break;
                }
            }
        }
       
        /// <summary>
        /// Acts only when the wave number changes, so an update repeating the current number is
        /// ignored, HP updates included. onWaveUpdated fires before the HP updates are applied, so
        /// its handlers see the new wave number but the old hit points.
        /// </summary>
        private void WaveUpdate(WaveUpdate waveUpdate)
        {
            if (GetClientGame().CurrentWaveNumber != waveUpdate.CurrentWaveNumber)
            {
                ClientWave currentWave = GetClientGame().GetWave(GetClientGame().CurrentWaveNumber);

                // Moving to the next wave while the current one still has health left is logged,
                // not prevented.
                if (!currentWave.IsOver())
                {
                    Debug.Log("Current wave not finished " + currentWave.GetHpSum());
                }

                GetClientGame().CurrentWaveNumber = waveUpdate.CurrentWaveNumber;
                ServerGameEvents.onWaveUpdated();
                HandleHpUpdates(waveUpdate.HpUpdates, true);
            }
        }

        /// <summary>
        /// Team entries set the team's health pool. All other entries are treated as monsters of
        /// the current wave only, so after a wave change they are looked up in the new wave.
        /// Unknown monster ids are logged and skipped.
        /// </summary>
        private void HandleHpUpdates(List<HpUpdate> hpUpdates, bool endWave)
        {
            foreach (HpUpdate hpUpdate in hpUpdates)
            {
                if (hpUpdate.type == HpUpdate.Type.Team)
                {
                    ClientTeam team = GetClientGame().GetTeam(hpUpdate.TeamId);
                    team.HealthPool.Health = hpUpdate.Hp;

                    if(team.HealthPool.BaseHealth > 0)
                        team.HealthPool.BaseHealth = hpUpdate.StartHp;
                }
                else
                {
                    if (!GetClientGame().CurrentWave().HasMonster(hpUpdate.GameEntityId))
                    {
                        Debug.Log("MOnster not found with id " + hpUpdate.GameEntityId);
                        continue;
                    }

                    ClientMonster monster = GetClientGame().CurrentWave().GetMonsterById(hpUpdate.GameEntityId);
                    monster.Health = hpUpdate.Hp;

                    // A StartHp of zero or less leaves base health unchanged, so an update can set
                    // current health alone.
                    if (hpUpdate.StartHp > 0)
                        monster.BaseHealth = hpUpdate.StartHp;
                }
            }
        }

        /// <summary>
        /// HP updates are applied first. In PvE, each damage result then sets the health of every
        /// matching monster in every wave, not only the current one. Example: targetId 7 with
        /// targetHp 40 sets every monster with Id 7 to 40. Each result is then raised, and
        /// onStatsUpdated fires once at the end.
        /// </summary>
        private void StatsUpdate(StatsUpdate statsUpdate)
        {
            ClientGame clientGame = GetClientGame();

            HandleHpUpdates(statsUpdate.HpUpdates, false);

            if (clientGame.GameType == GameType.Pve)
            {
                foreach (DamageResult damageResult in statsUpdate.DamageResults)
                {
                    // A zero ActionContextId is logged, but the result is still applied and
                    // raised.
                    if(damageResult.ActionContextId == 0)
                    {
                        Debug.LogError("Invalid ActionContextId");
                    }

                    foreach (ClientWave wave in GetClientGame().Waves)
                    {
                        foreach (ClientMonster monster in wave.Monsters)
                        {
                            if (monster.Id == damageResult.targetId)
                            {
                                monster.Health = damageResult.targetHp;
                            }
                        }
                    }
                }
            }

            // Damage events fire for every game type. They run after the PvE health writes, so
            // handlers see the updated monster health.
            foreach (DamageResult damageResult in statsUpdate.DamageResults)
            {
                ServerGameEvents.onDamageResult(damageResult);
            }

            ServerGameEvents.onStatsUpdated();
        }

        /// <summary>
        /// Added buffs are appended and announced in order, and then at most one buff is removed.
        /// </summary>
        private void BuffUpdate(BuffUpdate buffUpdate)
        {
            foreach (ClientBuff buffToAdd in buffUpdate.BuffsToAdd)
            {
                GetClientGame().Buffs.Add(buffToAdd);
                ServerGameEvents.onBuffAdded(buffToAdd);
            }

            // A ToRemoveId of zero or less means no removal. An id matching no buff is ignored and
            // raises no event.
            if (buffUpdate.ToRemoveId > 0)
            {
                ClientBuff buffToRemove = GetClientGame().GetBuffById(buffUpdate.ToRemoveId);

                if (buffToRemove != null)
                {
                    GetClientGame().RemoveBuff(buffUpdate.ToRemoveId);
                    ServerGameEvents.onBuffRemoved(buffToRemove);
                }
            }
        }
    }
}
