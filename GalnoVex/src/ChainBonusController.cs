/*
 * Drives the chain-bonus HUD from server events. A Matching update fills a bar in proportion to
 * the reported match count, ReadyForActivation shows a waiting message, and Activated switches to
 * an active look with a countdown bar and a tile counter. While the stage is Activated, each tile
 * removal reported for the local player's team is queued and applied to the counter one at a time
 * by a coroutine, 0.05 seconds apart. A Matching update that arrives while the bonus is active
 * ends it and shows an end message that ranks the destroyed-tile count with an adjective. The
 * object destroys itself in single-player games.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using MeldaRa;
using MeldaRa.ClientModels;

namespace GalnoVex
{
    public class ChainBonusController : MonoBehaviour
    {
        /// <summary>
        /// Set in Awake, so the last instance to wake is the one other code reaches.
        /// </summary>
        public static ChainBonusController Instance;

        [SerializeField] private Image FillImage;
        [SerializeField] private ParticleSystem FillImageParticles;

        [SerializeField] private Image ActiveFillImage;
        [SerializeField] private GameObject ActiveGo;

        [SerializeField] private Image ChainCounterGemsImage;
        [SerializeField] private Text ChainCounterText;

        /// <summary>
        /// Seconds the end-of-bonus effect stays on screen before it is returned to the pool.
        /// </summary>
        [SerializeField] private float BonusEndedEffectDuration;

        public bool IsActive { get; private set; }

        /// <summary>
        /// Bonus divided by MaxBonus sets the bar fill; MaxBonus comes from
        /// Defaults.ChainBonusDestroyedTileCount, so with a value of 20 and a match count of 5 the
        /// bar is a quarter full.
        /// </summary>
        private float Bonus;
        private float MaxBonus;

        private EffectPoolObject WaitingEffect;
        private EffectPoolObject ChainBonusActiveEffect;

        /// <summary>
        /// Last stage received from the server; OnTileUpdates reads it to decide whether removals
        /// count.
        /// </summary>
        private ChainBonusStage ChainBonusStage;

        /// <summary>
        /// Reset to 0 by Activate and read for the end message; it only grows through the counter
        /// queue.
        /// </summary>
        private int TilesDestroyedCounter;

        /// <summary>
        /// Counter increments wait here so the displayed number ticks up visibly instead of
        /// jumping; PlayCounterQueue drains it.
        /// </summary>
        Queue<Action> CounterQueue = new Queue<Action>();

        /// <summary>
        /// True while the drain coroutine runs, so QueueCounter never starts a second coroutine
        /// alongside it.
        /// </summary>
        private bool IsPlayingCounterQueue;

        /// <summary>
        /// realtimeSinceStartup value at which the active bar reaches zero; because it is real
        /// time, changes to Time.timeScale do not affect it.
        /// </summary>
        private float ExpiryTime;

        /// <summary>
        /// Ordered from weakest to strongest; GetBonusEndedText picks one entry per ten tiles
        /// destroyed.
        /// </summary>
        private readonly string[] ChainAdjectives = { "well done", "admirable", "breath taking", "elegant", "exquisite", "glorious", "magnificent", "marvelous", "outstanding", "splendid", "stunning", "superior", "super" };

        private void Awake()
        {
            Instance = this;

            // MaxBonus must be set before Clear, because UpdateBonusBar divides Bonus by it.
            MaxBonus = Defaults.ChainBonusDestroyedTileCount;

            // Starts the HUD in the inactive look with an empty bar.
            Clear();
        }

        /// <summary>
        /// Subscriptions follow the enabled state, so a disabled controller ignores server events.
        /// </summary>
        private void OnEnable()
        {
            ClientContext.Default().ServerGameEvents.onGameCreated += OnGameCreated;
            ClientContext.Default().ServerGameEvents.OnChainBonusUpdate += OnChainBonusUpdate;
            ClientContext.Default().ServerGameEvents.onTileUpdates += OnTileUpdates;
        }

        private void OnDisable()
        {
            ClientContext.Default().ServerGameEvents.onGameCreated -= OnGameCreated;
            ClientContext.Default().ServerGameEvents.OnChainBonusUpdate -= OnChainBonusUpdate;
            ClientContext.Default().ServerGameEvents.onTileUpdates -= OnTileUpdates;
        }

        private void OnGameCreated()
        {
            // Destroying the object also runs OnDisable, which removes the three handlers.
            if (ClientContext.Default().ClientGame.GameType == GameType.SinglePlayer)
            {
                Destroy(gameObject);
            }
        }

        private void OnTileUpdates(TileUpdates tileUpdates)
        {
            if (ChainBonusStage == ChainBonusStage.Activated)
            {
                // Compares the team of the entity behind the updates with the local player's team,
                // so only removals by allies count.
                if (ClientContext.Default().ClientGame.GetPlayerTeam(tileUpdates.GameEntityId).Id == ClientContext.Default().ClientGame.GetPlayerTeam().Id)
                {
                    foreach (var x in tileUpdates.Updates)
                    {
                        if (x.action == TileUpdate.Action.Remove)
                        {
                            // One queued increment per removed tile; a batch with three Remove
                            // entries adds three ticks, shown 0.05 seconds apart.
                            QueueCounter(() =>
                            {
                                TilesDestroyedCounter += 1;
                                UpdateChainCounterText();
                            });
                        }
                    }
                }
            }
        }

        private void QueueCounter(Action action)
        {
            CounterQueue.Enqueue(action);

            // The action is enqueued first, so a coroutine that is already running picks it up on
            // its next loop check instead of exiting.
            if (!IsPlayingCounterQueue)
            {
                IsPlayingCounterQueue = true; //Safe guard.
                StartCoroutine(PlayCounterQueue());
            }
        }

        private IEnumerator PlayCounterQueue()
        {
            while (CounterQueue.Count > 0)
            {
                var action = CounterQueue.Dequeue();
                action();
                // Pause between ticks; the last tick still waits this long before the flag is
                // cleared.
                yield return new WaitForSeconds(0.05f);
            }

            IsPlayingCounterQueue = false;
        }

        private void Update()
        {
            if (IsActive)
            {
                // Remaining seconds divided by the full duration gives the fraction left. With 6
                // seconds left of a 12-second duration, both bars scale to 0.5, and Clamp01 holds
                // them at 0 once the expiry has passed.
                var seconds = ExpiryTime - Time.realtimeSinceStartup;
                var value = seconds / (float)Defaults.ChainBonusDuration;
                FillImage.transform.localScale = new Vector2(Mathf.Clamp01(value), FillImage.transform.localScale.y);
                ActiveFillImage.transform.localScale = new Vector2(Mathf.Clamp01(value), ActiveFillImage.transform.localScale.y);
            }
        }

        private void OnChainBonusUpdate(ChainBonusUpdate chainBonusUpdate)
        {
            // The stage is stored before branching so OnTileUpdates counts only while the server
            // reports Activated.
            ChainBonusStage = chainBonusUpdate.ChainBonusStage;

            if (chainBonusUpdate.ChainBonusStage == ChainBonusStage.Matching)
            {
                // Bonus takes the server's match count directly rather than adding to it.
                Bonus = chainBonusUpdate.MatchCount;
                UpdateBonusBar();

                // A Matching update after an active phase marks the bonus end; the summary uses the
                // count at that moment, so queued ticks still pending are not included.
                if (IsActive)
                {
                    Deactivate();
                    StartCoroutine(PlayChainBonusEndedEffect());
                }
            }
            else if (chainBonusUpdate.ChainBonusStage == ChainBonusStage.Activated)
            {
                // Only set if a ReadyForActivation update came first.
                if (WaitingEffect != null)
                {
                    WaitingEffect.ReturnToPool();
                }

                // Activate resets the counter, the fill and the expiry each time, so a repeated
                // Activated update restarts the countdown.
                Activate();
            }
            else if (chainBonusUpdate.ChainBonusStage == ChainBonusStage.ReadyForActivation)
            {
                // The effect returned here is released when the Activated stage arrives.
                WaitingEffect = ParticleEffectsController.instance.PlayTurnMessageEffect("TURBO MODE STARTING SOON - PLEASE WAIT");
            }
        }

        private IEnumerator PlayChainBonusEndedEffect()
        {
            // The message text is built once, from the counter's value when the coroutine starts.
            var effect = ParticleEffectsController.instance.PlayChainBonusEndedEffect(GetBonusEndedText(TilesDestroyedCounter));
            yield return new WaitForSeconds(BonusEndedEffectDuration);
            effect.ReturnToPool();
        }

        private void Clear()
        {
            Bonus = 0;
            Deactivate();
            UpdateBonusBar();
        }

        private void Activate()
        {
            IsActive = true;
            // Forces a full bar while the bonus is active, since Bonus then equals MaxBonus.
            Bonus = MaxBonus;
            ActiveGo.SetActive(true);
            ActiveFillImage.gameObject.SetActive(true);
            PlayChainBonusEffect();
            UpdateBonusBar();

            ChainCounterText.gameObject.SetActive(true);
            ChainCounterGemsImage.gameObject.SetActive(true);
            // The counter restarts from zero at each activation, and the text is refreshed to show
            // it.
            TilesDestroyedCounter = 0;
            UpdateChainCounterText();

            // Expiry is measured from when the client receives Activated, not from a server time.
            ExpiryTime = Time.realtimeSinceStartup + (float)Defaults.ChainBonusDuration;
            ActiveFillImage.transform.localScale = new Vector2(1f, ActiveFillImage.transform.localScale.y);
        }

        private void UpdateChainCounterText()
        {
            ChainCounterText.text = string.Format("{0}", TilesDestroyedCounter);
        }

        private void PlayChainBonusEffect()
        {
            ParticleEffectsController.instance.PlayChainBonusActivatedEffect();

            // Any previous active effect is returned before the new one is stored, so only one is
            // held at a time.
            if (ChainBonusActiveEffect != null)
            {
                ChainBonusActiveEffect.ReturnToPool();
            }

            ChainBonusActiveEffect = ParticleEffectsController.instance.PlayChainBonusActiveEffect();
        }

        private IEnumerator StopEffectCo(EffectPoolObject effect, float stopAfter)
        {
            yield return new WaitForSeconds(stopAfter);

            if (effect != null)
            {
                effect.ReturnToPool();
            }
        }

        /// <summary>
        /// Used both at startup through Clear and when a Matching update ends the bonus; it leaves
        /// Bonus and the counter unchanged.
        /// </summary>
        private void Deactivate()
        {
            IsActive = false;
            ActiveGo.SetActive(false);
            ActiveFillImage.gameObject.SetActive(false);

            ChainCounterText.gameObject.SetActive(false);
            ChainCounterGemsImage.gameObject.SetActive(false);

            if (ChainBonusActiveEffect != null)
            {
                ChainBonusActiveEffect.ReturnToPool();
            }
        }

        private void UpdateBonusBar()
        {
            // Fraction of the bar to fill. The fill particles show only when it is above zero, and
            // the scale is clamped so counts above MaxBonus still show a full bar.
            var value = Bonus / MaxBonus;
            FillImageParticles.gameObject.SetActive(value > 0f);
            FillImage.transform.localScale = new Vector2(Mathf.Clamp01(value), FillImage.transform.localScale.y);
        }

        private string GetBonusEndedText(int tilesDestroyed)
        {
            // One adjective step per ten tiles: 0 to 9 tiles pick the first entry, 25 picks the
            // third, and 120 or more pick the last, with larger indexes clamped.
            var index = Mathf.FloorToInt(tilesDestroyed / 10f);

            if (index > (ChainAdjectives.Length - 1))
            {
                index = ChainAdjectives.Length - 1;
            }

            return string.Format("{0} TILES DESTROYED - {1}!", tilesDestroyed, ChainAdjectives[index].ToUpper());
        }
    }
}
