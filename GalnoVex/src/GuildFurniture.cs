/*
 * Drives one clickable furniture image in the guild headquarters view. Awake caches its Image,
 * Outline, a sibling named Indicator and the Image of each child, and wires the button click to
 * raise onSelected with the current furniture data. Setup must run after Awake. For a level above
 * zero it puts a level-tiered sprite on the main image and on every child copy; otherwise it shows
 * the buy icon and hides the children. Select toggles outlines and the indicator, and
 * FurnitureImageHolder pairs a furniture type with an array of sprites.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using MeldaRa;
using static GameDataSerializer;
using GalnoVex;

namespace GalnoVex
{
    public class GuildFurniture : MonoBehaviour
    {
        public delegate void OnSelectedEvent(GuildHqFurniture hqFurniture);
        /// <summary>
        /// Defaults to an empty handler, so the click listener can invoke it without a null check.
        /// </summary>
        public OnSelectedEvent onSelected = a => { };
        public GuildHqFurnitureType GuildHqFurnitureType;
        public bool IsCurrentlyInGame;        
        private Image Image;
        private Outline Outline;
        private GameObject Indicator;
        private List<Image> Duplicates = new List<Image>();
        public GuildHqFurniture HqFurniture { get; private set; }
        public int Id { get; private set; }
        /// <summary>
        /// Counter shared by all instances; each Awake takes the next value, so Ids follow creation
        /// order starting at 0.
        /// </summary>
        private static int ID = 0;

        public void Setup(GuildHqFurniture hqFurniture)
        {
            HqFurniture = hqFurniture;
            Indicator.SetActive(hqFurniture.Level > 0);

            if (hqFurniture.Level > 0)
            {
                Sprite furnitureImage = GetFurnitureImage(hqFurniture);
                Image.sprite = furnitureImage;
                foreach (Image dup in Duplicates)
                {
                    dup.gameObject.SetActive(true);
                    dup.sprite = furnitureImage;
                    dup.SetNativeSize();
                }

            }
            else
            {
                Image.sprite = GuildFurnitureUpgradeController.Instance.BuyIcon;
                foreach (Image dup in Duplicates)
                {
                    dup.gameObject.SetActive(false);
                }
            }

            Image.SetNativeSize();
        }

        public void Select(bool selected)
        {
            // The indicator is hidden on selection only for owned furniture; at level 0 it stays
            // inactive, as Setup left it.
            if (HqFurniture.Level > 0)
            {
                Indicator.SetActive(!selected);
            }
            Outline.enabled = selected;
            foreach (Image dup in Duplicates)
            {
                // Only the children that Setup activated get their outline toggled, so hidden
                // copies keep their previous outline state.
                if (dup.IsActive())
                {
                    dup.GetComponent<Outline>().enabled = selected;
                }
            }
        }

        Sprite GetFurnitureImage(GuildHqFurniture hqFurniture)
        {
            // Maps level to a sprite tier: below 4 gives 0, 4–6 gives 1, 7–9 gives 2, and 10 or
            // more gives 3. For example, level 8 picks tier 2.
            int level = 0;
            if (hqFurniture.Level >= 10)
            {
                level = 3;
            }
            else if (hqFurniture.Level >= 7)
            {
                level = 2;
            }
            else if (hqFurniture.Level >= 4)
            {
                level = 1;
            }

            return GuildFurnitureUpgradeController.Instance.GetFurnitureSpriteByType(hqFurniture.GuildHqFurnitureType.ToString(), level);
        }

        void Awake()
        {
            Id = ID++;
            Image = GetComponent<Image>();
            // The lambda reads HqFurniture at click time, so it reports whatever Setup last
            // assigned, or null before Setup has run.
            GetComponent<Button>().onClick.AddListener(() => onSelected(HqFurniture));
            Outline = GetComponent<Outline>();
            // Searched on the parent, so Indicator must be a sibling of this object rather than
            // its child.
            Indicator = transform.parent.FindChild("Indicator").gameObject;
            foreach (Transform tran in transform)
            {
                // Every direct child is treated as a duplicate image, and each must carry an Image
                // and an Outline.
                Duplicates.Add(tran.GetComponent<Image>());
            }
        }

        void OnDisable()
        {
            // Runs on every disable and asks Unity to release assets that nothing references any
            // more.
            Resources.UnloadUnusedAssets();
        }
    }

    [System.Serializable]
    public class FurnitureImageHolder
    {
        public GuildHqFurnitureType FurnitureType;

        public Sprite[] FurnitureSprites;
    }
}
