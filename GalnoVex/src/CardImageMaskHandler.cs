/*
 * Builds a static table of sprites keyed by image variant and card, so other code can look them up
 * by those two values. Setup must run before GetCardImage, which throws for any pair that Setup
 * has not stored. For every card except None, Setup crops the texture of the catalog's B_BUST
 * sprite once per variant. It uses the rect from a config asset under Resources when one exists
 * and the default in ImageVariantMaskRects otherwise, while A_REAL keeps the catalog sprite
 * uncropped.
 */
using MeldaRa;
using UnityEngine;
using System.Collections.Generic;
using System;
using System.Linq;

namespace GalnoVex
{
    public class CardImageMaskHandler : MonoBehaviour
    {
        // SANITY CHECK, If any rect masks is not placed correctly without you moving anything, double check these numbers.
        public static Dictionary<ImageVariant, Rect> ImageVariantMaskRects = new Dictionary<ImageVariant, Rect>()
        {
            // store (our 'real' pictures, aka full image)
            { ImageVariant.A_REAL, new Rect(0, 0, 658, 1024) },
            // battle (aka bust)
            { ImageVariant.B_BUST, new Rect(34, 331, 588, 693) },
            // deck
            { ImageVariant.C_DECK, new Rect(210, 620, 194, 307) },
            // profile
            { ImageVariant.D_PROFILE, new Rect(227, 768, 165, 165) },
        };

        /// <summary>
        /// This is a Resources path prefix; Setup appends the variant name and the card name, so
        /// C_DECK gives CardImageMaskConfigs/C_DECK/&lt;card&gt;.
        /// </summary>
        private static readonly string ASSET_PATH = "CardImageMaskConfigs/";
        private static List<CardImageMaskConfig> CardImageMaskConfigs = new List<CardImageMaskConfig>();

        /// <summary>
        /// The outer key is the variant and the inner key is the card, and only Setup fills it.
        /// </summary>
        private static Dictionary<ImageVariant, Dictionary<CardImage, Sprite>> CardImages = new Dictionary<ImageVariant, Dictionary<CardImage, Sprite>>();

        public static Sprite GetCardImage(CardImage cardImage, ImageVariant imageVariant)
        {
            if (CardImages.ContainsKey(imageVariant) && CardImages[imageVariant].ContainsKey(cardImage))
            {
                return CardImages[imageVariant][cardImage];
            }
            throw new UnityException("Forgot to create data for " + cardImage.ToString() + " with variant " + imageVariant);
        }

        public static void Setup()
        {
            List<ImageVariant> variantList = new List<ImageVariant>() { ImageVariant.A_REAL, ImageVariant.B_BUST, ImageVariant.C_DECK, ImageVariant.D_PROFILE };
            foreach (CardImage card in Enum.GetValues(typeof(CardImage)))
            {
                if (card == CardImage.None)
                {
                    continue;
                }
                else
                {
                    // What image are we using
                    foreach (ImageVariant variant in variantList)
                    {
                        // Buffer the data
                        CardImageMaskConfig cardImageData = Resources.Load<CardImageMaskConfig>(ASSET_PATH + variant.ToString() + "/" + card.ToString());

                        // Make sure we have an empty placeholder for the image.
                        if (!CardImages.ContainsKey(variant))
                        {
                            // The inner dictionary is created the first time a variant is seen,
                            // and later cards are added into it.
                            CardImages.Add(variant, new Dictionary<CardImage, Sprite>());
                        }

                        if (variant == ImageVariant.A_REAL)
                        {
                            // We aren't masking it, just use it from catalog.
                            CardImages[variant][card] = CatalogImages.GetCardImage(card, ImageVariant.B_BUST);
                            continue;
                        }

                        // Fetch the texture we masked
                        Texture2D originalTexture = CatalogImages.GetCardImage(card, ImageVariant.B_BUST).texture;

                        // The rect is in pixels of the bust texture, with its origin at the bottom
                        // left. For example, the default D_PROFILE rect (227, 768, 165, 165)
                        // covers x 227 to 392 and y 768 to 933. Resources.Load returns null when
                        // no asset exists at the path, and that null selects the default rect.
                        Sprite newSprite = Sprite.Create(originalTexture, cardImageData != null ? cardImageData.RectMask : ImageVariantMaskRects[variant], Vector2.zero);
                        // Assigning through the indexer overwrites any existing entry, so running
                        // Setup again replaces the sprites instead of throwing on duplicate keys.
                        CardImages[variant][card] = newSprite;
                    }
                }
            }
        }
    }
}
