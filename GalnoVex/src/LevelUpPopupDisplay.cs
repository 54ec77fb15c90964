/*
 * Shows a level-up popup: Show activates it, fills in the player's portrait and new level, and
 * displays how much health and damage grew between the old and new level using the health and
 * damage curves from static data. It also reveals a notice when the level range crossed an
 * executive-slot threshold. Closing works through two sets of listeners: Awake's permanent ones
 * hide the popup, and Show's replaceable one runs the caller's callback.
 */
using UnityEngine;
using UnityEngine.UI;
using MeldaRa;
using Action = System.Action;

namespace GalnoVex
{
    public class LevelUpPopupDisplay : MonoBehaviour
    {
        [SerializeField]
        private Button CloseButton;

        [SerializeField]
        private Button OkayButton;

        [SerializeField]
        private Image AvatarImage;

        [SerializeField]
        private Text LevelText;

        [SerializeField]
        private MyDeckStatsDisplay StatsIncrease;

        [SerializeField]
        private Text ExecutiveSlotText;

        private UnityEngine.Events.UnityAction closeListener;

        public void Show(int oldLevel, int level, Action closeCallback)
        {
            // Activating first means that, if the popup starts inactive, Awake runs here and its
            // hide listeners are registered before the close listener below.
            gameObject.SetActive(true);
            AvatarImage.sprite = DynamicUI.Instance.GetCharacterSpriteByPortraitId(GameInstalls.Current.PortraitId);

            var healthProgression = new HealthProgression(StaticData.PlayerHealthCurves);
            var oldHealth = healthProgression.HealthForLevel(oldLevel);
            var newHealth = healthProgression.HealthForLevel(level);
            // Increases are differences of curve values, e.g. health 120 at the old level and 150
            // at the new level shows as +30.
            var healthIncrease = newHealth - oldHealth;

            var damageProgression = new DamageProgression(StaticData.PlayerMatchDamageCurves);
            var oldDamage = damageProgression.DamageForLevel(oldLevel);
            var newDamage = damageProgression.DamageForLevel(level);
            var damageIncrease = newDamage - oldDamage;

            LevelText.text = string.Format("LEVEL {0}", level);
            StatsIncrease.ShowPlusStats(healthIncrease, damageIncrease, damageIncrease, 
                damageIncrease, damageIncrease, damageIncrease);

            ExecutiveSlotText.gameObject.SetActive(DidUnlockExecSlot(oldLevel, level));

            // Each Show replaces the previous close listener, so only the latest callback runs;
            // Awake's listeners also hide the popup.
            if (closeListener != null)
            {
                OkayButton.onClick.RemoveListener(closeListener);
                CloseButton.onClick.RemoveListener(closeListener);
            }
            closeListener = () => closeCallback();
            OkayButton.onClick.AddListener(closeListener);
            CloseButton.onClick.AddListener(closeListener);
        }

        private bool DidUnlockExecSlot(int oldLevel, int newLevel)
        {
            // True when any of 15, 25 or 35 lies in (oldLevel, newLevel]: 14→16 crosses 15 and
            // shows the notice, 15→16 does not, and a multi-level jump like 10→40 also counts.
            return (oldLevel < 15 && newLevel >= 15) || (oldLevel < 25 && newLevel >= 25) || (oldLevel < 35 && newLevel >= 35);
        }

        private void Awake()
        {
            OkayButton.onClick.AddListener(() =>
            {
                gameObject.SetActive(false);
            });

            CloseButton.onClick.AddListener(() =>
            {
                gameObject.SetActive(false);
            });
        }
    }
}
