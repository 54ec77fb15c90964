/*
 * Shows an ability name in upper case on a tinted background, then animates it with a scale pulse
 * (grow, then shrink back) running alongside a canvas-group fade in, hold and fade out. Awake
 * caches the CanvasGroup that DoEffect and the fade coroutines rely on. DoEffect records the
 * current scale as the base, zeroes alpha and starts the pulse and fade-in together. Each
 * animation steps once per fixed update, by its distance divided by duration over fixedDeltaTime.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

namespace GalnoVex {
    public class AbilityPlayedTextEffectController : EffectPoolObject {		
		[SerializeField] private Text abilityText;
		[SerializeField] private Image bgImage;
		[SerializeField] private float effectDuration;
		[SerializeField] private float timeBeforeFade;
		[SerializeField] private float fadeInDuration;
		[SerializeField] private float fadeOutDuration;
		[SerializeField] private float pulseScaleFactor;
		[SerializeField] private float pulseGrowDuration;
		[SerializeField] private float pulseShrinkDuration;
		private CanvasGroup canvasGroup;
		private Vector2 startScale;

        /// <summary>
        /// The base scale is taken at call time, so calling again mid-pulse makes the enlarged
        /// scale the new base.
        /// </summary>
        public void DoEffect(string abilityName, Color color) {
            startScale = transform.localScale;
			canvasGroup.alpha = 0f;
			bgImage.color = color;
            abilityText.text = abilityName.ToUpper();
			StartCoroutine(PulseCo());
            StartCoroutine(FadeInCo());
		}

        public override float EffectDuration() {
			return effectDuration;
        }

        IEnumerator PulseCo() {
			// from 1 to pulseScaleFactor
            float distance = Mathf.Abs(transform.localScale.x - startScale.x * pulseScaleFactor);
            // For example, pulseGrowDuration 0.2 with fixedDeltaTime 0.02 gives 10 updates, so a
            // distance of 0.5 grows by 0.05 per step.
            float numUpdates = pulseGrowDuration / Time.fixedDeltaTime;
            float increment = distance / numUpdates;
            // The last step can overshoot the target, so the shrink phase measures its distance
            // from wherever growth ended.
            while (transform.localScale.x < startScale.x * pulseScaleFactor) {
				transform.localScale += new Vector3(increment, increment, 0f);
                yield return new WaitForFixedUpdate();
            }
			
			// from pulseScaleFactor to 1
            distance = Mathf.Abs(transform.localScale.x - startScale.x);
            numUpdates = pulseShrinkDuration / Time.fixedDeltaTime;
            increment = distance / numUpdates;
            while (transform.localScale.x > startScale.x) {
                transform.localScale -= new Vector3(increment, increment, 0f);
                yield return new WaitForFixedUpdate();
            }
            // Snaps x and y back to the base after the final step's overshoot below it, leaving z
            // untouched.
            transform.localScale = new Vector3(startScale.x, startScale.y, transform.localScale.z);
		}

        IEnumerator FadeInCo() {
			float distance = Mathf.Abs(canvasGroup.alpha - 1f);
            float numUpdates = fadeInDuration / Time.fixedDeltaTime;
            float increment = distance / numUpdates;
            while (canvasGroup.alpha < 1f) {
				canvasGroup.alpha += increment;
                yield return new WaitForFixedUpdate();
            }
			canvasGroup.alpha = 1f;
            // Fade-out starts only after this hold, so visible time is fadeInDuration plus
            // timeBeforeFade plus fadeOutDuration, which is separate from the value EffectDuration
            // returns.
            yield return new WaitForSeconds(timeBeforeFade);
			StartCoroutine(FadeOutCo());
		}

		IEnumerator FadeOutCo() {
            float distance = Mathf.Abs(canvasGroup.alpha);
            float numUpdates = fadeOutDuration / Time.fixedDeltaTime;
            float increment = distance / numUpdates;
            while (canvasGroup.alpha > 0f) {
                canvasGroup.alpha -= increment;
                yield return new WaitForFixedUpdate();
            }
			// Clears the final step's overshoot below zero.
			canvasGroup.alpha = 0f;
		}

		void Awake() {
			canvasGroup = GetComponent<CanvasGroup>();
		}
	}
}
