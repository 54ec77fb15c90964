/*
 * Shows the current board monster's portrait, name and health in games that are not single-player,
 * and plays a fade-out and death effect when the monster changes or the team wins. On join it
 * subscribes to turn updates and draws the first monster. Each later turn update for the board
 * monster calls UpdateMonster. UpdateMonster fills the display at once the first time and holds a
 * new monster back until the death fade has finished. For the same monster it refreshes in place
 * unless a fade is running. Non-heal damage on a monster also plays a hit effect.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using MeldaRa;
using MeldaRa.ClientModels;
using Action = System.Action;

namespace GalnoVex
{
    public class MonsterDisplay : MonoBehaviour
    {
        [SerializeField] private Image AvatarImage;
        [SerializeField] private Text NicknameText;
        [SerializeField] private MonsterHealthDisplay MonsterHealthDisplay;
        [SerializeField] private CanvasGroup CanvasGroup;

        private bool IsFadingMonsterFromDeath;
        private Coroutine MonsterDiedCoroutine;

        /// <summary>
        /// -1 marks that no monster has been shown yet, so the first monster appears without a
        /// death animation.
        /// </summary>
        int LastMonsterId = -1;

        private void OnEnable()
        {
            ClientContext.Default().ServerGameEvents.onJoin += OnJoin;
            ClientContext.Default().ServerGameEvents.onGameEnd += OnGameEnd;
            ClientContext.Default().ServerGameEvents.onDamageResult += OnDamageResult;
        }

        private void OnDisable()
        {
            ClientContext.Default().ServerGameEvents.onJoin -= OnJoin;
            ClientContext.Default().ServerGameEvents.onGameEnd -= OnGameEnd;
            ClientContext.Default().TurnStateHandler.OnTurnUpdate -= TurnUpdate;
            ClientContext.Default().ServerGameEvents.onDamageResult -= OnDamageResult;
        }

        void OnDamageResult(DamageResult damageResult)
        {
            if (damageResult.targetType == DamageTargetType.Monster && damageResult.DamageType != DamageType.Heal)
            {
                // Heals are skipped; the monster is looked up by the result's target id, which may
                // differ from the one shown.
                float amount = damageResult.totalDamage / ClientContext.Default().ClientGame.GetMonsterById(damageResult.targetId).BaseHealth;           
                ParticleEffectsController.instance.PlayEnemyTookDamageEffect(amount, transform.position); // there is no sound
            }
        }

        private void OnJoin(double gameStartTime, GameState gameState)
        {
            // The handler removes itself, so only the first join sets up the display.
            ClientContext.Default().ServerGameEvents.onJoin -= OnJoin;

            if (ClientContext.Default().ClientGame.GameType == GameType.SinglePlayer)
            {
                // OnGameEnd is removed before Destroy; the OnDisable that Destroy triggers removes
                // the remaining handlers.
                ClientContext.Default().ServerGameEvents.onGameEnd -= OnGameEnd;
                Destroy(gameObject);
            }
            else
            {
                // Turn updates are only followed after joining a game that is not single-player;
                // OnDisable removes this subscription.
                ClientContext.Default().TurnStateHandler.OnTurnUpdate += TurnUpdate;
                UpdateMonster(ClientContext.Default().ClientGame.GetMainPlayerBoardMonster());
            }
        }

        private void OnGameEnd(GameEndResponse response)
        {
            if (response.GameEndStatus == GameEndStatus.TeamWon)
            {
                // A running fade is stopped first so a single coroutine drives the alpha; the
                // final fade leaves the display invisible.
                if (MonsterDiedCoroutine != null)
                {
                    StopCoroutine(MonsterDiedCoroutine);
                }

                MonsterDiedCoroutine = StartCoroutine(MonsterDiedCo(null, isFinalMonster: true));
            }
        }

        private void UpdateMonster(ClientMonster monster)
        {
            // The refresh is wrapped in an action so it can run now or after the fade-out.
            Action action = () =>
            {
                MonsterData data = StaticData.GetMonsterById(monster.Id);
                AvatarImage.sprite = CatalogImages.GetCardImage(data.CardImage, ImageVariant.M);
                NicknameText.text = monster.name.TruncateToDefaultLength().ToUpper();
                MonsterHealthDisplay.SetEntity(HealthDisplayType.Monster, monster.Id);
            };

            if (LastMonsterId != monster.Id)
            {
                // A changed id after the first monster is treated as a death: the refresh waits
                // until the display has faded out.
                if (LastMonsterId != -1)
                {
                    if (MonsterDiedCoroutine != null)
                    {
                        StopCoroutine(MonsterDiedCoroutine);
                    }

                    MonsterDiedCoroutine = StartCoroutine(MonsterDiedCo(action));
                }
                else
                {
                    action();
                }

                // Recorded as soon as the change is seen, so further updates for the new monster
                // take the same-id branch and skip refreshing while IsFadingMonsterFromDeath is
                // true.
                LastMonsterId = monster.Id;
            }
            else
            {
                if (!IsFadingMonsterFromDeath)
                {
                    action();
                }
            }
        }

        private IEnumerator MonsterDiedCo(Action action, bool isFinalMonster = false)
        {
            IsFadingMonsterFromDeath = true;
            AudioManager.Instance.PlayEffect(SoundEffect.BattleHitCritical);
            ParticleEffectsController.instance.PlayMonsterDiedEffect(transform.position);

            // Alpha drops by fixedDeltaTime on each physics step, so a full fade from 1 takes
            // about one second of game time; the fade-in below runs twice as fast.
            while (CanvasGroup.alpha > 0)
            {
                CanvasGroup.alpha -= Time.fixedDeltaTime;
                yield return new WaitForFixedUpdate();
            }

            // For the final monster the display stays faded and the action is never called, which
            // is why OnGameEnd passes null.
            if (!isFinalMonster)
            {
                action();

                while (CanvasGroup.alpha < 1f)
                {
                    CanvasGroup.alpha += Time.fixedDeltaTime * 2f;
                    yield return new WaitForFixedUpdate();
                }

                CanvasGroup.alpha = 1f;
            }

            // Clearing both lets later same-monster refreshes run again and lets the next change
            // start a fresh coroutine.
            IsFadingMonsterFromDeath = false;
            MonsterDiedCoroutine = null;
        }

        private void TurnUpdate(TurnUpdate update)
        {
            ClientMonster monster = ClientContext.Default().ClientGame.GetMainPlayerBoardMonster();
            // Only updates that name the current board monster trigger a refresh; nothing happens
            // when the board has no monster.
            if (monster != null && update.BoardMonsterId == monster.Id)
            {
                UpdateMonster(monster);
            }
        }
    }
}
