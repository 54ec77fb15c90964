/*
 * Maps an item type and a size to a sprite, falling back to GenericImageConfig when no entry lists
 * that type.
 */
using MeldaRa;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace GalnoVex
{
    public class ItemDisplayConfig : MonoBehaviour
    {
		[SerializeField]
		private List<ItemDisplayImageConfig> ItemDisplayImageConfigs;

        [SerializeField]
        private ItemDisplayImageConfig GenericImageConfig;

		public Sprite LookupSprite (ItemType itemType, ItemDisplayImageType itemDisplayImageType)
		{
			// When several entries share a type, the first in list order wins. Small and Medium
			// pick their own sprite, and any other size value returns LargeSprite in both
			// branches.
			if (ItemDisplayImageConfigs.Exists(x => x.ItemType == itemType))
			{
				if (itemDisplayImageType == ItemDisplayImageType.Small)
				{
					return ItemDisplayImageConfigs.Where(c => c.ItemType == itemType).First().SmallSprite;
				}
				else if (itemDisplayImageType == ItemDisplayImageType.Medium)
				{
					return ItemDisplayImageConfigs.Where(c => c.ItemType == itemType).First().MediumSprite;
				}
				else
				{
					return ItemDisplayImageConfigs.Where(c => c.ItemType == itemType).First().LargeSprite;
				}
			}
			else
			{
				if (itemDisplayImageType == ItemDisplayImageType.Small)
				{
					return GenericImageConfig.SmallSprite;
				}
				else if (itemDisplayImageType == ItemDisplayImageType.Medium)
				{
					return GenericImageConfig.MediumSprite;
				}
				else
				{
					return GenericImageConfig.LargeSprite;
				}
			}

		}
    }
}
