/*
 * Shows one item's icon and quantity label, and can fade both in together. Awake resolves the
 * Image and the label, derives three copies of the image color that differ only in alpha, and
 * gives the instance a number used to key its tweens. SetLootInfo is the usual entry point: it
 * loads the medium sprite with a fade and writes the quantity text.
 */
using MeldaRa;
using UnityEngine;
using UnityEngine.UI;
using System;

namespace GalnoVex {

	public class ItemDisplay : MonoBehaviour {

		[Tooltip("Loads from this game object if not set")]
		public Image Image;

		[Tooltip("Loads from this game object's child if not set")]
		public GameObject QuantityLabelGoHandle;

		[Tooltip("This is our image config. Instantiates one if we one has not already been created.")]
		public ItemDisplayConfig ItemDisplayConfigPrefab;

		public Item CurrentItem { get; private set; }

        Color ColorVisible;
        Color ColorMid;
        Color ColorHidden;

		private static int itemDisplayIdCounter = 0;
		private int itemDisplayId;

		private Text QuantityLabel;
		private Sprite loadedSprite;
		void Awake()
		{
			// The counter is static and shared, so ids start at 1 and differ between instances.
			// The id keeps each instance's tween name distinct.
			itemDisplayId = ++itemDisplayIdCounter;
			if (Image == null) 
			{
				Image = GetComponent<Image> ();
			}

			// All three copies keep the image's RGB and change only alpha (1, 0 and 0.01). FadeIn
			// applies them to the label too, so the label takes the image tint.
			ColorVisible = Image.color;
			ColorHidden = Image.color;
			ColorMid = Image.color;
			ColorVisible.a = 1;
			ColorHidden.a = 0;
			ColorMid.a = 0.01f;

			if (QuantityLabelGoHandle == null)
			{
				// Takes the first Text found on this object or its children.
				QuantityLabelGoHandle = GetComponentInChildren<Text> ().gameObject;
			}
			QuantityLabel = QuantityLabelGoHandle.GetComponent<Text>();
		}

		public void LoadItemImage(ItemType itemType) 
		{
			LoadItemImage (itemType, 0);
		}

		public void LoadItemImage(ItemType itemType, float fadeInDuration) 
		{
            // A failed sprite lookup is logged and swallowed, so the fade below still runs on
            // whatever sprite the Image already had.
            try
            {
                Image.sprite = DynamicUI.Instance.ItemDisplayConfig.LookupSprite (itemType, ItemDisplayImageType.Medium);
                Image.SetNativeSize();
            }
			catch (Exception e) 
			{
				Debug.LogError ("Issue loading image for item display:" + itemType.ToString () + ". E:" + e + " stacktrace: " + e.ToString ());
			}

			if (fadeInDuration > 0) 
			{
				FadeIn (fadeInDuration);
			}
		}

		public void FadeIn(float fadeInDuration)
		{
			// The fade has two linear stages: hidden to alpha 0.01 over 3, then from there to
			// fully visible over 1. The second stage starts from the first stage's completion
			// callback.
			gameObject.Tween ("ItemDisplayAlpha" + itemDisplayId, ColorHidden, ColorMid, 3f, DigitalRuby.Tween.TweenScaleFunctions.Linear, 
				(t1) => {
					Image.color = t1.CurrentValue;
					QuantityLabel.color = t1.CurrentValue;
				}, 
				(t1) => {
					gameObject.Tween ("ItemDisplayAlpha" + itemDisplayId, ColorMid, ColorVisible, 1f, DigitalRuby.Tween.TweenScaleFunctions.Linear, 
						(t2) => {
							Image.color = t2.CurrentValue;
							QuantityLabel.color = t2.CurrentValue;
						}, 
						(t2) => {
						}
					);
				});
		}

		public void SetLootInfo(PlayerItem item) 
		{
			LoadItemImage (item.Item.ItemType, 1);
			SetQuantity (item.Item.Quantity);
		}

		private void SetQuantity(int quantity)
		{
			// A positive amount reads as "+5" for 5; zero or a negative amount clears the label.
			if (quantity > 0) 
			{
				QuantityLabel.text = string.Format ("+{0}", quantity);
			}
			else 
			{
				QuantityLabel.text = string.Empty;
			}
		}
	}
}
