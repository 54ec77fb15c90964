using System;
using MeldaRa;
using UnityEngine;

namespace GalnoVex
{
    /// <summary>
    /// The catalog's art by name, from Resources: card images under CardImages/, story images
    /// under StoryImages/ and store images under IapImages/, a variant's sprite named
    /// "name_Variant". Art that is missing gives a blank placeholder sprite of that name.
    /// </summary>
    public static class CatalogImages
    {
        public static Sprite GetCardImage(CardImage cardImage, ImageVariant imageVariant = ImageVariant.None)
        {
            return Load("CardImages/", cardImage.ToString(), imageVariant);
        }

        public static Sprite GetStoryImage(Enum storyImage)
        {
            return Load("StoryImages/", storyImage.ToString(), ImageVariant.None);
        }

        public static Sprite GetIapImage(string imageId, ImageVariant imageVariant)
        {
            return Load("IapImages/", imageId, imageVariant);
        }

        private static Sprite Load(string folder, string name, ImageVariant imageVariant)
        {
            string spriteName = imageVariant == ImageVariant.None ? name : name + "_" + imageVariant;
            return Resources.Load<Sprite>(folder + spriteName) ?? Placeholder(spriteName);
        }

        /// <summary>
        /// A blank sprite standing in for missing art.
        /// </summary>
        public static Sprite Placeholder(string name)
        {
            Sprite sprite = Sprite.Create(new Texture2D(), new Rect(0f, 0f, 1f, 1f), Vector2.zero);
            sprite.name = name;
            return sprite;
        }
    }
}
