/*
 * Destroys a batch of tile controllers with timed fades and reports once when all of them have
 * finished. Callers call Reset, add tiles, then call BeginDestruction with a completion callback.
 * Each tile gets a FadeTileDestroyer that calls OnObjectDestroyed when it finishes, and once
 * AllComplete holds the list is cleared and the callback fires. Unless immediately is set, it also
 * plays the destroy sound, a chain effect for the local player's match chains, and per-tile
 * shatter or special-tile effects. Some of these effects make the game controller wait for their
 * duration.
 */
using MeldaRa;
using System;
using System.Collections.Generic;
using UnityEngine;

namespace GalnoVex
{
    public class DestroyMultipleTilesAnimated : MonoBehaviour
    {
        /// <summary>
        /// Null until Reset is first called, so AddTileToDestroy and BeginDestruction need a prior
        /// Reset.
        /// </summary>
        private List<DestroyData> ObjectsToDestroy;
        private int boardId;
        #region DestroyData Subclass

        internal class DestroyData
        {
            public DestroyData(TileController tile)
            {
                TileController = tile;
            }

            public TileController TileController { get; private set; }
            public FadeTileDestroyer FadeTileDestroyer;
        }

        #endregion

        #region Properties

        /// <summary>
        /// An entry without a destroyer, such as a skipped null tile, counts as complete, so the
        /// result is true once every started fade has finished.
        /// </summary>
        private bool AllComplete
        {
            get
            {
                foreach (var item in ObjectsToDestroy)
                {
                    if (item.FadeTileDestroyer != null && !item.FadeTileDestroyer.IsComplete)
                    {
                        return false;
                    }
                }
                return true;
            }
        }

        #endregion

        #region Methods

        public void SetBoardId(int id)
        {
            boardId = id;
        }

        public int GetBoardId()
        {
            return boardId;
        }

        public void Reset()
        {
            // Pending tiles are only logged as an error; the list is still replaced.
            if (ObjectsToDestroy != null && ObjectsToDestroy.Count > 0)
            {
                Debug.LogError("Destroy queue not empty but reset called");
            }
            ObjectsToDestroy = new List<DestroyData>();
        }

        public void AddTileToDestroy(TileController tileController)
        {
            ObjectsToDestroy.Add(new DestroyData(tileController));
        }

        public void BeginDestruction(Action callback, List<TileUpdate> tileUpdates, int gameEntityId, TileChainContainer chainContainer,bool immediately)
        {
            OnAllObjectsDestroyed = callback;

            // With nothing queued, AllComplete holds on the empty list, so the callback runs
            // synchronously inside this call.
            if (ObjectsToDestroy.Count == 0)
            {
                OnObjectDestroyed();
            }
            else
            {
                if (!immediately)
                {
                    // The chain effect plays only for match chains longer than one made by the
                    // local player, who is found through this install's short id.
                    if (chainContainer != null && chainContainer.type == TileUpdate.Type.MATCHES)
                    {
                        var player = ClientContext.Default().ClientGame.GetPlayerByShortId(GameInstalls.Current.ShortId);
                        if (gameEntityId == player.Id && chainContainer.chainCount > 1)
                        {
                            CreateTileMatchChainEffect(ObjectsToDestroy, chainContainer);
                        }
                    }
                    AudioManager.Instance.PlayEffect(SoundEffect.BattleTileDestroyed);
                }

                foreach (var item in ObjectsToDestroy)
                {
                    if (item.TileController == null)
                    {
                        continue;
                    }

                    // An existing destroyer on the tile's object is reused. Its callback cannot
                    // arrive before the entry records it a few lines later, because the fade
                    // coroutine yields before finishing.
                    var fadeTileDestroyer = item.TileController.gameObject.GetOrCreateComponent<FadeTileDestroyer>();
                    fadeTileDestroyer.DestroyTime = ClientDefaults.TileDestroyDuration;


                    fadeTileDestroyer.DestroyTile(item.TileController, OnObjectDestroyed);
                    OnObjectStartDestroyed(item.TileController, gameEntityId,immediately);
                    item.TileController.HideObjectsForAnimation();

                    item.FadeTileDestroyer = fadeTileDestroyer;
                }
            }
        }

        private void CreateTileMatchChainEffect(List<DestroyData> objectsToDestory, TileChainContainer chainContainer)
        {
            // The effect is centered on the mean world position of the queued tiles; for example,
            // x values 0, 2 and 4 give 2. The list is non-empty here because only the non-empty
            // branch calls this, and z is dropped.
            Vector3 tileAvgPos = Vector3.zero;
            for (int i = 0; i < objectsToDestory.Count; i++)
            {
                tileAvgPos += objectsToDestory[i].TileController.transform.position;
            }
            tileAvgPos = new Vector2(tileAvgPos.x / objectsToDestory.Count, tileAvgPos.y / objectsToDestory.Count);

            EffectPoolObject effect = ParticleEffectsController.instance.PlayTileMatchChainEffect(this.transform, tileAvgPos, chainContainer.chainCount);
            // The chain text shows chainCount plus two, so a chain count of 2 displays 4.
            ParticleEffectsController.instance.PlayChainTextEffect(this.transform.parent, tileAvgPos, (chainContainer.chainCount + 2) , Vector2.up);
            
            GameController.Instance.WaitForBoardEffectDuration(effect.EffectDuration() - 1);
            AudioManager.Instance.PlayEffect(GetTileMatchChainSoundEffect(chainContainer.chainCount));
        }

