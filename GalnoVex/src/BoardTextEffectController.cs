/*
 * Shows a short text label that pulses in scale, fades in, fades out after a delay, and drifts in
 * a given direction. Four coroutines run side by side. DoEffect restarts all of them, so calling
 * it again on a reused instance never leaves two copies of one animation running. Each step is a
 * fixed update, and each increment is worked out from a duration divided by fixedDeltaTime.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

namespace GalnoVex
{
    public class BoardTextEffectController : EffectPoolObject
    {
        [SerializeField]
        private float effectDuration;
        [SerializeField]
        private float timeBeforeFade;
        [SerializeField]
        private float fadeInDuration;
        [SerializeField]
        private float fadeOutDuration;

        [SerializeField]
        private float pulseScaleFactor;
        [SerializeField]
        private float pulseGrowDuration;
        [SerializeField]
        private float pulseShrinkDuration;
        [SerializeField]
        private float floatSpeed;

        private Text text;
        private CanvasGroup canvasGroup;

        /// <summary>
        /// Captured at each DoEffect as the size the pulse grows from and shrinks back to.
        /// </summary>
        private Vector2 startScale;

        private Coroutine pulseCo;
        private Coroutine fadeInCo;
        private Coroutine fadeOutCo;
        private Coroutine floatCo;

        public void DoEffect(string numberText, Vector2 direction)
        {
            startScale = transform.localScale;
            canvasGroup.alpha = 0;
            text.text = numberText.ToUpper();

            // Each coroutine is stopped before it is restarted, because a reused label may still
            // be animating from its previous call.
            if (pulseCo != null)
            {
                StopCoroutine(pulseCo);
            }
            pulseCo = StartCoroutine(PulseCo());

            if (fadeInCo != null)
            {
                StopCoroutine(fadeInCo);
            }
            // FadeInCo must start before FloatCo: it runs its first step at once and lifts alpha
            // above 0, and FloatCo would exit at once if it saw alpha still at 0.
            fadeInCo = StartCoroutine(FadeInCo());

            if (fadeOutCo != null)
            {
                StopCoroutine(fadeOutCo);
            }
            fadeOutCo = StartCoroutine(FadeOutCo());

            if (floatCo != null)
            {
                StopCoroutine(floatCo);
            }
            floatCo = StartCoroutine(FloatCo(direction));
        }

        public override float EffectDuration()
        {
            return effectDuration;
        }

        private IEnumerator PulseCo()
        {
            // Drops to 70% first, so the pulse grows from below the resting size.
            transform.localScale *= 0.7f;
            yield return new WaitForFixedUpdate();

            // Example: with startScale 1 and pulseScaleFactor 1.2, the scale starts at 0.7 and the
            // distance is 0.5. A pulseGrowDuration of 0.1 at a 0.02 step gives 5 updates of 0.1
            // each.
            float distance = Mathf.Abs(transform.localScale.x - (startScale.x * pulseScaleFactor));
            float numUpdates = pulseGrowDuration / Time.fixedDeltaTime;
            float increment = (distance / numUpdates);
            while (transform.localScale.x < (startScale.x * pulseScaleFactor))
            {
                transform.localScale += new Vector3(increment, increment, 0);
                yield return new WaitForFixedUpdate();
            }

            // Only the x scale is checked, so both loops may overshoot by up to one increment.
            distance = Mathf.Abs(transform.localScale.x - (startScale.x));
            numUpdates = pulseShrinkDuration / Time.fixedDeltaTime;
            increment = (distance / numUpdates);
            while (transform.localScale.x > (startScale.x))
            {
                transform.localScale -= new Vector3(increment, increment, 0);
                yield return new WaitForFixedUpdate();
            }
        }

        private IEnumerator FadeInCo()
        {
            // Starts from the 0 set in DoEffect. The alpha is set to exactly 1 after the loop, so
            // a last step that goes past 1 still ends at full opacity.
            float distance = Mathf.Abs(canvasGroup.alpha - 1.0f);
            float numUpdates = fadeInDuration / Time.fixedDeltaTime;
            float increment = (distance / numUpdates);
            while (canvasGroup.alpha < 1.0f)
            {
                canvasGroup.alpha += increment;
                yield return new WaitForFixedUpdate();
            }
            canvasGroup.alpha = 1.0f;
        }

        private IEnumerator FadeOutCo()
        {
            // The delay counts from DoEffect, not from the end of the fade-in. If timeBeforeFade
            // is shorter than fadeInDuration, the two fades overlap.
            yield return new WaitForSeconds(timeBeforeFade);
            // The step size comes from the alpha at the moment fading begins, so the fade-out
            // takes about fadeOutDuration whatever level the fade-in reached.
            float distance = Mathf.Abs(canvasGroup.alpha);
            float numUpdates = fadeOutDuration / Time.fixedDeltaTime;
            float increment = (distance / numUpdates);
            while (canvasGroup.alpha > 0)
            {
                canvasGroup.alpha -= increment;
                yield return new WaitForFixedUpdate();
            }
            canvasGroup.alpha = 0;
        }

        private IEnumerator FloatCo(Vector2 direction)
        {
            // Drifting ends once FadeOutCo forces alpha to 0.
            while (canvasGroup.alpha > 0)
            {
                transform.position += (Vector3)direction * floatSpeed * Time.fixedDeltaTime;
                yield return new WaitForFixedUpdate();
            }
        }

        private void Awake()
        {
            // Both components must be on the same GameObject; DoEffect reads them without
            // checking.
            text = GetComponent<Text>();
            canvasGroup = GetComponent<CanvasGroup>();
        }
    }
}
