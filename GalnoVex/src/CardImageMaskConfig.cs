/*
 * Stores one crop rectangle for a card image in a given image variant as a Unity asset.
 * CreateInstance builds the object through ScriptableObject.CreateInstance, which Unity requires
 * for ScriptableObjects, and then sets all three fields through Init.
 */
using MeldaRa;
using UnityEngine;

namespace GalnoVex
{
    public class CardImageMaskConfig : ScriptableObject
    {
        [ReadOnly]
        public CardImage CardImage;
        [ReadOnly]
        public ImageVariant ImageVariant;
        [ReadOnly]
        public Rect RectMask;

        public static CardImageMaskConfig CreateInstance(CardImage cardImage, ImageVariant imageVariant, Rect rectMask)
        {
            CardImageMaskConfig data = ScriptableObject.CreateInstance<CardImageMaskConfig>();
            data.Init(cardImage, imageVariant, rectMask);
            return data;
        }

        public void Init(CardImage cardImage, ImageVariant imageVariant, Rect rectMask)
        {
            CardImage = cardImage;
            ImageVariant = imageVariant;
            RectMask = rectMask;
        }
    }
}
