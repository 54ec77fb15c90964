/*
 * Shows a modal panel that describes an ability: the card display, the ability's name and its
 * description evaluated at level 1. The Close and Okay buttons both hide the panel. An optional
 * callback can be attached to both buttons so the caller learns when the popup is dismissed.
 * Instance is set in Awake so other code can reach the popup.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using MeldaRa;

namespace GalnoVex
{
    public class CardInfoPopupController : MonoBehaviour
    {
        public static CardInfoPopupController Instance;

        [SerializeField] private GameObject Panel;
        [SerializeField] private Text CardNameText;
        [SerializeField] private Text CardDescriptionText;
        [SerializeField] private Button OkayButton;
        [SerializeField] private Button CloseButton;
        [SerializeField] private BmTypeParticleSystem[] CardGlowParticles;
        [SerializeField] private MyCardDisplay CardDisplay;

        public bool IsShowingPopup()
        {
            return Panel.activeSelf;
        }

        public void ShowPopup(Ability ability, bool isExecutive, Action onDisableCallback = null)
        {
            Panel.SetActive(true);
            CardDisplay.Show(ability, true);
            CardDisplay.HideLevelAndStats();

            CardNameText.text = string.Format("{0}", ability.name);
            // The description is always evaluated with 1, whatever the card's level, and the card
            // display above hides its level and stats.
            CardDescriptionText.text = string.Format("{0}", ability.EvaluateDescription(1));

            ClientUtils.AddButtonListener(CloseButton, () =>
            {
                Panel.SetActive(false);
            });

            ClientUtils.AddButtonListener(OkayButton, () =>
            {
                Panel.SetActive(false);
            });

            // Only added when a callback is passed, and bound to both buttons, so the caller hears
            // about either way of dismissing the popup.
            if (onDisableCallback != null)
            {
                ClientUtils.AddButtonListener(CloseButton, () =>
                {
                    onDisableCallback();
                }, false);

                ClientUtils.AddButtonListener(OkayButton, () =>
                {
                    onDisableCallback();
                }, false);
            }
        }

        private void Awake()
        {
            Instance = this;
        }
    }
}
