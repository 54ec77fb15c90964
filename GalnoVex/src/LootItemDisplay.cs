/*
 * Fills one loot reward slot with either a currency icon and amount or a card, then fades the slot
 * in through its CanvasGroup.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace GalnoVex
{
    public class LootItemDisplay : MonoBehaviour
    {
        [SerializeField]
        private Image IconImage;
        [SerializeField]
        private Text AmountText;
        [SerializeField]
        private MyCardDisplay CardDisplay;

        [SerializeField]
        private CanvasGroup CanvasGroup;
        [SerializeField]
        private float FadeInDuration;

        public void Setup(MeldaRa.PlayerItem lootItem)
        {
            // Currency shows the icon and amount and hides the card. Every other type shows the
            // card display, though only the Card branch below fills it.
            AmountText.gameObject.SetActive(lootItem.PlayerItemType == MeldaRa.PlayerItemType.Currency);
            IconImage.gameObject.SetActive(lootItem.PlayerItemType == MeldaRa.PlayerItemType.Currency);
            CardDisplay.gameObject.SetActive(lootItem.PlayerItemType != MeldaRa.PlayerItemType.Currency);

            if (lootItem.PlayerItemType == MeldaRa.PlayerItemType.Currency)
            {
                IconImage.sprite = DynamicUI.Instance.ItemDisplayConfig.LookupSprite(lootItem.Item.ItemType, ItemDisplayImageType.Medium);
                IconImage.SetNativeSize();
                // Gives "+25" for 25 and an empty string for zero or less.
                AmountText.text = string.Format("{0}", lootItem.Item.Quantity > 0 ? "+" + lootItem.Item.Quantity.ToString() : string.Empty);
            }
            else if (lootItem.PlayerItemType == MeldaRa.PlayerItemType.Card)
            {
                // A fresh card is built with only the ability id taken from static data, so
                // CardDisplay draws it from that id alone.
                MeldaRa.ClientCard card = new MeldaRa.ClientCard()
                {
					AbilityId = MeldaRa.StaticData.GetCardAbilityById(lootItem.ClientCard.AbilityId).id
                };

                CardDisplay.Show(card);
            }

            StartCoroutine(FadeInCo());
        }

        private System.Collections.IEnumerator FadeInCo()
        {
            // After a 2.5 s delay, alpha rises by fixedDeltaTime / FadeInDuration per fixed step.
            // For example, 0.02 / 0.5 = 0.04, which takes about 25 steps to reach 1. If alpha
            // already starts at 1, the loop is skipped.
            yield return new WaitForSeconds(2.5f);
            var speed = Time.fixedDeltaTime / FadeInDuration;
            while (CanvasGroup.alpha < 1)
            {
                CanvasGroup.alpha += speed;
                yield return new WaitForFixedUpdate();
            }
        }
    }
}
