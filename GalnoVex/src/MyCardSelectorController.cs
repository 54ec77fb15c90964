/*
 * Opens a picker for one deck slot and lets the player fill, replace or empty it. Show records the
 * slot's selector and sets up the buttons and the large card view. It then lists owned cards that
 * are not already in the proposed deck, keeping executive cards for executive slots and the rest
 * otherwise. Every pick, whether automatic or from a click, goes through OnCardSelected. That
 * method refreshes the large view, the highlight and the action buttons, and builds a before and
 * after stats preview from clones of the proposed deck. Add and Remove hand the choice to the deck
 * editor controller. Closing hides this object and brings back the editor particles that Show hid.
 */
using System.Collections.Generic;
using MeldaRa;
using UnityEngine;
using UnityEngine.UI;

namespace GalnoVex
{
    public class MyCardSelectorController : MonoBehaviour
    {
        private List<MyCardDisplay> CardDisplays = new List<MyCardDisplay>();

        [SerializeField]
        private Button CloseButton;
        [SerializeField]
        private Button CancelButton;
        [SerializeField]
        private Button AddCardButton;
        [SerializeField]
        private Button RemoveCardButton;
        [SerializeField]
        private MyCardDisplay SelectedCardDisplay;
        [SerializeField]
        private MyCardDisplay SmallCardDisplayPrefab;
        [SerializeField]
        private MyDeckStatsComparisonDisplay DeckStatsComparisonDisplay;
        [SerializeField]
        private ScrollRect Scrollrect;

        [SerializeField]
        private Transform CardAbilityPanel;

        /// <summary>
        /// Set in Awake so other code can reach this panel; if several instances wake, the last one
        /// to do so is kept.
        /// </summary>
        public static MyCardSelectorController Instance;

        /// <summary>
        /// The slot being edited. Every handler reads it, so Show must have run before any button
        /// fires.
        /// </summary>
        private MyCardSelector CurrentCardSelector;

        public void Show(MyCardSelector cardSelector)
        {
            MyDeckEditorController.Instance.HideCardSelectorParticles();
            CurrentCardSelector = cardSelector;
            // The button reads "REPLACE" when the slot already holds a card and "ADD CARD" when it
            // is empty.
            AddCardButton.transform.FindChild("Text").GetComponent<Text>().text = !CurrentCardSelector.IsEmpty() ? "REPLACE" : "ADD CARD";
            // With an empty slot this passes null, which hides the ability panel, the add button
            // and the large display until a card is picked.
            UpdateActionButtons(CurrentCardSelector.CurrentCard);
            if (CurrentCardSelector.CurrentCard != null)
            {
                SelectedCardDisplay.Show(CurrentCardSelector.CurrentCard);
            }
            // With null, both decks stay identical, so the preview starts with no change.
            UpdateDeckScoreComparison(null);
            PopulateCards();
        }

        private void PopulateCards()
        {
            var cardsToShow = MyCardSortingHelper.Instance.GetAvailableCards(MyDeckEditorController.Instance.ProposedDeckData, CurrentCardSelector.SlotBmType);
            // The slot's own card is already in the deck, so it never appears in this list.
            if (CurrentCardSelector.IsExecutiveSlot)
            {
                cardsToShow.RemoveAll(x => !x.IsExecutiveCard());
            }
            else
            {
                cardsToShow.RemoveAll(x => x.IsExecutiveCard());
            }
            CreateCards(cardsToShow);
            SelectFirstCard(cardsToShow);
        }

        private void CreateCards(List<ClientCard> cards)
        {
            // Earlier displays are destroyed first, so reopening the panel does not stack a second
            // copy of the list.
            foreach (var cardDisplay in CardDisplays)
            {
                Destroy(cardDisplay.gameObject);
            }
            CardDisplays.Clear();
            foreach (var card in cards)
            {
                // Each clone goes under the template's parent and is switched on explicitly, so it
                // appears in the same scroll content as the template.
                var cardDisplay = Instantiate(SmallCardDisplayPrefab, SmallCardDisplayPrefab.transform.parent);
                cardDisplay.gameObject.SetActive(true);
                // Each display reports clicks back here. The handler goes away together with the
                // display when the list is rebuilt.
                cardDisplay.OnCardSelected += OnCardSelected;
                cardDisplay.Show(card);
                CardDisplays.Add(cardDisplay);
            }
            Scrollrect.horizontalNormalizedPosition = 0; //reset horizontal scroll to 0 in case the user previously scrolled through the list
        }