        /// <summary>
        /// Chain counts 1, 2 and 3 each map to their own sound, any count of 4 or more shares the
        /// fourth, and a count of zero or below throws.
        /// </summary>
        public SoundEffect GetTileMatchChainSoundEffect(int chainCount)
        {
            if(chainCount == 1)
            {
                return SoundEffect.BattleChain;
            }
            else if (chainCount == 2)
            {
                return SoundEffect.BattleChain2;
            }
            else if (chainCount == 3)
            {
                return SoundEffect.BattleChain3;
            }else if (chainCount >= 4)
            {
                return SoundEffect.BattleChain4;
            }
            throw new UnityException("Couldn't find tile match chain sound effect for a chain of: "+chainCount);
        }

        private void DoTileShatterEffect(TileController tile,int gameEntityId)
        {
            // The destroying entity counts as hostile if its id is in the monster range or, in a
            // PVP deathmatch, if its team differs from the local player's team. Hostile
            // destruction uses the negative shatter; otherwise an active chain bonus selects the
            // chain-end shatter, and failing that the regular one.
            var isMonster = Defaults.MonsterIdRange.Contains(gameEntityId)
                || (ClientContext.Default().ClientGame.GameType == GameType.PVP_DEATHMATCH &&
                !(ClientContext.Default().ClientGame.GetPlayerTeam(gameEntityId).Id == ClientContext.Default().ClientGame.GetPlayerTeam().Id));
            var tileShatterEffectType = isMonster ? TileShatterEffectTypes.NegativeChange : 
                                        ChainBonusController.Instance.IsActive ? TileShatterEffectTypes.ChainEnd : TileShatterEffectTypes.Regular;
            EffectPoolObject effect = ParticleEffectsController.instance.PlayTileShatterEffect(tile,tileShatterEffectType);
            GameController.Instance.WaitForBoardEffectDuration(effect.EffectDuration()-1);
        }

        private void DoSpecialTileExplosionEffect(TileController tile)
        {
            ParticleEffectsController.instance.PlaySpecialTileActivatedEffect(tile.transform);
            AudioManager.Instance.PlayEffect(SoundEffect.BattleSpecialTileActivated);
        }

        private Action OnAllObjectsDestroyed;

        private void OnObjectStartDestroyed(TileController tile,int gameEntityId,bool immediately)
        {


            if (tile.IsSpecialTile())
            {
                var currentEncounterData  = StaticData.GetEncounterByName(ClientContext.Default().ClientGame.Name);
                // In a PVP deathmatch, a special tile whose ability belongs to the current
                // encounter plays a key-collected effect just below the destroying entity's
                // avatar, even when immediately is set.
                var isPVPDeathmatch = ClientContext.Default().ClientGame.GameType == GameType.PVP_DEATHMATCH && currentEncounterData.AbilityIds.Contains(tile.Tile.AbilityId);
                if (isPVPDeathmatch)
                {
                    PlayerDisplay target = PlayerDisplayController.Instance.GetPlayerDisplayById(gameEntityId);
                    ParticleEffectsController.instance.PlayPvpKeyCollectedOnAvatarEffect(target.transform.position + Vector3.down * 1f);
                    AudioManager.Instance.PlayEffect(SoundEffect.BattleChain4);
                }
                // A counter blow is a special tile outside that deathmatch case whose owner is a
                // non-monster on the local player's team. It takes the activation branch only if
                // the destroying entity is also a non-monster on that team. Then both entities get
                // battle points, the billboard reports the card, and the explosion plays unless
                // immediately is set; every other case gets the ordinary shatter.
                var isCounterBlow = !isPVPDeathmatch && !Defaults.MonsterIdRange.Contains(tile.Tile.OwnerId) && ClientContext.Default().ClientGame.GetPlayerTeam(tile.Tile.OwnerId).Id ==
                                                                                                            ClientContext.Default().ClientGame.GetPlayerTeam().Id;

                var isSpecialTileOwnedByCounterBlowTarget =
                    !Defaults.MonsterIdRange.Contains(gameEntityId) && ClientContext.Default().ClientGame.GetPlayerTeam(gameEntityId).Id ==
                    ClientContext.Default().ClientGame.GetPlayerTeam().Id;
                if (!isCounterBlow)
                {
                    if(!immediately)
                        DoTileShatterEffect(tile, gameEntityId);
                }
                else if (isSpecialTileOwnedByCounterBlowTarget)
                {
                    BattlePlayerStatsController.AddPlayerPoints(gameEntityId, ClientDefaults.BattlePointsForItemActivated);
                    BattlePlayerStatsController.AddPlayerPoints(tile.Tile.OwnerId, ClientDefaults.BattlePointsForItemActivated);
                    Ability cardAbility = StaticData.GetAbilityById(tile.GetAbilityId());
                    BillboardController.Instance.OnCardActivated(gameEntityId, cardAbility);

                    if (!immediately)
                        DoSpecialTileExplosionEffect(tile);
                }
                else
                {
                    if (!immediately)
                        DoTileShatterEffect(tile, gameEntityId);
                }



            }
            else
            {
                if (!immediately)
                {
                    DoTileShatterEffect(tile, gameEntityId);
                }
            }
        }

        /// <summary>
        /// Called once per finished fade and directly for an empty batch; only the call that finds
        /// all fades complete clears the list and fires the callback.
        /// </summary>
        private void OnObjectDestroyed()
        {
            if (AllComplete)
            {
                ObjectsToDestroy.Clear();
                OnAllObjectsDestroyed();
            }
        }

        #endregion
    }
}
