/*
 * Central access point for pooled visual effects. Awake publishes the component through the static
 * instance. Start builds the serialized pools under this transform and records them in
 * AllEffectObjectPools. Most Play methods draw an object from a pool, place, parent and scale it,
 * start it, and call a return method in the same call; some instead hand the object back to the
 * caller. Indexed pool lists pick a variant by a number such as chain length or damage tier.
 * Damage numbers are queued and merged by RegisterDamageTextEffect, then released from FixedUpdate
 * after a delay.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Linq;
using MeldaRa;
using UnityEngine.UI;

namespace GalnoVex
{
    public class ParticleEffectsController : MonoBehaviour
    {
        /// <summary>
        /// Assigned in Awake; a controller that wakes later replaces it.
        /// </summary>
        public static ParticleEffectsController instance;

        //
        // OBJECT POOLS
        //
        [SerializeField]
        private EffectObjectPool specialTileActivedEffectPool;
        [SerializeField]
        private EffectObjectPool specialTileSpawnedOnBoardEffectPool;
        [SerializeField]
        private EffectObjectPool screenHealEffectPool;
        [SerializeField]
        private EffectObjectPool textEffectPool;
        [SerializeField]
        private EffectObjectPool attackEffect;
        [SerializeField]
        private EffectObjectPool defendEffect;
        [SerializeField]
        private EffectObjectPool ExtraBoardMoveEffect;
        [SerializeField]
        private EffectObjectPool abilityPlayedTextEffect;
        [SerializeField]
        private EffectObjectPool chainTextEffect;
        [SerializeField]
        private EffectObjectPool damageTextEffect;
        [SerializeField]
        private EffectObjectPool healTextEffect;
        [SerializeField]
        private EffectObjectPool TurnMessageEffect;
        [SerializeField]
        private EffectObjectPool PvpPhaseOneActivatedEffect;
        [SerializeField]
        private EffectObjectPool PvpPhaseTwoActivatedEffect;
        [SerializeField]
        private EffectObjectPool PvpPhaseTwoActiveEffect;
        [SerializeField]
        private EffectObjectPool ChainBonusActivatedEffect;
        [SerializeField]
        private EffectObjectPool ChainBonusActiveEffect;
        [SerializeField]
        private EffectObjectPool ChainBonusEndedEffect;
        [SerializeField]
        private EffectObjectPool BoardShiftEffect;
        [SerializeField]
        private EffectObjectPool GameEndedEffect;
        [SerializeField]
        private EffectObjectPool AbilityGlowEffect;
        [SerializeField]
        private EffectObjectPool MonsterDiedEffect;
        [SerializeField]
        private EffectObjectPool TileBonusMoveMatchEffect;
        [SerializeField]
        private EffectObjectPool CantMoveOnBoardEffect;
        [SerializeField]
        private EffectObjectPool PvpKeyCollectedOnAvatar;
        [SerializeField]
        private EffectObjectPool[] EnemyTookDamageEffect;

        //
        // INDEXED EFFECT POOLS
        //
        [SerializeField]
        private List<IndexEffectObjectPool> tileMatchChainEffectPools;
        /// <summary>
        /// Entries in these lists are found by their index field, not their list position;
        /// GetEffectPoolFromIndex throws when no entry carries the requested index.
        /// </summary>
        [SerializeField]
        private List<IndexEffectObjectPool> tileShatterEffectPools;
        [SerializeField]
        private List<IndexEffectObjectPool> enemyTookDamageEffectPools;
        [SerializeField]
        private List<IndexEffectObjectPool> playerTookDamageEffectPools;

        /// <summary>
        /// Seconds between a damage number's first registration and its display; hits merged into a
        /// pending entry during this window share one label. The Inspector value replaces the 0.1
        /// default.
        /// </summary>
        public float TimeToActivateDamageTextEffectDelay = 0.1f;

        /// <summary>
        /// Filled once in Start; TimeChanged reaches only the pools recorded here.
        /// </summary>
        private List<EffectObjectPool> AllEffectObjectPools = new List<EffectObjectPool>();
        /// <summary>
        /// Pending damage labels with their fire times; FixedUpdate releases at most one per step.
        /// </summary>
        private List<DamageTextEffect> DamageTextEffects = new List<DamageTextEffect>();

        private void Awake()
        {
            instance = this;
        }

        /// <summary>
        /// Damage labels are timed against Time.fixedTime, so they are checked on the fixed step.
        /// </summary>
        private void FixedUpdate()
        {
            HandleDamageTextEffects();
        }

        /// <summary>
        /// Forwards TimeChanged to every pooled object in every recorded pool, reading each pool
        /// through GetPool on each pass. Before Start runs the list is empty, so nothing happens.
        /// </summary>
        public void TimeChanged()
        {
            for (int i = 0; i < AllEffectObjectPools.Count; i++)
            {
                for (int j = 0; j < AllEffectObjectPools[i].GetPool().Count; j++)
                {
                    AllEffectObjectPools[i].GetPool()[j].TimeChanged();
                }
            }
        }

		/// <summary>
		/// Places the shatter variant at the tile's world position, then reparents it to the tile's
		/// parent, keeping that world position. localScale is reset afterwards because SetParent
		/// rewrites local scale to preserve world scale. ReturnToPool is called right after
		/// PlayEffect, and the reference is still returned.
		/// </summary>
		public EffectPoolObject PlayTileShatterEffect(TileController tileController, int index) 
        {
            EffectObjectPool effectPool = GetEffectPoolFromIndex(tileShatterEffectPools, index);
            // as yields null if the pool holds another type, and the next line then throws
            // NullReferenceException; the same holds for every cast below.
            GenericEffectController effectController = effectPool.GetObject() as GenericEffectController;
            effectController.transform.position = tileController.transform.position;
            effectController.transform.SetParent(tileController.transform.parent);
            effectController.transform.localScale = Vector3.one;
            effectController.PlayEffect();
            effectController.ReturnToPool();

            return effectController;
		}

        /// <summary>
        /// Maps the fraction of HP lost to a tier. At or below 0.025 nothing plays; above 0.30
        /// gives index 2, above 0.15 gives 1, otherwise 0. Because the tests are strict, 0.2 gives
        /// 1, exactly 0.30 also gives 1, and 0.02 plays nothing. The tier must exist in
        /// enemyTookDamageEffectPools, or the lookup throws.
        /// </summary>
        public void PlayEnemyTookDamageEffect(float totalHpLossPercentage, Vector3 position)
        {
            if (totalHpLossPercentage > 0.025f)
            {
                int effectPoolIndex = 0;
                if (totalHpLossPercentage > 0.30f)
                {
                    effectPoolIndex = 2;
                }
                else if (totalHpLossPercentage > 0.15f)
                {
                    effectPoolIndex = 1;
                }
                EffectObjectPool effectPool = GetEffectPoolFromIndex(enemyTookDamageEffectPools, effectPoolIndex);
                GenericEffectController effectController = effectPool.GetObject() as GenericEffectController;
                effectController.transform.position = position;
                effectController.PlayEffect();
                effectController.ReturnToPool();
            }
        }

        /// <summary>
        /// Same tiering as PlayEnemyTookDamageEffect, drawn from playerTookDamageEffectPools; e.g.
        /// 0.31 picks index 2.
        /// </summary>
        public void PlayPlayerTookDamageEffect(float totalHpLossPercentage, Vector3 position)
        {
            if (totalHpLossPercentage > 0.025f)
            {
                int effectPoolIndex = 0;
                if (totalHpLossPercentage > 0.30f)
                {
                    effectPoolIndex = 2;
                }
                else if (totalHpLossPercentage > 0.15f)
                {
                    effectPoolIndex = 1;
                }
                EffectObjectPool effectPool = GetEffectPoolFromIndex(playerTookDamageEffectPools, effectPoolIndex);
                GenericEffectController effectController = effectPool.GetObject() as GenericEffectController;
                effectController.transform.position = position;
                effectController.PlayEffect();
                effectController.ReturnToPool();
            }
        }

        /// <summary>
        /// Parents the glow to the tile itself and zeroes its local position, so it follows the
        /// tile. No return call is made here; the object goes back to the caller.
        /// </summary>
        public EffectPoolObject PlayAbilityGlowEffect(BmType bmType, Transform tileTransform)
        {
            GenericEffectController effectController = AbilityGlowEffect.GetObject() as GenericEffectController;
            effectController.transform.SetParent(tileTransform);
            effectController.transform.localPosition = Vector3.zero;
            effectController.transform.localScale = Vector3.one;
            effectController.PlayEffect();
            return effectController;
        }

        public void PlayMonsterDiedEffect(Vector3 position)
        {
            PlayEffectAtPosition(MonsterDiedEffect, position);
        }

        public void PlayTileBonusMoveMatchEffect(Vector3 position)
        {
            PlayEffectAtPosition(TileBonusMoveMatchEffect, position);
        }

		/// <summary>
		/// Passing false skips ReturnObjectToPool, and the caller receives the played object.
		/// </summary>
		public EffectPoolObject PlayCantMoveOnBoardEffect()
		{
			return PlayEffectAtPosition(CantMoveOnBoardEffect, Vector3.zero, false);
		}

		public EffectPoolObject PlayPvpKeyCollectedOnAvatarEffect(Vector3 position)
		{
			return PlayEffectAtPosition(PvpKeyCollectedOnAvatar, position);
		}

        /// <summary>
        /// Counts above 3 share the index-3 variant, e.g. chainCount 5 becomes 3, and the clamped
        /// value is also passed to PlayEffect. There is no lower clamp: each smaller count needs
        /// its own indexed entry, or the lookup throws.
        /// </summary>
        public EffectPoolObject PlayTileMatchChainEffect(Transform boardDisplay, Vector3 worldPosition, int chainCount)
        {
            chainCount = Mathf.Min(chainCount, 3);
            EffectObjectPool effectPool = GetEffectPoolFromIndex(tileMatchChainEffectPools, chainCount);
            TileMatchChainEffectController effectController = effectPool.GetObject() as TileMatchChainEffectController;
            
            // It looks nicer if the chain effects are behind the board tiles, so we need to set the z 
            worldPosition.z = 0;
            
            // World position is set first and kept by SetParent; SetAsLastSibling then moves the
            // effect to the end of boardDisplay's children.
            effectController.transform.position = worldPosition;
            effectController.transform.SetParent(boardDisplay);
            effectController.transform.localScale = Vector3.one;
            effectController.transform.SetAsLastSibling();
            
            effectController.PlayEffect(chainCount);
            effectPool.ReturnObjectToPool(effectController);
            
            return effectController;
        }

        /// <summary>
        /// The parent canvas is looked up by tag on every call, so an object tagged
        /// Tags.UIBoardParticlesCanvas must be active. Position is assigned before reparenting, so
        /// the world position is kept.
        /// </summary>
        public void PlayTextEffect(Vector3 position, string text, Color color, int fontSize)
        {
            TextEffectController effectController = textEffectPool.GetObject() as TextEffectController;
            effectController.transform.position = position;
            effectController.transform.SetParent(GameObject.FindGameObjectWithTag(Tags.UIBoardParticlesCanvas).transform);
            effectController.transform.localScale = Vector3.one;
            effectController.DoEffect(text, color, fontSize);

            textEffectPool.ReturnObjectToPool(effectController);
        }

        /// <summary>
        /// Reparents before placing, the reverse order of PlayTileShatterEffect; both leave the
        /// effect at the tile's world position under the tile's parent.
        /// </summary>
        public void PlaySpecialTileActivatedEffect(Transform tileTransform)
        {
            GenericEffectController effectController = specialTileActivedEffectPool.GetObject() as GenericEffectController;
            effectController.transform.SetParent(tileTransform.parent);
            effectController.transform.position = tileTransform.position;
            effectController.transform.localScale = Vector3.one;
            effectController.PlayEffect();
            effectController.ReturnToPool();
        }

        /// <summary>
        /// Uses the base EffectPoolObject without a cast, so any pooled type works.
        /// </summary>
        public void PlaySpecialTileSpawnedOnBoardEffect(TileController tileController)
        {
            EffectPoolObject effectController = specialTileSpawnedOnBoardEffectPool.GetObject();
            effectController.transform.position = tileController.transform.position;
            effectController.transform.SetParent(tileController.transform.parent);
            effectController.transform.localScale = Vector3.one;
            effectController.PlayEffect();
            effectController.ReturnToPool();
        }

        public void PlayScreenHealEffect(Vector3 worldPosition)
        {
            PlayEffectAtPosition(screenHealEffectPool, worldPosition);
        }

        public void PlayAttackEffect(Vector3 worldPosition)
        {
            PlayEffectAtPosition(attackEffect, worldPosition);
        }

        public void PlayDefendEffect(Vector3 worldPosition)
        {
            PlayEffectAtPosition(defendEffect, worldPosition);
        }

        /// <summary>
        /// The label is always the fixed text +1. There is no SetParent call, so the object keeps
        /// whatever parent it already had.
        /// </summary>
        public void PlayExtraBoardMoveEffect(Vector3 worldPosition)
        {
            ExtraBoardMoveEffectController effectController = ExtraBoardMoveEffect.GetObject() as ExtraBoardMoveEffectController;
            effectController.transform.position = worldPosition;
            effectController.transform.localScale = Vector3.one;
            effectController.DoEffect("+1");
            effectController.ReturnToPool();
        }

        /// <summary>
        /// The offset is added in world units before reparenting, so the label keeps that world
        /// offset. The Vector2 scale converts to a Vector3 with z set to 0 and is applied locally
        /// after SetParent.
        /// </summary>
        public void PlayAbilityPlayedTextEffect(Transform parent, string abilityName, Color color, Vector2 offset)
        {
            AbilityPlayedTextEffectController effectController = abilityPlayedTextEffect.GetObject() as AbilityPlayedTextEffectController;
            effectController.transform.position = parent.position + (Vector3)offset;
            effectController.transform.SetParent(parent);
            effectController.transform.localScale = new Vector2(0.25f, 0.25f);
            effectController.DoEffect(abilityName, color);
            effectController.ReturnToPool();
        }

        /// <summary>
        /// The parent is set first, then position as a world value under it; chainCount 3 produces
        /// the text 3-CHAIN.
        /// </summary>
        public void PlayChainTextEffect(Transform parent, Vector3 position, int chainCount, Vector2 direction)
        {
            BoardTextEffectController effectController = chainTextEffect.GetObject() as BoardTextEffectController;
            effectController.transform.SetParent(parent);
            effectController.transform.position = position;
            effectController.transform.localScale = new Vector2(0.5f, 0.5f);
            effectController.transform.SetAsLastSibling();
            effectController.DoEffect(string.Format("{0}-CHAIN", chainCount), direction);
            effectController.ReturnToPool();
        }

        /// <summary>
        /// An entry already pending with an equal position and direction gets damageAmount added
        /// and keeps its original fire time and parent. For example, hits of 10 then 15 at one spot
        /// within the delay show a single -25. Vector == compares approximately, so near-identical
        /// points also merge. Otherwise a new entry fires TimeToActivateDamageTextEffectDelay after
        /// the current Time.fixedTime.
        /// </summary>
        public void RegisterDamageTextEffect(Vector3 position, Transform parent, float damageAmount, Vector2 direction)
        {
            // If we have already registered a damage effect that will fire this frame, 
            // just increase the current issued effect's damage amount 
            for (int i=0; i < DamageTextEffects.Count; i++)
            {
                DamageTextEffect damageTextEffect = DamageTextEffects[i];
                if (damageTextEffect.Position == position && damageTextEffect.Direction == direction)
                {
                    DamageTextEffects[i].TotalDamage += damageAmount;
                    return;
                }
            }

            float timeToFire = Time.fixedTime + TimeToActivateDamageTextEffectDelay;
            DamageTextEffects.Add(new DamageTextEffect(position, parent, damageAmount, direction, timeToFire));
        }

        /// <summary>
        /// Formats with no decimals, e.g. 12.6 shows +13; the object is not reparented.
        /// </summary>
        public void PlayHealTextEffect(Vector3 position, float healAmount, Vector2 direction)
        {
            BoardTextEffectController effectController = healTextEffect.GetObject() as BoardTextEffectController;
            effectController.transform.position = position;
            effectController.transform.localScale = new Vector2(0.5f, 0.5f);
            effectController.DoEffect(string.Format("+{0:0}", healAmount), direction);
            effectController.ReturnToPool();
        }

        /// <summary>
        /// Centred at world zero and moved last among its siblings. No return call is made here;
        /// the object goes back to the caller.
        /// </summary>
        public EffectPoolObject PlayTurnMessageEffect(string message)
        {
            TurnMessageEffectController controller = TurnMessageEffect.GetObject() as TurnMessageEffectController;
            controller.transform.position = Vector3.zero;
            controller.transform.SetAsLastSibling();
            controller.DoEffect(message);
            return controller;
        }

        public EffectPoolObject PlayPvpPhaseOneEffect()
        {
            return PlayEffectAtPosition(PvpPhaseOneActivatedEffect, Vector3.zero, false);
        }

        /// <summary>
        /// Same steps and controller type as PlayTurnMessageEffect, drawn from a different pool.
        /// </summary>
        public EffectPoolObject PlayPvpPhaseTwoActivatedEffect(string message)
        {
            TurnMessageEffectController controller = PvpPhaseTwoActivatedEffect.GetObject() as TurnMessageEffectController;
            controller.transform.position = Vector3.zero;
            controller.transform.SetAsLastSibling();
            controller.DoEffect(message);
            return controller;
        }

        public EffectPoolObject PlayPvpPhaseTwoActiveEffect()
        {
            return PlayEffectAtPosition(PvpPhaseTwoActiveEffect, Vector3.zero, false);
        }

        /// <summary>
        /// Unlike the phase and active effects, this passes true, so ReturnObjectToPool runs right
        /// after playing.
        /// </summary>
        public EffectPoolObject PlayChainBonusActivatedEffect()
        {
            return PlayEffectAtPosition(ChainBonusActivatedEffect, Vector3.zero, true);
        }

        public EffectPoolObject PlayChainBonusActiveEffect()
        {
            return PlayEffectAtPosition(ChainBonusActiveEffect, Vector3.zero, false);
        }

        /// <summary>
        /// Zeroes local rather than world position, centring the effect on its current parent.
        /// </summary>
        public EffectPoolObject PlayChainBonusEndedEffect(string text)
        {
            ParticleTextEffectController controller = ChainBonusEndedEffect.GetObject() as ParticleTextEffectController;
            controller.transform.localPosition = Vector3.zero;
            controller.DoEffect(text);
            return controller;
        }

        /// <summary>
        /// The player stats go straight to the controller; the effect sits at world zero and
        /// ReturnToPool is called after DoEffect.
        /// </summary>
        public void PlayBoardShiftEffect(List<BattlePlayerStats> battlePlayerStats)
        {
            BoardShiftEffectController controller = BoardShiftEffect.GetObject() as BoardShiftEffectController;
            controller.transform.position = Vector3.zero;
            controller.DoEffect(battlePlayerStats);
            controller.ReturnToPool();
        }
        
        /// <summary>
        /// Requires a direct child named StatusText that carries a Text component.
        /// PlayEffectAtPosition has already called ReturnObjectToPool before the label is written.
        /// The later localPosition assignment replaces the world placement.
        /// </summary>
        public void PlayGameEndedEffect(bool didWin)
        {
            EffectPoolObject effect = PlayEffectAtPosition(GameEndedEffect, Vector3.zero);
            effect.transform.FindChild("StatusText").GetComponent<Text>().text = didWin ? "YOU WIN!" : "YOU LOSE...";
            effect.transform.localPosition = Vector3.zero;
        }

        /// <summary>
        /// Shared path for simple effects: take an object, place it at worldPosition, move it last
        /// among its siblings, play it, and call ReturnObjectToPool unless returnToPool is false.
        /// The object is returned to the caller either way.
        /// </summary>
        private EffectPoolObject PlayEffectAtPosition(EffectObjectPool effectObjectPool, Vector3 worldPosition, bool returnToPool = true)
        {
            EffectPoolObject effectController = effectObjectPool.GetObject();
            effectController.transform.position = worldPosition;
            effectController.transform.SetAsLastSibling();
            effectController.PlayEffect();

            if (returnToPool)
            {
                effectObjectPool.ReturnObjectToPool(effectController);
            }

            return effectController;
        }

        /// <summary>
        /// Linear search on each entry's index field: the first match wins if indexes repeat, and a
        /// missing index throws a UnityException that names it.
        /// </summary>
        private EffectObjectPool GetEffectPoolFromIndex(List<IndexEffectObjectPool> pools, int index)
        {
            foreach (IndexEffectObjectPool indexedPool in pools)
            {
                if (indexedPool.index == index)
                {
                    return indexedPool.pool;
                }
            }
            throw new UnityException("Couldn't find pool with index: " + index);
        }

        /// <summary>
        /// Same search keyed by bmType, throwing UnityException when nothing matches.
        /// </summary>
        private EffectObjectPool GetEffectPoolFromBmType(List<BmTypeEffectObjectPool> pools, BmType bmType)
        {
            foreach (BmTypeEffectObjectPool bmTypePool in pools)
            {
                if (bmTypePool.bmType == bmType)
                {
                    return bmTypePool.pool;
                }
            }
            throw new UnityException("Couldn't find pool with bmType: " + bmType);
        }

        // Create all the object pools then create their objects
        private void Start()
        {
            // Collect all the pools together, add them to the list, then loop through and create all the objects for the pools
            AllEffectObjectPools.Add(specialTileSpawnedOnBoardEffectPool.CreateObjectPool(this.transform));
            // Each CreateObjectPool call builds its objects under this transform and returns the
            // pool, which is recorded so TimeChanged can reach it.
            AllEffectObjectPools.Add(screenHealEffectPool.CreateObjectPool(this.transform));
            AllEffectObjectPools.Add(specialTileActivedEffectPool.CreateObjectPool(this.transform));
            AllEffectObjectPools.Add(textEffectPool.CreateObjectPool(this.transform));
            AllEffectObjectPools.Add(attackEffect.CreateObjectPool(this.transform));
            AllEffectObjectPools.Add(defendEffect.CreateObjectPool(this.transform));
            AllEffectObjectPools.Add(ExtraBoardMoveEffect.CreateObjectPool(this.transform));
            AllEffectObjectPools.Add(abilityPlayedTextEffect.CreateObjectPool(this.transform));
            AllEffectObjectPools.Add(chainTextEffect.CreateObjectPool(this.transform));
            AllEffectObjectPools.Add(damageTextEffect.CreateObjectPool(this.transform));
            AllEffectObjectPools.Add(healTextEffect.CreateObjectPool(this.transform));
            AllEffectObjectPools.Add(TurnMessageEffect.CreateObjectPool(this.transform));
            AllEffectObjectPools.Add(PvpPhaseOneActivatedEffect.CreateObjectPool(this.transform));
            AllEffectObjectPools.Add(PvpPhaseTwoActivatedEffect.CreateObjectPool(this.transform));
            AllEffectObjectPools.Add(PvpPhaseTwoActiveEffect.CreateObjectPool(this.transform));
            AllEffectObjectPools.Add(ChainBonusActivatedEffect.CreateObjectPool(this.transform));
            AllEffectObjectPools.Add(ChainBonusActiveEffect.CreateObjectPool(this.transform));
            AllEffectObjectPools.Add(ChainBonusEndedEffect.CreateObjectPool(this.transform));
            AllEffectObjectPools.Add(BoardShiftEffect.CreateObjectPool(this.transform));
            AllEffectObjectPools.Add(GameEndedEffect.CreateObjectPool(this.transform));
            AllEffectObjectPools.Add(AbilityGlowEffect.CreateObjectPool(this.transform));
            AllEffectObjectPools.Add(MonsterDiedEffect.CreateObjectPool(this.transform));
            AllEffectObjectPools.Add(TileBonusMoveMatchEffect.CreateObjectPool(this.transform));
            AllEffectObjectPools.Add(CantMoveOnBoardEffect.CreateObjectPool(this.transform));
            AllEffectObjectPools.Add(PvpKeyCollectedOnAvatar.CreateObjectPool(this.transform));

            // Add the indexed pools
            List<List<IndexEffectObjectPool>> indexedEffectPools = new List<List<IndexEffectObjectPool>> { 
                tileMatchChainEffectPools, 
                tileShatterEffectPools,
                enemyTookDamageEffectPools,
                playerTookDamageEffectPools,
            };
            // Every entry of the four indexed lists is built and recorded as well; they are found
            // later by index field through GetEffectPoolFromIndex.
            foreach (List<IndexEffectObjectPool> pools in indexedEffectPools)
            {
                foreach (IndexEffectObjectPool indexedPool in pools)
                {
                    AllEffectObjectPools.Add(indexedPool.pool.CreateObjectPool(this.transform));
                }
            }
        }

        /// <summary>
        /// Fires the first entry whose TimeToFire has passed, then returns. Stopping right after
        /// RemoveAt avoids skipping the element that shifts into slot i, and it limits output to
        /// one label per fixed step. With a 0.02 step, three due entries appear over three
        /// consecutive steps.
        /// </summary>
        private void HandleDamageTextEffects()
        {
            for (int i = 0; i < DamageTextEffects.Count; i++)
            {
                if (Time.fixedTime > DamageTextEffects[i].TimeToFire)
                {
                    PlayDamageTextEffect(DamageTextEffects[i]);
                    DamageTextEffects.RemoveAt(i);
                    return;
                }
            }
        }

        /// <summary>
        /// The text is the merged total with a leading minus and no decimals, e.g. 7.4 shows -7.
        /// Parent is set before position, so Position is applied as a world value; the 0.6 scale is
        /// local.
        /// </summary>
        private void PlayDamageTextEffect(DamageTextEffect damageTextEffectToProcess)
        {
            Vector3 position = damageTextEffectToProcess.Position;
            Transform parent = damageTextEffectToProcess.Parent;
            float damageAmount = damageTextEffectToProcess.TotalDamage;
            Vector2 direction = damageTextEffectToProcess.Direction;

            BoardTextEffectController effectController = damageTextEffect.GetObject() as BoardTextEffectController;
            effectController.transform.SetParent(parent);
            effectController.transform.SetAsLastSibling();
            effectController.transform.position = position;
            effectController.transform.localScale = new Vector2(0.6f, 0.6f);
            effectController.DoEffect(string.Format("-{0:0}", damageAmount), direction);
            effectController.ReturnToPool();
        }
    }
}
