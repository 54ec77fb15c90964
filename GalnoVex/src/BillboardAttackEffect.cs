/*
 * Plays an attack card sequence on a billboard. The attacker and defender displays fade in
 * together. A particle effect and a scale pulse on the attacker then play, in an order and timing
 * set by the damage strength. The displays fade out, and onEffectEnded is invoked with this
 * gameObject. Awake caches and hides both CanvasGroups, so SetupAttack only works after Awake.
 */
using UnityEngine;
using System.Collections;

namespace GalnoVex
{
    public class BillboardAttackEffect : BillboardEffect
    {
        [SerializeField]
        private BillboardPlayerDisplay AttackingPlayerDisplay;
        [SerializeField]
        private float AttackerPulseAmount;
        [SerializeField]
        private float AttackerPulseSpeed;
        [SerializeField]
        private BillboardPlayerDisplay DefendingPlayerDisplay;
        [SerializeField]
        private ParticleSystem LightAttack;
        [SerializeField]
        private ParticleSystem MediumAttack;
        [SerializeField]
        private ParticleSystem HeavyAttack;
        [SerializeField]
        private float CardFadeInSpeed;
        [SerializeField]
        private float DelayBeforeFadeOut;

        CanvasGroup AttackingPlayerCanvas;
        CanvasGroup DefendingPlayerCanvas;

        /// <summary>
        /// StartCoroutine runs ShowCo up to its first yield before the displays get their avatars
        /// and names. Both happen in the same frame, so the filled-in cards are what fade in.
        /// </summary>
        public void SetupAttack(DamageResultInfo info)
        {
            StartCoroutine(ShowCo(info.DamageStrength));

            AttackingPlayerDisplay.Setup(info.AttackerAvatar, info.AttackerNickname);
            DefendingPlayerDisplay.Setup(info.DefenderAvatar, info.DefenderNickname);
        }

        IEnumerator ShowCo(DamageStrength damageStrength)
        {
            // Only the attacker's alpha is tested; both groups start at 0 in Awake and step
            // together. Each fixed step adds fixedDeltaTime × CardFadeInSpeed, e.g. 0.02 × 2 =
            // 0.04, so about 25 steps. The speed must be positive for the loop to end.
            while (AttackingPlayerCanvas.alpha < 1)
            {
                AttackingPlayerCanvas.alpha += Time.fixedDeltaTime * CardFadeInSpeed;
                DefendingPlayerCanvas.alpha += Time.fixedDeltaTime * CardFadeInSpeed;
                yield return new WaitForFixedUpdate();
            }
            // The last step can overshoot 1, so both are set to exactly 1.
            AttackingPlayerCanvas.alpha = 1;
            DefendingPlayerCanvas.alpha = 1;

            yield return new WaitForSeconds(0.25f);

            // Light pulses, then plays particles 0.1 s later. Medium starts both at once. Heavy
            // plays particles first and pulses 1.75 s in. Any other strength goes straight to
            // fade-out.
            if (damageStrength == DamageStrength.Light)
            {
                StartCoroutine(PulseCo(AttackingPlayerDisplay.transform));
                yield return new WaitForSeconds(0.1f);
                LightAttack.Play();

                yield return new WaitForSeconds(1.5f);
            }
            else if (damageStrength == DamageStrength.Medium)
            {
                StartCoroutine(PulseCo(AttackingPlayerDisplay.transform));
                MediumAttack.Play();
                yield return new WaitForSeconds(2f);
            }
            else if (damageStrength == DamageStrength.Heavy)
            {
                HeavyAttack.Play();
                yield return new WaitForSeconds(1.75f);
                StartCoroutine(PulseCo(AttackingPlayerDisplay.transform));
                yield return new WaitForSeconds(1.5f);
            }
            
            // Fades out at the same CardFadeInSpeed rate used for fade-in.
            while (AttackingPlayerCanvas.alpha > 0)
            {
                AttackingPlayerCanvas.alpha -= Time.fixedDeltaTime * CardFadeInSpeed;
                DefendingPlayerCanvas.alpha -= Time.fixedDeltaTime * CardFadeInSpeed;
                yield return new WaitForFixedUpdate();
            }

            yield return new WaitForSeconds(0.25f);
            onEffectEnded.Invoke(this.gameObject);
        }

        /// <summary>
        /// Grows to AttackerPulseAmount times the current scale, then returns at half speed. Speed
        /// is a distance per fixed step, not scaled by time. From scale 1 with amount 1.2 and speed
        /// 0.05, the distance is about 0.35, giving 7 steps out and 14 back. Speed must be positive
        /// for either loop to finish.
        /// </summary>
        IEnumerator PulseCo(Transform trans)
        {
            Vector3 targetSize = trans.localScale * AttackerPulseAmount;
            Vector3 originalSize = trans.localScale;

            while (trans.localScale != targetSize)
            {
                trans.localScale = Vector3.MoveTowards(trans.localScale, targetSize, AttackerPulseSpeed);
                yield return new WaitForFixedUpdate();
            }

            while (trans.localScale != originalSize)
            {
                trans.localScale = Vector3.MoveTowards(trans.localScale, originalSize, AttackerPulseSpeed / 2);
                yield return new WaitForFixedUpdate();
            }
        }

		void Awake()
		{
            AttackingPlayerCanvas = AttackingPlayerDisplay.GetComponent<CanvasGroup>();
            DefendingPlayerCanvas = DefendingPlayerDisplay.GetComponent<CanvasGroup>();
            AttackingPlayerCanvas.alpha = 0;
            DefendingPlayerCanvas.alpha = 0;
		}
	}
}
