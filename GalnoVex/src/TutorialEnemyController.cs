/*
 * Tracks the tutorial enemy's health as text and a horizontally scaled bar whose color depends on
 * how full it is, and fades the enemy out with particles once health reaches zero. Damage arrives
 * through RemoveHealth and is applied one frame later. Also declares the TutorialDamage step data
 * that the player controller consumes.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using MeldaRa;

namespace GalnoVex {
    /// <summary>
    /// Serializable data for one timed health step: a delay, an optional text effect, whether the
    /// step is damage or a heal, and the amount.
    /// </summary>
    [Serializable]
    public class TutorialDamage
    {
        public float delay;
        public BoardTextEffectController particle;
        public float particleDestroyTime;
        public bool takeDamage;
        public float damage;
    }

    public class TutorialEnemyController : MonoBehaviour {
        public static TutorialEnemyController Instance;

        public Image HealthFill;
        public Text HealthText;
        public TutorialDamage[] TutorialDamage;
        public ParticleSystem DieParticles;
        public CanvasGroup CanvasGroup;

        private int TakeDamageIndex;

        protected readonly Color[] colors = {
            Extensions.HexToColor("90f870"),
            Extensions.HexToColor("fec310"),
            Extensions.HexToColor("fe8227"),
            Extensions.HexToColor("e61d1d")
        };

        private float Health = 425f;
        private float MaxHealth = 425f;
        
        /// <summary>
        /// Splits 0..1 into colors.Length equal bands, checked from the top: with four colors, a
        /// fill above 0.75 gives colors[0], 0.5–0.75 gives colors[1], 0.25–0.5 gives colors[2], and
        /// 0.25 or less gives colors[3]. With lerpColors set, the result blends toward the next
        /// color within a band, e.g. 0.875 lies halfway between colors[0] and colors[1].
        /// </summary>
        protected Color GetColorBasedOnFill(float fillAmount, bool lerpColors = false)
        {
            float step = (1f / colors.Length);
            for (int i = colors.Length - 1; i > 0; --i)
            {
                float stepCheck = step * i;
                if (fillAmount <= stepCheck)
                    continue;

                if (lerpColors)
                {
                    float lerpFactor = 1f - ((fillAmount - stepCheck) / step);
                    return Color.Lerp(colors[colors.Length - i - 1], colors[colors.Length - i], lerpFactor);
                }
                return colors[colors.Length - i - 1];
            }

            return colors[colors.Length - 1];
        }

        public void RemoveHealth(int amount)
        {
            StartCoroutine(WaitCo(amount));
        }

        private IEnumerator WaitCo(int amount)
        {
            yield return null;

            Health -= amount;
            HealthText.text = $"{Health}/{MaxHealth}";
            // The bar width is the clamped health ratio, e.g. 425 minus 160 leaves 265, giving a
            // scale of about 0.62, which picks colors[1].
            HealthFill.transform.localScale = new Vector2(Mathf.Clamp01(Health / MaxHealth), HealthFill.transform.localScale.y);
            HealthFill.color = GetColorBasedOnFill(HealthFill.transform.localScale.x);

            if (Health <= 0)
            {
                StartCoroutine(DieCo());
            }
        }

        private IEnumerator DieCo()
        {
            DieParticles.Play();

            while (CanvasGroup.alpha > 0)
            {
                // Alpha falls by twice the fixed step on each fixed update, so the fade takes
                // about half a second of game time.
                CanvasGroup.alpha -= Time.fixedDeltaTime * 2f;
                yield return new WaitForFixedUpdate();
            }
        }

        public void RefreshHealth()
        {
            // The clamp keeps the bar at full width for any value above MaxHealth; the bar color
            // is not recomputed here.
            Health = 600f;
            HealthText.text = $"{Health}/{MaxHealth}";
            HealthFill.transform.localScale = new Vector2(Mathf.Clamp01(Health / MaxHealth), HealthFill.transform.localScale.y);
        }

        private void Awake()
        {
            Instance = this;

            HealthText.text = $"{Health}/{MaxHealth}";
            HealthFill.transform.localScale = new Vector2(Mathf.Clamp01(Health / MaxHealth), HealthFill.transform.localScale.y);
        }
    }
}
