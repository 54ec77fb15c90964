/*
 * Runs a transition effect that plays particles, fades a canvas group in and back out, and fills a
 * list with one stats row per player. DoEffect starts all three together. The fade runs as a
 * coroutine, and rows are cloned from a template prefab. OnReturnedToPool clears the particles and
 * destroys the rows, so a reused instance starts with an empty list.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace GalnoVex
{
    public class BoardShiftEffectController : EffectPoolObject
    {
        [SerializeField]
        private ParticleSystem Particles;

        [SerializeField]
        private float effectDuration;

        [SerializeField]
        private CanvasGroup CanvasGroup;
        [SerializeField]
        private float FadeInSpeed;
        [SerializeField]
        private float WaitBeforeFadeOut;

        [SerializeField]
        private float FadeOutSpeed;

        [SerializeField]
        private BoardTransitionPlayerStats PlayerStatsPrefab;

        /// <summary>
        /// Holds the row clones made by the last DoEffect so OnReturnedToPool can destroy them;
        /// without that, rows would pile up each time the pooled object is reused.
        /// </summary>
        private List<BoardTransitionPlayerStats> AllPlayerStats = new List<BoardTransitionPlayerStats>();

        public void DoEffect(List<BattlePlayerStats> battlePlayerStats)
        {
            Particles.Play(true);

            StartCoroutine(FadeInCo());

            SetupBattlePlayerStats(battlePlayerStats);
        }

        public override void StopEffect()
        {
            Particles.Stop(true);
        }

        public override float EffectDuration()
        {
            return effectDuration;
        }

        public override void OnReturnedToPool()
        {
            Particles.Clear(true);
            Particles.Stop(true);

            foreach (BoardTransitionPlayerStats t in AllPlayerStats)
            {
                Destroy(t.gameObject);
            }
            AllPlayerStats.Clear();
        }

        private void SetupBattlePlayerStats(List<BattlePlayerStats> playerBattleStats)
        {
            // Sorting ascending and then moving each new row to first sibling leaves the highest
            // score on top; for example, points 3, 7, 5 sort to 3, 5, 7, and the sibling order
            // becomes 7, 5, 3.
            playerBattleStats = playerBattleStats.OrderBy((x) => x.Points).ToList();
            foreach (BattlePlayerStats t in playerBattleStats)
            {
                // Clones go under the template's own parent so they share its layout.
                BoardTransitionPlayerStats newObj = Instantiate(PlayerStatsPrefab, PlayerStatsPrefab.transform.parent);
                newObj.gameObject.SetActive(true);
                newObj.transform.SetAsFirstSibling();
                newObj.Setup(t);
                AllPlayerStats.Add(newObj);
            }
        }

        private IEnumerator FadeInCo()
        {
            CanvasGroup.alpha = 0;
            // Alpha rises by fixedDeltaTime times FadeInSpeed on each fixed step; with a 0.02 step
            // and speed 2, that is about 25 steps, or 0.5 s. The fade-out after the pause mirrors
            // this with FadeOutSpeed.
            while (CanvasGroup.alpha < 1)
            {
                CanvasGroup.alpha += Time.fixedDeltaTime * FadeInSpeed;
                yield return new WaitForFixedUpdate();
            }

            yield return new WaitForSeconds(WaitBeforeFadeOut);

            while (CanvasGroup.alpha > 0)
            {
                CanvasGroup.alpha -= Time.fixedDeltaTime * FadeOutSpeed;
                yield return new WaitForFixedUpdate();
            }

        }

        /// <summary>
        /// Stops the particles on creation so a freshly pooled instance stays idle until DoEffect.
        /// </summary>
        private void Awake()
        {
            StopEffect();
        }

    }
}
