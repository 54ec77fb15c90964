/*
 * Tracks the player's tutorial health, shown as text and a fill image. Each RemoveHealth call
 * consumes the next TutorialDamage entry in order: after its delay, the step subtracts the amount,
 * or for a heal adds it with a sound and particles, then shows the number and redraws.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace GalnoVex {
    public class TutorialPlayerController : MonoBehaviour
    {
        public static TutorialPlayerController Instance;

        public Image HealthFill;
        public Text HealthText;
        public TutorialDamage[] TutorialDamage;
        public ParticleSystem HealParticles;
        private int TakeDamageIndex;

        private float Health = 2000f;
        private float MaxHealth = 2000f;

        public void RemoveHealth()
        {
            StartCoroutine(WaitCo());
        }

        private IEnumerator WaitCo()
        {
            // The index moves on only after the wait, so a call made during another call's delay
            // reads the same entry.
            yield return new WaitForSeconds(this.TutorialDamage[TakeDamageIndex].delay);

            if (this.TutorialDamage[TakeDamageIndex].takeDamage)
            {
                Health -= this.TutorialDamage[TakeDamageIndex].damage;
            }
            else
            {
                AudioManager.Instance.PlayEffect(SoundEffect.BattleHealed);
                HealParticles.Play();
                Health += this.TutorialDamage[TakeDamageIndex].damage;
            }

            if (this.TutorialDamage[TakeDamageIndex].particle != null)
            {
                this.TutorialDamage[TakeDamageIndex].particle.gameObject.SetActive(true);
                // Damage shows as the plain amount and a heal with a leading plus, e.g. "+150".
                this.TutorialDamage[TakeDamageIndex].particle.DoEffect(this.TutorialDamage[TakeDamageIndex].takeDamage ? this.TutorialDamage[TakeDamageIndex].damage.ToString() : $"+{this.TutorialDamage[TakeDamageIndex].damage}", Vector2.up);
            }

            HealthText.text = $"{Health}/{MaxHealth}";
            // E.g. 2000 minus 150 gives 1850 and a fill of 0.925.
            HealthFill.fillAmount = Health / MaxHealth;
            TakeDamageIndex++;
        }

        public void RefreshHealth()
        {
            // Sets a fixed 1250 (fill 0.625) without touching the step index.
            Health = 1250f;
            HealthText.text = $"{Health}/{MaxHealth}";
            HealthFill.fillAmount = Health / MaxHealth;
        }

        private void Awake()
        {
            Instance = this;

            HealthText.text = $"{Health}/{MaxHealth}";
            HealthFill.fillAmount = Health / MaxHealth;
        }
    }
}
