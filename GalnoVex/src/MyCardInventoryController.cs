using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace GalnoVex
{
	/// <summary>
	/// The card inventory screen: lists the player's own cards, or all guild cards, owned or not, when
	/// it was opened as the guild shop (IsGuildShop), narrowed by the filter bar and rebuilt whenever
	/// the filters change. A card shows its details when pressed; the deck button opens the deck
	/// editor on the current deck.
	/// </summary>
	public class MyCardInventoryController : MonoBehaviour
	{
		/// <summary>
		/// Set before the CardInventory scene loads; the screen reads it when it lists the cards.
		/// </summary>
		public static bool IsGuildShop;

		/// <summary>
		/// Template card; clones go under its parent.
		/// </summary>
		[SerializeField]
		private MyCardDisplay CardDisplayPrefab;
		[SerializeField]
		private InventoryFilterController FilterController;
		[SerializeField]
		private Button DeckEditorButton;
		[SerializeField]
		private MyDeckEditorController DeckEditor;

		private List<MyCardDisplay> CardDisplays = new List<MyCardDisplay>();

		private void Awake()
		{
			DeckEditorButton.onClick.AddListener(() =>
			{
				DeckEditor.gameObject.SetActive(true);
				DeckEditor.Show(ClientContext.Default().CardManager.CurrentDeck());
			});
		}

		private void OnEnable()
		{
			FilterController.OnFiltersChanged += OnFiltersChanged;
		}

		private void OnDisable()
		{
			FilterController.OnFiltersChanged -= OnFiltersChanged;
		}

		/// <summary>
		/// The filter bar reports its starting flags from its Start, which lists the cards the
		/// first time.
		/// </summary>
		private void OnFiltersChanged(InventoryFilterType filterFlags)
		{
			foreach (var cardDisplay in CardDisplays)
			{
				Destroy(cardDisplay.gameObject);
			}
			CardDisplays.Clear();

			var cards = IsGuildShop ? ClientContext.Default().CardManager.OwnedAndUnownedGuildCards() : ClientContext.Default().CardManager.OwnedPlayerCards();
			foreach (var card in FilterController.FilterCards(cards))
			{
				var cardDisplay = Instantiate(CardDisplayPrefab, CardDisplayPrefab.transform.parent);
				cardDisplay.gameObject.SetActive(true);
				cardDisplay.Show(card);
				cardDisplay.OnCardSelected += shown => CardInfoPopupController.Instance.ShowPopup(shown.GetAbility(), shown.IsExecutiveCard());
				CardDisplays.Add(cardDisplay);
			}
		}
	}
}
