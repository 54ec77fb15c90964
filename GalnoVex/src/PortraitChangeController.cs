/*
 * A screen for choosing a profile portrait from the player's owned cards. Awake orders the cards
 * by level, finds the index of the current portrait and creates one image per card in the
 * scroll-snap view, starting on that page. Select sends a change request for the card on the
 * current page and shows a loading panel. OnSetPortrait then unsubscribes, unloads the scene and
 * hides the panel.
 */
using GalnoVex;
using MeldaRa;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

namespace GalnoVex
{
	public class PortraitChangeController : MonoBehaviour
	{
		[SerializeField]
		private Button BackButton;
		[SerializeField]
		private Image AvatarImagePrefab;
		[SerializeField]
		private ScrollSnapController ScrollSnapController;
		[SerializeField]
		private Button SelectPortraitButton;
		[SerializeField]
		private GameObject LoadingPanel;

		private int Index;
		private List<ClientCard> PlayerCards;

		private void Awake()
		{
			BackButton.onClick.AddListener(OnBackButtonClicked);
			SelectPortraitButton.onClick.AddListener(OnSelectPortraitButtonClicked);
			PlayerCards = ClientContext.Default().CardManager.OwnedPlayerCards();
			PlayerCards = PlayerCards.OrderBy(x => x.Level).ToList();
			// FindIndex returns -1 when no card matches the current portrait id, and that value is
			// passed on as the starting page unchanged.
			Index = PlayerCards.FindIndex(x => x.GetAbility().CardImage == GameInstalls.Current.PortraitId.ToEnum<CardImage>(true));

			foreach (var playerCard in PlayerCards)
			{
				// The copies are placed beside the prefab in PlayerCards order, so page numbers
				// line up with list indices and currentPage can index PlayerCards.
				var img = Instantiate(AvatarImagePrefab, AvatarImagePrefab.transform.parent);
				img.gameObject.SetActive(true);
				img.sprite = CatalogImages.GetCardImage(playerCard.GetAbility().CardImage, ImageVariant.SymbolOnly);
			}

			ScrollSnapController.startingPage = Index;
			ScrollSnapController.Setup();
		}

		private void OnBackButtonClicked()
		{
			SceneLoader.Instance.UnloadCurrentScene();
		}

		private void OnSelectPortraitButtonClicked()
		{
			// The handler subscribes before the request is sent, so a quick response is not
			// missed.
			ClientContext.Default().PlayerDataManager.OnSetPortrait += OnSetPortrait;
			ClientContext.Default().PlayerDataManager.SendChangePortraitIdRequest(PlayerCards[ScrollSnapController.currentPage].GetAbility().CardImage.ToString());
			LoadingPanel.SetActive(true);
		}

		private void OnSetPortrait(bool success)
		{
			// The handler unsubscribes itself, so each click's subscription fires only once.
			ClientContext.Default().PlayerDataManager.OnSetPortrait -= OnSetPortrait;
			OnBackButtonClicked();
			LoadingPanel.SetActive(false);
		}
	}
}
