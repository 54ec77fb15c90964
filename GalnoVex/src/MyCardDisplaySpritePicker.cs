/*
 * Hands out card sprites set in the Inspector: backgrounds and gems matched by BmType, one
 * executive background, and normal or guild outlines chosen by display size.
 */
using MeldaRa;
using System.Linq;
using UnityEngine;

namespace GalnoVex
{
    public class MyCardDisplaySpritePicker : MonoBehaviour
    {
        [SerializeField]
        private Sprite ExecBackgroundSprite;

        [SerializeField]
        private Sprite[] CardOutlineSprites;

        [SerializeField]
        private Sprite[] GuildCardOutlineSprites;

        [SerializeField]
        private BmTypeSpriteContainer[] BackgroundsSprites;

        [SerializeField]
        private BmTypeSpriteContainer[] GemSprites;

        public Sprite GetBackground(BmType bmType)
        {
            // SingleOrDefault throws if two containers share this bmType, so each type may appear
            // at most once in the array.
            return BackgroundsSprites.SingleOrDefault(x=>x.bmType == bmType).sprite;
        }

        public Sprite GetExecBackground()
        {
            return ExecBackgroundSprite;
        }

        public Sprite GetCardOutline(bool isLargeDisplay)
        {
            // Index 0 holds the large-display outline and index 1 the small one. The guild array
            // uses the same layout.
            return isLargeDisplay ? CardOutlineSprites[0] : CardOutlineSprites[1];
        }

        public Sprite GetGuildCardOutline(bool isLargeDisplay)
        {
            return isLargeDisplay ? GuildCardOutlineSprites[0] : GuildCardOutlineSprites[1];
        }

        public Sprite GetGem(BmType bmType)
        {
            return GemSprites.SingleOrDefault(x=>x.bmType == bmType).sprite;
        }
    }
}
