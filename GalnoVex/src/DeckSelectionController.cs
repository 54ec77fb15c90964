/*
 * Drives a deck carousel. On enable it loads every deck, puts the current deck first, shows the
 * centred deck in deckItem and its neighbours in the side items. The arrow buttons move the index,
 * and each move reports the chosen deck id to the game manager. The select button, when wired,
 * passes the centred id to OnDeckSelect.
 */
using MeldaRa;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

namespace GalnoVex
{
	public class DeckSelectionController : MonoBehaviour
	{
        [SerializeField] private Transform loadingPanel;
        [SerializeField] protected BattlePreparationDeckItem deckItem;
		
		[SerializeField] protected BattlePreparationDeckItem rightDeckItem;
		
		[SerializeField] protected BattlePreparationDeckItem leftDeckItem;

        [SerializeField] protected Button leftSelectorButton,
            rightSelectorButton;

        [SerializeField] protected Image leftArrowIcon,
            rightArrowIcon;

		[SerializeField] protected Button selectDeckButton;

		public delegate void OnDeckSelectDelegate(string deckId);
		
		/// <summary>
		/// Must be assigned before OnEnable, because the select button listener is added there only
		/// while this is non-null.
		/// </summary>
		public OnDeckSelectDelegate OnDeckSelect;

        protected List<DeckData> CurrentDecks = new List<DeckData> ();
        
        /// <summary>
        /// Index into CurrentDecks of the deck shown in deckItem; both selectors clamp it to
        /// 0..Count-1.
        /// </summary>
        protected int CurrentDeckIndex;

        public void Loading (bool state)
        {
            loadingPanel.gameObject.SetActive (state);
        }

		protected virtual void OnLeftSelectorClicked()
        {
            // The clamp holds the index at the first deck; at index 0 it drops to -1 and clamps
            // back to 0, so the same deck is simply shown again.
            CurrentDeckIndex = Mathf.Clamp(CurrentDeckIndex -= 1, 0, CurrentDecks.Count - 1);
            var deckData = CurrentDecks[CurrentDeckIndex];
            var cards = ClientContext.Default().CardManager.CardsForDeck(deckData.Id);
            deckItem.UpdateDeck(deckData, cards);
			ClientContext.Default().GameManager.SetSelectedDeckId(CurrentDecks[CurrentDeckIndex].Id);
            this.SetArrowSelectorStates();
        }

        protected virtual void OnRightSelectorClicked()
        {
            // Mirrors the left selector: with 3 decks at index 2, the index becomes 3 and clamps
            // back to 2.
            CurrentDeckIndex = Mathf.Clamp(CurrentDeckIndex += 1, 0, CurrentDecks.Count - 1);
            var deckData = CurrentDecks[CurrentDeckIndex];
            var cards = ClientContext.Default().CardManager.CardsForDeck(deckData.Id);
            deckItem.UpdateDeck(deckData, cards);
			ClientContext.Default().GameManager.SetSelectedDeckId(CurrentDecks[CurrentDeckIndex].Id);
            this.SetArrowSelectorStates();
        }

        protected virtual void OnEnable()
        {
            ClientUtils.AddButtonListener(rightSelectorButton, OnRightSelectorClicked, true);
            ClientUtils.AddButtonListener(leftSelectorButton, OnLeftSelectorClicked, true);
			if (OnDeckSelect != null && selectDeckButton != null)
			{
				// The lambda reads CurrentDecks and CurrentDeckIndex at click time, so it reports
				// whichever deck is centred then.
				ClientUtils.AddButtonListener(selectDeckButton, () => OnDeckSelect(CurrentDecks[CurrentDeckIndex].Id), true);
			}

            // The centre item is filled before the list is rebuilt; this is consistent because the
            // sort below places this deck at index 0.
            var currentDeck = ClientContext.Default().CardManager.CurrentDeck();
            var cards = ClientContext.Default().CardManager.CardsForDeck(currentDeck.Id);
            this.deckItem.UpdateDeck(currentDeck, cards);
            CurrentDecks = ClientContext.Default().CardManager.DeckDatas.ToList();
            // true sorts before false descending, so the current deck lands at index 0 and the
            // rest follow alphabetically; CurrentDeckIndex is reset to 0 here.
            CurrentDecks = CurrentDecks.OrderByDescending(dd => dd.Id == currentDeck.Id).ThenBy(dd => dd.Name).ToList();
            CurrentDeckIndex = 0;
            this.SetArrowSelectorStates();
        }

		protected virtual void Start()
		{
			// Start runs once, after the first OnEnable has built the list; later re-enables
			// change the reported selection only through the arrow handlers.
			ClientContext.Default().GameManager.SetSelectedDeckId(CurrentDecks[CurrentDeckIndex].Id);
		}

        /// <summary>
        /// Each side's button, icon and preview are shown only when a neighbour exists in that
        /// direction, and the preview gets that neighbour's deck and cards; with 3 decks at index
        /// 0, the left side hides and the right preview shows deck 1.
        /// </summary>
        protected virtual void SetArrowSelectorStates()
		{
            leftSelectorButton.gameObject.SetActive(CurrentDeckIndex > 0);
            leftArrowIcon.gameObject.SetActive(CurrentDeckIndex > 0);
            leftDeckItem.gameObject.SetActive(CurrentDeckIndex > 0);
            if (CurrentDeckIndex > 0)
			{
                var deckData = CurrentDecks[CurrentDeckIndex - 1];
                var cards = ClientContext.Default().CardManager.CardsForDeck (deckData.Id);
                leftDeckItem.UpdateDeck(deckData, cards);
			}

            rightSelectorButton.gameObject.SetActive(CurrentDeckIndex < CurrentDecks.Count - 1);
            rightDeckItem.gameObject.SetActive(CurrentDeckIndex < CurrentDecks.Count - 1);
            rightArrowIcon.gameObject.SetActive(CurrentDeckIndex < CurrentDecks.Count - 1);
            if (CurrentDeckIndex < CurrentDecks.Count - 1)
            {
                var deckData = CurrentDecks[CurrentDeckIndex + 1];
                var cards = ClientContext.Default().CardManager.CardsForDeck (deckData.Id);
                rightDeckItem.UpdateDeck(deckData, cards);
            }
        }
    }
}
