/*
 * Controls one deck slot. An empty slot shows a plus button, a filled one shows its card through
 * MyCardDisplay, and a tap on either opens the shared selector controller for this slot. Staff
 * slots lock with a padlock and dimming, while executive slots lock with an unlock-level caption.
 * Non-executive slots play bonus particles when the placed card's bmType matches SlotBmType.
 */
using MeldaRa;
using UnityEngine;
using UnityEngine.UI;

namespace GalnoVex
{
    public class MyCardSelector : MonoBehaviour
    {
        public BmType SlotBmType;

        public ClientCard CurrentCard { get; private set; }

        public bool IsExecutiveSlot;
        public bool IsEmpty()
        {
            return CurrentCard == null;
        }

        public int SlotIndex;
        public int StaffCardIndex;

        public Button PlusButton;
        public Button CardDisplayButton;
        public MyCardDisplay CardDisplay;
        public MyCardSelectorController CardSelectorController;
        public Image PlusImage;
        public Image LockImage;
        public Text ExecUnlockText;
        public bool IsLocked { get; private set; }

        public CanvasGroup CanvasGroup;

        public ParticleSystem BonusParticles;

        private Animator Animator;

        /// <summary>
        /// Locking hides the plus, shows the padlock, disables the plus button and halves the group
        /// alpha. Unlocking reverses all four.
        /// </summary>
        public void LockStaffSlot(bool state)
        {
            IsLocked = state;
            PlusImage.gameObject.SetActive(!state);
            LockImage.gameObject.SetActive(state);
            PlusButton.interactable = !state;
            CanvasGroup.alpha = state ? 0.5f : 1f;
        }

        /// <summary>
        /// Unlike the staff version, this leaves LockImage and alpha alone. The caption is grey
        /// rich text, so level 10 reads NEXT AT and LEVEL 10 on two lines.
        /// </summary>
        public void LockExecSlot(bool state, int unlockLevel)
        {
            IsLocked = state;
            PlusImage.gameObject.SetActive(!state);
            PlusButton.interactable = !state;
            ExecUnlockText.gameObject.SetActive(state);

            ExecUnlockText.text = string.Format("<color=#ABABABFF>NEXT AT\nLEVEL {0}</color>", unlockLevel);
        }

        public void AddCard(ClientCard clientCard)
        {
            CurrentCard = clientCard;
            CardDisplay.gameObject.SetActive(true);
            CardDisplay.Show(clientCard);

            // Executive slots skip the particles entirely. On a mismatch, the particles and their
            // children are stopped and cleared, so nothing lingers from an earlier matching card.
            if (!IsExecutiveSlot)
            {
                if (clientCard.GetAbility().bmType == SlotBmType)
                {
                    BonusParticles.Play(true);
                }
                else
                {
                    BonusParticles.Stop(true);
                    BonusParticles.Clear(true);
                }
            }
        }
        public void RemoveCard()
        {
            CurrentCard = null;
            CardDisplay.gameObject.SetActive(false);
            if (!IsExecutiveSlot)
            {
                BonusParticles.Stop(true);
                BonusParticles.Clear(true);
            }
        }

        public void PulsePlusSign()
        {
            // Relies on the Animator that Awake cached from PlusImage.
            Animator.Play("CardPlusImagePulse");
        }

        void Awake()
        {
            Animator = PlusImage.GetComponent<Animator>();

            PlusButton.onClick.AddListener(OnClicked);
            CardDisplayButton.onClick.AddListener(OnClicked);
        }

        void OnClicked()
        {
            // The controller's object is activated before Show, so it is already live when it
            // receives this slot.
            CardSelectorController.gameObject.SetActive(true);
            CardSelectorController.Show(this);
        }
    }
}