        private void SelectFirstCard(List<ClientCard> cardsToShow)
        {
            // A card is picked automatically only for an empty slot. A filled slot keeps showing
            // its current card, with nothing in the list highlighted.
            if (cardsToShow.Count > 0 && CurrentCardSelector.IsEmpty())
            {
                OnCardSelected(cardsToShow[0]);
            }
        }

        private void OnCardSelected(ClientCard clientCard)
        {
            SelectedCardDisplay.Show(clientCard);
            UpdateActionButtons(clientCard);
            foreach (var cardDisplay in CardDisplays)
            {
                // The highlight uses == on the card objects, while the remove check uses Id.
                cardDisplay.Select(cardDisplay.ClientCard == clientCard);
            }
            UpdateDeckScoreComparison(clientCard);
        }

        private void UpdateDeckScoreComparison(ClientCard clientCard)
        {
            // Both sides are clones, so the preview never changes the proposed deck itself.
            var startDeck = MyDeckEditorController.Instance.ProposedDeckData.Clone();
            var endDeck = MyDeckEditorController.Instance.ProposedDeckData.Clone();
            // Picking an executive card leaves the end deck equal to the start deck, so the
            // comparison shows no change.
            if (clientCard != null && !clientCard.IsExecutiveCard())
            {
                if (!CurrentCardSelector.IsEmpty())
                {
                    // Replacing drops the old card first, so the preview shows a swap. If the slot
                    // holds card A and B is picked, start has A and end has B instead of A plus B.
                    endDeck.RemoveStaffCard(CurrentCardSelector.CurrentCard.Id);
                }
                endDeck.GetSlot(CurrentCardSelector.SlotBmType).AddStaffCard(clientCard);
            }
            DeckStatsComparisonDisplay.Setup(startDeck, endDeck);
        }

        private void OnAddButtonClicked()
        {
            // Passes the displayed card, the slot type and the card being replaced, which is null
            // for an empty slot.
            MyDeckEditorController.Instance.AddCardToProposedDeck(SelectedCardDisplay.ClientCard, CurrentCardSelector.SlotBmType, CurrentCardSelector.CurrentCard);
            CloseCardSelector();
        }

        private void OnRemoveButtonClicked()
        {
            MyDeckEditorController.Instance.RemoveCardFromProposedDeck(CurrentCardSelector.CurrentCard);
            CloseCardSelector();
        }

        private void UpdateActionButtons(ClientCard selectedCard)
        {
            CardAbilityPanel.gameObject.SetActive(selectedCard != null);
            if (selectedCard != null)
            {
                CardAbilityPanel.transform.FindChild("AbilityText").GetComponent<Text>().text = selectedCard.GetAbility().EvaluateDescription(selectedCard.Level);
            }
            AddCardButton.gameObject.SetActive(selectedCard != null);
            // Remove is offered only when the slot already has a card and that same card, matched
            // by Id, is the one on display.
            RemoveCardButton.gameObject.SetActive(CurrentCardSelector.CurrentCard != null && CurrentCardSelector.CurrentCard.Id == selectedCard.Id);
            SelectedCardDisplay.gameObject.SetActive(selectedCard != null);
        }

        void CloseCardSelector()
        {
            // Brings back the particles that Show hid before this panel deactivates itself.
            MyDeckEditorController.Instance.ShowCardSelectorParticles();
            gameObject.SetActive(false);
        }

        private void Awake()
        {
            Instance = this;
            // Close and Cancel both leave the proposed deck unchanged.
            CloseButton.onClick.AddListener(() => { CloseCardSelector(); });
            CancelButton.onClick.AddListener(() => { CloseCardSelector(); });
            AddCardButton.onClick.AddListener(OnAddButtonClicked);
            RemoveCardButton.onClick.AddListener(OnRemoveButtonClicked);
        }
    }
}
