/*
 * A purchase panel that displays a currency icon and amount, toggles its button's interactable
 * state, and forwards button clicks to the OnPuchaseButtonClicked delegate.
 */
using UnityEngine;
using UnityEngine.UI;

namespace GalnoVex
{
	public class PurchaseItemPanel : MonoBehaviour
	{
		[SerializeField]
		private PurchaseQuantityType PurchaseQuantity;

		[SerializeField]
		private Text PurchaseDescriptionText;

		[SerializeField]
		private Button PurchaseButton;

		[SerializeField]
		private Image CurrencyImage;

		[SerializeField]
		private Text CurrencyAmountText;

		public OnPuchaseButtonClickedEvent OnPuchaseButtonClicked;

		public void PopulatePanel(Sprite currencyImage, int purchaseAmount)
		{
			CurrencyImage.sprite = currencyImage;
			CurrencyAmountText.text = purchaseAmount.ToString();
		}

		public void SetButtonInteractableState(bool isInteractable)
		{
			PurchaseButton.interactable = isInteractable;
		}

		private void Awake()
		{
			PurchaseButton.onClick.AddListener(delegate
			{
				// Invokes the delegate directly, so it must be assigned before the button can be
				// clicked.
				OnPuchaseButtonClicked();
			});
		}

		public enum PurchaseQuantityType
		{
			One,
			Eleven
		}

		public delegate void OnPuchaseButtonClickedEvent();
	}
}
