using System;
using System.Collections.Generic;
using MeldaRa;
using UnityEngine;

namespace GalnoVex
{
    /// <summary>
    /// The UI's shared sprite and display lookups. Sprites are found by name in Sprites
    /// ("Gem" + BmType (+ "Special"), "StaffCardBack" + BmType, "Rank" + GuildRank, "Buff" +
    /// BuffType, "ItemOverlay" + MonsterQuest/Friendly/Enemy, "BoardStaticDisplay"); one missing
    /// gives a blank placeholder. Characters and card items come from CatalogImages.
    /// </summary>
    public class DynamicUI : MonoBehaviour
    {
        public static DynamicUI Instance { get; private set; }

        public ItemDisplayConfig ItemDisplayConfig;

        public MyCardDisplaySpritePicker CardDisplaySpritePicker;

        [SerializeField]
        private List<Sprite> Sprites;

        private void Awake()
        {
            Instance = this;
            DontDestroyOnLoad(gameObject);
        }

        private void OnDestroy()
        {
            if (Instance == this)
            {
                Instance = null;
            }
        }

        private Sprite Lookup(string name)
        {
            return Sprites.Find(s => s != null && s.name == name) ?? CatalogImages.Placeholder(name);
        }

        /// <summary>
        /// A portrait id is the name of a CardImage; an unknown one gives the placeholder.
        /// </summary>
        public Sprite GetCharacterSpriteByPortraitId(string portraitId, ImageVariant imageVariant = ImageVariant.None)
        {
            CardImage cardImage;
            Enum.TryParse(portraitId, out cardImage);
            return CatalogImages.GetCardImage(cardImage, imageVariant);
        }

        /// <summary>
        /// The image of the ability (a card's or a monster's) an item tile carries.
        /// </summary>
        public Sprite GetItemAvatarSprite(string abilityId, int ownerId)
        {
            Ability ability = StaticData.GetAbilityById(abilityId);
            return CatalogImages.GetCardImage(ability != null ? ability.CardImage : CardImage.None);
        }

        public Sprite GetItemOverlaySprite(bool isMonsterQuestItem, bool isFriendlySpecialTile)
        {
            return Lookup("ItemOverlay" + (isMonsterQuestItem ? "MonsterQuest" : isFriendlySpecialTile ? "Friendly" : "Enemy"));
        }

        public Sprite GetGemFromBmType(BmType bmType, bool isSpecialTile = false)
        {
            return Lookup("Gem" + bmType + (isSpecialTile ? "Special" : string.Empty));
        }

        public Sprite GetStaffCardBackFromBmType(BmType bmType)
        {
            return Lookup("StaffCardBack" + bmType);
        }

        public bool HasRankSprite(GuildRank guildRank)
        {
            return Sprites.Exists(s => s != null && s.name == "Rank" + guildRank);
        }

        public Sprite GetRankSprite(GuildRank guildRank)
        {
            return Lookup("Rank" + guildRank);
        }

        public Sprite GetBuffTypeImage(BuffType buffType)
        {
            return Lookup("Buff" + buffType);
        }

        public Sprite GetBoardStaticDisplay()
        {
            return Lookup("BoardStaticDisplay");
        }
    }
}
